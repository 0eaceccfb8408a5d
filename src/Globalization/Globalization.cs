using System;
using System.Collections.Generic;
using System.IO;

namespace Globalization
{
    /// <summary>
    /// The texts of the current language, read from Languages\NAME.txt in the program's folder,
    /// one "id=text" a line. English is read when a text is first needed.
    /// </summary>
    public static class Globalization
    {
        private static Dictionary<string, string> texts;
        private static List<GlobalizationInterface> forms = new List<GlobalizationInterface>();

        public static string GetText(string id)
        {
            if (texts == null)
                texts = ReadLanguage("English");
            return texts[id];
        }

        /// <summary>
        /// Keeps the form, so that ChangeLanguage captions it anew.
        /// </summary>
        public static void SupportLanguage(GlobalizationInterface form)
        {
            forms.Add(form);
        }

        /// <summary>
        /// Reads the named language's texts and applies them to every form kept by SupportLanguage.
        /// </summary>
        public static void ChangeLanguage(string language)
        {
            texts = ReadLanguage(language);
            foreach (GlobalizationInterface form in forms)
                form.ApplyLanguage();
        }

        private static Dictionary<string, string> ReadLanguage(string language)
        {
            Dictionary<string, string> read = new Dictionary<string, string>();
            string path = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"), language + ".txt");
            foreach (string line in File.ReadAllLines(path))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    read[line.Substring(0, split)] = line.Substring(split + 1);
            }
            return read;
        }
    }
}
