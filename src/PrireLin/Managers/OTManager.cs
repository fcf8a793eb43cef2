/*
 * Keeps one shared table of display texts that is filled either from "key=text" lines or from
 * single pairs, and read back with numbered placeholders replaced. For the same key, the last text
 * added replaces the earlier one.
 */
using System.Collections.Generic;

namespace PrireLin.Managers
{
    /// <summary>
    /// The game's text table ("ot"): one "key=text" per line; {0}, {1}... in a text take the
    /// arguments. A missing key answers the key itself.
    /// </summary>
    public class OTManager
    {
        private static OTManager _instance;
        public static OTManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new OTManager();
                }
                return _instance;
            }
        }

        private Dictionary<string, string> _texts = new Dictionary<string, string>();

        public void AddOT(string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            foreach (string raw in content.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                int index = line.IndexOf('=');
                // Skips lines with no '=' and lines that start with '=', so "=abc" and "title" are
                // both ignored.
                if (index <= 0)
                {
                    continue;
                }
                // Only the key is trimmed and the text keeps its spaces. A literal backslash
                // followed by n becomes a real line break, so "a=x\ny" stores "x", a newline, then
                // "y".
                _texts[line.Substring(0, index).Trim()] = line.Substring(index + 1).Replace("\\n", "\n");
            }
        }

        public void AddOT(string key, string text)
        {
            _texts[key] = text;
        }

        public bool HasOT(string key)
        {
            return key != null && _texts.ContainsKey(key);
        }

        public string GetOT(string key, params string[] args)
        {
            string text;
            if (key == null || !_texts.TryGetValue(key, out text))
            {
                return key;
            }
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    // Replaces by position: "Hi {0}, {1}" with ("Bo", "3") gives "Hi Bo, 3".
                    // Placeholders with no matching argument stay in the text as written.
                    text = text.Replace("{" + i + "}", args[i]);
                }
            }
            return text;
        }

        public static string Get(string key, params string[] args)
        {
            return instance.GetOT(key, args);
        }
    }
}
