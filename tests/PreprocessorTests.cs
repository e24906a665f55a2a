/*
 * Tests for GenericsPreprocessor. xUnit builds a new instance for each test, so each test gets its
 * own temporary folder: the constructor creates it and clears FileProcessor.Errors, and Dispose
 * deletes it. Tests write template sources with Write and Template. They then run FileProcessor in
 * process, or the built exe through ExampleUsageTests.RunUnderMono. Expansion then cuts out the
 * text between RegionOpen and RegionClose for checking. Errors is also cleared between steps
 * within a test, so each assertion sees only the messages of its own step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GenericsPreprocessor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One class, so its tests never run at the same time: FileProcessor's error list is static
    /// for the whole process and is emptied before each test.
    /// </summary>
    public class PreprocessorTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives a GUID without dashes, so each test instance gets a distinct folder
        /// under a shared parent.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "GenericsPreprocessorTests", Guid.NewGuid().ToString("N"));

        public PreprocessorTests()
        {
            Directory.CreateDirectory(folder);
            ClearErrors();
        }

        private static void ClearErrors()
        {
            ((ICollection<string>)FileProcessor.Errors).Clear();
        }

        public void Dispose()
        {
            // Recursive, so subfolders such as Sub are removed too.
            Directory.Delete(folder, true);
        }

        private string Write(string name, params string[] lines)
        {
            var path = Path.Combine(folder, name);
            // Creates parent folders, so names like Sub/X.cs can be written.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
            return path;
        }

        private static string[] Template(string pragmaLine, string keyword, string typeLine)
        {
            return new[] { "using System;", pragmaLine, "", "namespace Demo", "{", "    public " + keyword + " X", "    {", "        " + typeLine, "    }", "}" };
        }

        private static string Expansion(string path)
        {
            var text = File.ReadAllText(path);
            var start = text.IndexOf(FileProcessor.RegionOpen);
            // IndexOf gives -1 when the marker is absent. Requiring more than 0 also means the
            // region must follow the template text.
            Assert.True(start > 0, "no expansion region in " + text);
            // The result runs up to, but not including, RegionClose. If the close marker is
            // missing, the length is negative and Substring throws.
            return text.Substring(start, text.IndexOf(FileProcessor.RegionClose) - start);
        }

        [Fact]
        public void RunExpandsTheProjectsTemplatesAndIsStableOnRerun()
        {
            var template = Write(Path.Combine("Sub", "X.cs"), Template("#pragma expandGeneric double int", "class", "public TPH Value;"));
            var plain = Write("Plain.cs", "namespace Demo", "{", "    class Plain { TPH t; }", "}");
            var plainText = File.ReadAllText(plain);
            // Missing.txt is never written: were it not passed over, reading it would fail.
            var project = Write("Demo.csproj",
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>",
                "<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">",
                "  <ItemGroup>",
                "    <Compile Include=\"Sub\\X.cs\" />",
                "    <Compile Include=\"Plain.cs\" />",
                "    <Compile Include=\"Missing.txt\" />",
                "  </ItemGroup>",
                "</Project>");
            var arguments = "\"" + folder + "\" \"" + project + "\"";

            ExampleUsageTests.RunUnderMono("GenericsPreprocessor.exe", arguments, "", out int exitCode);

            Assert.Equal(0, exitCode);
            var expanded = File.ReadAllText(template);
            // The TPH template itself stays in place ahead of the generated region.
            Assert.Contains("public TPH Value;", expanded.Substring(0, expanded.IndexOf(FileProcessor.RegionOpen)));
            var region = Expansion(template);
            Assert.Contains("class X_Double", region);
            Assert.Contains("public double Value;", region);
            Assert.Contains("class X_Int", region);
            Assert.Contains("public int Value;", region);
            Assert.DoesNotContain("TPH", region);
            Assert.Equal(plainText, File.ReadAllText(plain));

            ExampleUsageTests.RunUnderMono("GenericsPreprocessor.exe", arguments, "", out exitCode);

            Assert.Equal(0, exitCode);
            // A second run must leave the file exactly as the first did, so the region is not
            // added a second time.
            Assert.Equal(expanded, File.ReadAllText(template));

            // A project file without the XML declaration is read all the same.
            var bare = Write("Bare.csproj", "<Project>", "  <ItemGroup>", "    <Compile Include=\"Plain.cs\" />", "  </ItemGroup>", "</Project>");
            Assert.Equal(new[] { "Plain.cs" }, new ProjectReader(bare).GetFileList());
        }

        [Fact]
        public void OptionsKeepTheNameReplaceTheirOwnPlaceholderAndMergeLines()
        {
            var file = Write("P.cs", new[] { "#pragma expandGeneric float, int" }
                .Concat(Template("#pragma expandGeneric noRename typeToReplace=T int", "struct", "T value; TPH other;")).ToArray());

            new FileProcessor(file).Process();

            Assert.Empty(FileProcessor.Errors);
            var region = Expansion(file);
            // Exactly two types named plain X: one for float and one for int.
            Assert.Equal(2, Regex.Matches(region, @"struct X\s").Count);
            Assert.DoesNotContain("X_", region);
            Assert.Contains("int value; TPH other;", region);
            Assert.Contains("float value; TPH other;", region);
            // An empty typeToReplace value makes FromPragmaLine return null.
            Assert.Null(Options.FromPragmaLine("#pragma expandGeneric typeToReplace= int"));
        }

        [Fact]
        public void FaultyPragmasLeaveFilesAloneAndStopLaterFiles()
        {
            var illegal = ProcessLeavingUnchanged("Illegal.cs", "#pragma expandGeneric typeToReplace= int");
            // Each message is prefixed with the file path and a colon.
            Assert.Equal(new[] { illegal + ": One or more pragma lines were illegal" }, FileProcessor.Errors);

            ClearErrors();
            var noTypes = ProcessLeavingUnchanged("NoTypes.cs", "#pragma expandGeneric noRename");
            Assert.Equal(new[] { noTypes + ": No types to create specified" }, FileProcessor.Errors);

            // With an error already recorded, a good template is not touched.
            ProcessLeavingUnchanged("Good.cs", "#pragma expandGeneric int");
            Assert.Single(FileProcessor.Errors);
        }

        private string ProcessLeavingUnchanged(string name, string pragmaLine)
        {
            var path = Write(name, Template(pragmaLine, "class", "public TPH Value;"));
            var before = File.ReadAllText(path);
            new FileProcessor(path).Process();
            Assert.Equal(before, File.ReadAllText(path));
            return path;
        }
    }
}
