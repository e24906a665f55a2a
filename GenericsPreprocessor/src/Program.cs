/*
 * Command-line entry point that reads a project file, rewrites each listed C# file in parallel
 * through FileProcessor, and reports problems in message boxes. Exit codes are 0 for success, 8
 * for a wrong argument count, 2 for a missing project file, 3 when any file logged an error, and
 * 70 for an unexpected exception.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;
namespace GenericsPreprocessor
{
    class Program
    {
        static int Main(string[] args)
        {
            try
            {

                if (args.Length != 2)
                {
                    DisplayError("There must be exactly two arguments: the project folder, and the project file.");
                    return 8;
                }
                string projFolder = args[0];
                string projFile = args[1];
                if (!File.Exists(projFile))
                {
                    DisplayError("File '" + projFile + "' does not exist.");
                    return 2;
                }

                var reader = new ProjectReader(projFile);
                // Include paths are relative, so each is joined to the project folder with a
                // backslash. projFolder itself is not checked.
                var files = reader.GetFileList().Select(a => projFolder + "\\" + a).ToArray();

                // Files run concurrently. A failure is recorded in FileProcessor's shared list
                // rather than thrown, and files that start after it are skipped.
                Parallel.ForEach(files, ProcessOneFile);

                // ForEach returns only after every file is done, so the error list is complete
                // here.
                if (FileProcessor.AnyErrors)
                {
                    var about = new StringBuilder("Preprocessor errors: ");
                    foreach (var error in FileProcessor.Errors)
                    {
                        about.AppendLine(error);
                    }
                    MessageBox.Show(about.ToString());

                    return 3;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Unexpected failures show their message in a box too, then exit with code 70.
                DisplayError("Unexpected error", ex);
                return 70; //internal software error.
            }
        }

        private static void ProcessOneFile(string fileName)
        {
            var processor = new FileProcessor(fileName);
            processor.Process();
        }

        internal static void DisplayError(string errorText, Exception exceptionObject)
        {
            DisplayError(errorText + " - " + exceptionObject.Message);
        }

        private static void DisplayError(string errorText)
        {
            MessageBox.Show("Preprocessor: " + errorText);
        }
    }
}
