using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text.RegularExpressions;

namespace GenericsPreprocessor
{
    class FileProcessor
    {

        /// <summary>
        /// These markers surround the generated copies. RemoveOld compares them against trimmed
        /// lines, so the output must emit them exactly as written for the next run to find and
        /// delete them.
        /// </summary>
        internal const string RegionOpen = "#region GENERIC EXPANSION";
        internal const string RegionClose = "#endregion GENERIC EXPANSION";

        private Options opts;
        /// <summary>
        /// Static and shared by every processor on every thread, so each add or count goes through
        /// lock(errors).
        /// </summary>
        private static readonly List<string> errors = new List<string>();
        private string filename;

        internal static bool AnyErrors
        {
            get
            {
                lock (errors)
                {
                    return errors.Any();
                }
            }
        }

        internal static IEnumerable<string> Errors
        {
            get
            {
                return errors.AsEnumerable();
            }
        }

        public FileProcessor(string fullFileName)
        {
            this.filename = fullFileName;
        }

        /// <summary>
        /// Entry point for one file. It never throws: any exception is logged with the file name
        /// prefixed, and processing of that file stops.
        /// </summary>
        internal void Process()
        {
            try
            {
                ProcessInner();
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
            }
        }

        private void LogError(string s)
        {
            lock (errors)
            {
                errors.Add(filename + ": " + s);
            }
        }

        private void ProcessInner()
        {
            // Once any file has logged an error, files that start afterwards are left unchanged.
            if (AnyErrors)
            {
                 return;
            }
            var sourceLines = File.ReadAllLines(filename).ToList();
            var indexOfNamespace = sourceLines.IndexOfFirst(a => Regex.IsMatch(a, @"\bnamespace\b"));

            //get the lines that say '#pragma expandGeneric'
            var pragmaLines = sourceLines.Take(indexOfNamespace).Where(a => a.Trim().StartsWith(Options.pragmaDirective, StringComparison.OrdinalIgnoreCase));
            var pragmaDirectives = pragmaLines.Select(a => Options.FromPragmaLine(a)).ToArray();

            //if there are no pragmas, the file is unchanged
            if (pragmaDirectives.Length == 0)
            {
                return;
            }
            if (pragmaDirectives.Any(a => a == null))
            {
                LogError("One or more pragma lines were illegal");
                return;
            }
            this.opts = Options.Merge(pragmaDirectives);
            if (!opts.typesToCreate.Any())
            {
                LogError("No types to create specified");
                return;
            }

            // Deleting the previous expansion first keeps repeated runs from stacking copies.
            RemoveOld(ref sourceLines);

            // Splitting at the first brace leaves the namespace line without a brace, so
            // Take(indexOfNamespace + 1) below copies the declaration alone and the output adds
            // its own opening brace. The insert shifts later lines down by one, which is why the
            // type line is searched for only afterwards.
            MoveBracketOntoNextLine(sourceLines, indexOfNamespace);
            var indexOfType = sourceLines.IndexOfFirst(a => Regex.IsMatch(a, @"\b(class|struct)\b"));
            if (indexOfType < 0) return;

            MoveBracketOntoNextLine(sourceLines, indexOfType);

            // This counts lines rather than characters, so a line holding several braces moves
            // openBrackets by at most one each way. If the count never returns to zero after an
            // opening brace, nothing is written.
            int indexOfEnd = -1;
            {
                int openBrackets = 0;
                bool seenOne = false;
                for (int i = indexOfType; i < sourceLines.Count; i++)
                {
                    if (sourceLines[i].Contains('{'))
                    {
                        seenOne = true;
                        openBrackets++;
                    }
                    if (sourceLines[i].Contains('}'))
                    {
                        openBrackets--;
                    }
                    if (openBrackets == 0 && seenOne)
                    {
                        indexOfEnd = i;
                    }
                }
            }
            if (indexOfEnd < 0) return;

            var typeDeclaration = sourceLines[indexOfType];
            // Takes the word after class or struct. For "public class Foo<TPH>" the lookbehind
            // anchors after "class ", and the match is "Foo", stopping at "<".
            var typenameMatch = Regex.Match(typeDeclaration, @"(?<=(class|struct)\s).[^\W]*");
            if (!typenameMatch.Success) return;
            var typename = typenameMatch.Value;

            var finalFileLines = new List<string>();
            
                // The text starts at the namespace's opening brace, so the brackets found are the
                // namespace's. The result is the whole namespace body, including the type and
                // anything beside it.
                var wholeFileAsOneString = Gen.ConcatLines(sourceLines.Skip(indexOfNamespace + 1)); //without namespace line
                //find class between brackets
                string classBetweenBrackets = Gen.GetBetweenBrackets(wholeFileAsOneString, '{', '}', 0).Trim();

            finalFileLines.AddRange(sourceLines.Take(indexOfNamespace + 1));
            finalFileLines.Add("{");
            // The original body stays first, ahead of the generated region.
            finalFileLines.Add(classBetweenBrackets);//top
            finalFileLines.Add(FileProcessor.RegionOpen);

            //copy and replace
            for (int i = 0; i < opts.typesToCreate.Count; i++)
            {
                var newName = opts.typesToCreate[i];

                string repl;
                if (opts.renameClasses)
                {
                    // With typename Foo and new type "int", typeNameExt is "_Int", and every
                    // whole-word Foo in the copy becomes Foo_Int, so the copies don't clash with
                    // the original.
                    string typeNameExt = "_" + Char.ToUpper(newName[0]) + newName.Substring(1);
                    string renamedType = typename + typeNameExt;
                    repl = Regex.Replace(classBetweenBrackets, @"\b" + typename + @"\b", renamedType);
                }
                else
                {
                    repl = classBetweenBrackets;
                }
                
                //replaces every instance of TPH with the new type name
                repl = Regex.Replace(repl, @"\b" + opts.typenameToReplace + @"\b", newName);
                finalFileLines.Add("");
                finalFileLines.Add(repl);
            }

             
            finalFileLines.Add(FileProcessor.RegionClose);
            finalFileLines.Add("}");


            // Overwrites the source file. Everything after the namespace line is rebuilt from the
            // extracted body rather than copied, so text after the namespace's closing brace is
            // not kept.
            File.WriteAllLines(this.filename, finalFileLines);
        }

        /// <summary>
        /// Splits a line at its first '{', moving the brace and the rest of the line onto a new
        /// following line. Lines without a brace are unchanged.
        /// </summary>
        private static void MoveBracketOntoNextLine(List<string> sourceLines, int index)
        {
            var line = sourceLines[index];
            int openingBracketIndex = line.IndexOf('{');
            if (openingBracketIndex > -1)
            {
                string firstHalf = line.Substring(0, openingBracketIndex);
                string secondHalf = line.Substring(openingBracketIndex);
                sourceLines[index] = firstHalf;
                sourceLines.Insert(index + 1, secondHalf);
            }
        }

        /// <summary>
        /// Removes everything from the first open marker through the first close marker, inclusive.
        /// If either marker is missing, nothing is removed.
        /// </summary>
        private void RemoveOld(ref List<string> sourceLines)
        {
            var indexOfOld = sourceLines.IndexOfFirst(a => a.Trim().Equals(RegionOpen));
            var indexOfOldEnd = sourceLines.IndexOfFirst(a => a.Trim().Equals(RegionClose));
            if (indexOfOld > -1 && indexOfOldEnd > -1)
            {
                sourceLines.RemoveRange(indexOfOld, indexOfOldEnd - indexOfOld + 1);
            }
        }

    }
}
