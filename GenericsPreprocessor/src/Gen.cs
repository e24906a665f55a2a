/*
 * Small helpers that FileProcessor uses to search lines, extract a bracketed block and join lines
 * back into text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GenericsPreprocessor
{
    static class Gen
    {
        /// <summary>
        /// Returns the zero-based position of the first matching item, or -1 when none matches or
        /// the sequence is empty.
        /// </summary>
        public static int IndexOfFirst<T>(this IEnumerable<T> array, Func<T, bool> match)
        {
            int i = -1;
            foreach (var item in array)
            {
                i++;
                if (match(item))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Scans from startAt, counting nesting from the first open character, and returns the text
        /// strictly between it and its matching close: for "a{b{c}d}e" the result is "b{c}d".
        /// Returns null if no open character is found or it is never closed.
        /// </summary>
        internal static string GetBetweenBrackets(string text, char open, char close, int startAt=0)
        {
            bool foundOne = false;
            int bracketLevel = 0;
            int firstBracketIndex = -1;
            for (int i = startAt; i < text.Length; i++)
            {
                if (text[i] == open)
                {
                    bracketLevel++;
                    if (!foundOne)
                    {
                        foundOne = true;
                        firstBracketIndex = i;
                    }
                }
                if (text[i] == close)
                {
                    bracketLevel--;
                }

                if (bracketLevel == 0 && foundOne)
                {
                    return text.Substring(firstBracketIndex + 1, i - (firstBracketIndex + 1));
                }
            }
            return null;
        }

        public static string ConcatLines(this IEnumerable<string> lines)
        {
            if (lines.Any())
            {
                // SelectMany over strings yields characters, so this holds every line's characters
                // each followed by CRLF. The last CRLF is then cut off.
                var withLineBreaks = lines.SelectMany(a => a + "\r\n").ToArray();
                return new String(withLineBreaks.Take(withLineBreaks.Length-"\r\n".Length).ToArray());
            }
            else
            {
                return "";
            }
        }
    }
}
