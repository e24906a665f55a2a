using System;
using System.Collections.Generic;
using System.Linq;

namespace GenericsPreprocessor
{
    class Options
    {
        private const string pragmaDirective_start = "#pragma";
        private const string pragmaDirective_command = "expandgeneric";

        internal const string pragmaDirective = pragmaDirective_start + " " + pragmaDirective_command;

        private const string defTypeToReplace = "TPH";

        internal static Options FromPragmaLine(string s)
        {
            var tokens = s.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
            var o = new Options();

            foreach (var token in tokens.Skip(2))
            {
                if (token.Equals(option_DontRenameClass, StringComparison.InvariantCultureIgnoreCase))
                {
                    o.renameClasses = false;
                }
                else if (token.StartsWith(option_TypeToReplace_Start, StringComparison.InvariantCultureIgnoreCase))
                {
                    string newTphName = new string(token.Skip(option_TypeToReplace_Start.Length).ToArray());
                    if (newTphName.Any())
                    {
                        o.typenameToReplace = newTphName;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Any other token, including a misspelled option, is taken as a type name.
                    o.typesToCreate.Add(token);
                }
            }

            return o;
        }

        internal static Options Merge(IEnumerable<Options> many)
        {
            var result = new Options();
            // Renaming stays on only if no line said noRename.
            result.renameClasses = !many.Any(a => !a.renameClasses);

            // The first line that set a non-default placeholder wins, and later ones are ignored.
            var tphName = many.Select(a => a.typenameToReplace).FirstOrDefault(a => !a.Equals(defTypeToReplace));
            if (tphName == null)
            {
                tphName = defTypeToReplace;
            }
            result.typenameToReplace = tphName;
            // Types from all lines are kept in line order, with exact, case-sensitive duplicates
            // removed.
            result.typesToCreate.AddRange(many.SelectMany(a => a.typesToCreate).Distinct(StringComparer.InvariantCulture));
            return result;

        }

        internal string typenameToReplace = defTypeToReplace;

        internal bool renameClasses = true;

        internal readonly List<string> typesToCreate = new List<string>();

        private const string option_DontRenameClass = "noRename";
        private const string option_TypeToReplace_Start = "typeToReplace=";
    }
}
