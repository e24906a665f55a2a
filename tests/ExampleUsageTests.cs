/*
 * Tests for the ExampleUsage code, in two ways: one test starts the built ExampleUsage.exe under
 * mono through RunUnderMono and compares the lines it prints, and the others call the Image_Byte,
 * Image_Int, Image_Float and MathStuff members directly. PreprocessorTests also uses RunUnderMono
 * to start the preprocessor executable.
 */
using System;
using System.Diagnostics;
using System.IO;
using ExampleUsage;
using Xunit;

namespace Tests
{
    public class ExampleUsageTests
    {
        /// <summary>
        /// Starts one of the built programs, copied beside this assembly, under mono as the README
        /// does, and returns what it printed. DISPLAY is dropped so an error box can never open.
        /// </summary>
        internal static string RunUnderMono(string exe, string arguments, string input, out int exitCode)
        {
            // Only the exe path is quoted, so a base directory with spaces stays one argument;
            // arguments are appended as given, so callers quote their own.
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // Lets mono resolve paths whose case or separators differ from the disk, such as
            // backslashed project entries.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            info.EnvironmentVariables.Remove("DISPLAY");
            using (var process = Process.Start(info))
            {
                // Input is written and closed first so the child sees end of input. Output is read
                // to the end before WaitForExit, so a full output pipe cannot leave both processes
                // waiting.
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                return output;
            }
        }

        [Fact]
        public void RunPrintsTheFourResults()
        {
            var output = RunUnderMono("ExampleUsage.exe", "", "x\n", out int exitCode);

            Assert.Equal(0, exitCode);
            // Empty entries are dropped, so a trailing newline adds no line. 2147483647 -
            // 2000000000 gives the 147483647 in the second line.
            Assert.Equal(new[]
            {
                "8 is even",
                "2000000000 is 147483647 smaller than the maximum size it can be",
                "Float: Distance between 0,0 and 5,5: 7.071068",
                "Int: Distance between 0,0 and 5,5: 7",
            }, output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void PixelImagesGiveBackWhatWasStoredAndFindTheLargest()
        {
            // Width differs from height, so a swapped x and y runs out of range.
            var bytes = new Image_Byte(3, 2);
            bytes.SetPixel(2, 1, 200);
            bytes.SetPixel(0, 1, 40);
            Assert.Equal(200, bytes.GetPixel(2, 1));
            Assert.Equal(40, bytes.GetPixel(0, 1));
            // 200 is the larger of the two values set.
            Assert.Equal(200, bytes.GetBrightestPixel());

            var ints = new Image_Int(3, 2);
            ints.SetPixel(0, 1, 70000);
            ints.SetPixel(2, 1, 5);
            Assert.Equal(70000, ints.GetPixel(0, 1));
            Assert.Equal(5, ints.GetPixel(2, 1));
            Assert.Equal(70000, ints.GetBrightestPixel());

            var floats = new Image_Float(3, 2);
            floats.SetPixel(1, 0, 0.25f);
            floats.SetPixel(2, 1, 0.75f);
            Assert.Equal(0.25f, floats.GetPixel(1, 0));
            Assert.Equal(0.75f, floats.GetPixel(2, 1));
            Assert.Equal(0.75f, floats.GetBrightestPixel());
        }

        [Fact]
        public void IntMathFollowsItsStatedRules()
        {
            // sqrt(2) is truncated toward zero.
            Assert.Equal(1, MathStuff.Distance(0, 0, 1, 1));
            // The expected value is int.MinValue plus 5, that is -2147483648 + 5.
            Assert.Equal(-2147483643, MathStuff.LargerThanMin(5));
            // Negative input matters here because in C# -3 % 2 is -1, not 1.
            Assert.False((-3).IsEven());
            Assert.True((-4).IsEven());
        }
    }
}
