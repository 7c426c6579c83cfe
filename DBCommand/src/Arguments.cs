/*
 * Parses command-line tokens into a case-insensitive name/value map. A switch starts with "-",
 * "--" or "/" and takes its value after "=" or ":", or else from the next token; a switch with no
 * value gets "true".
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace DBCommand
{
    public class Arguments
    {
        // Variables
        StringDictionary _parameters;

        // Constructor
        public Arguments(string[] Args)
        {
            _parameters = new StringDictionary();
            // Splitting into at most three parts keeps later separators inside the value, so
            // "/path:c:\x" gives "", "path" and "c:\x".
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips at most one leading and one trailing quote character, so a quoted value loses
            // only its outer quotes.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            string Parameter = null;
            string[] Parts;

            foreach (string Txt in Args)
            {
                Parts = Spliter.Split(Txt, 3);
                // A non-empty first part means the token has no switch prefix, so the whole token
                // is taken as a value even if it contains "=" or ":".
                if (Parts[0].Length > 0)
                    Parts = new string[] { Txt };
                switch (Parts.Length)
                {
                    case 1:
                        if (Parameter != null)
                        {
                            // When a name repeats, the first value wins and later ones are
                            // dropped.
                            if (!_parameters.ContainsKey(Parameter))
                            {
                                Parts[0] = Remover.Replace(Parts[0], "$1");
                                _parameters.Add(Parameter, Parts[0]);
                            }
                            Parameter = null;
                        }
                        break;

                    case 2:
                        if (Parameter != null && !_parameters.ContainsKey(Parameter))
                            _parameters.Add(Parameter, "true");
                        Parameter = Parts[1];
                        break;

                    case 3:
                        if (Parameter != null && !_parameters.ContainsKey(Parameter))
                            _parameters.Add(Parameter, "true");

                        Parameter = Parts[1];
                        if (!_parameters.ContainsKey(Parameter))
                        {
                            Parts[2] = Remover.Replace(Parts[2], "$1");
                            _parameters.Add(Parameter, Parts[2]);
                        }
                        Parameter = null;
                        break;
                }
            }
            // A switch still pending after the last token, as in a trailing "-v", becomes "true".
            if (Parameter != null && !_parameters.ContainsKey(Parameter))
                _parameters.Add(Parameter, "true");
        }
        public string this[string Param]
        {
            get
            {
                // Returns null for a name that was never given.
                return _parameters[Param];
            }
        }

        public int Count
        {
            get
            {
                return _parameters.Count;
            }
        }
    }
}
