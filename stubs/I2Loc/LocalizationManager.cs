// Stand-in for the I2 Localization runtime (I2.Loc.LocalizationManager): reads the game's language source <streamingAssetsPath>/I2Languages.csv.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        public const string SourceFileName = "I2Languages.csv";

        static string s_currentLanguage = "English";
        static string s_currentLanguageCode = "en";

        static List<string> s_languages;                       // column names after "Key"
        static Dictionary<string, string[]> s_terms;           // key -> one text per language column

        // The language name, as written in the source's header (e.g. "English").
        public static string CurrentLanguage
        {
            get { return s_currentLanguage; }
            // Any non-empty name is stored here and nothing is re-localized; I2's setter only
            // switches to a language its sources support, and then re-localizes every localized
            // object.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                s_currentLanguage = value;
                // The code comes from .NET's neutral cultures (for example "French" gives "fr")
                // rather than from the language data of a source, as in I2.
                s_currentLanguageCode = GetCodeForLanguage(value);
            }
        }

        // The language code (e.g. "en-GB", "fr-FR", "es").
        public static string CurrentLanguageCode
        {
            get { return s_currentLanguageCode; }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                s_currentLanguageCode = value;
                s_currentLanguage = GetLanguageForCode(value);
            }
        }

        /// <summary>
        /// FixForRTL, maxLineLengthForRTL, ignoreRTLnumbers, applyParameters and
        /// localParametersRoot are ignored here, so no right-to-left fix or parameter substitution
        /// is done. I2 applies both when they are asked for.
        /// </summary>
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            if (Term == null)
            {
                return null;
            }

            LoadSource();

            string[] texts;
            if (!s_terms.TryGetValue(Term, out texts))
            {
                // An unknown term comes back as itself here; I2 gives null for a term that none of
                // its sources holds.
                return Term;
            }

            int column = FindLanguageColumn(overrideLanguage ?? s_currentLanguage, overrideLanguage == null ? s_currentLanguageCode : null);
            if (column >= 0 && column < texts.Length && !string.IsNullOrEmpty(texts[column]))
            {
                return texts[column];
            }

            int english = FindLanguageColumn("English", "en");
            if (english >= 0 && english < texts.Length && !string.IsNullOrEmpty(texts[english]))
            {
                return texts[english];
            }
            return Term;
        }

        static int FindLanguageColumn(string language, string code)
        {
            for (int i = 0; i < s_languages.Count; i++)
            {
                if (string.Equals(s_languages[i], language, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            if (!string.IsNullOrEmpty(code))
            {
                string byCode = GetLanguageForCode(code);
                for (int i = 0; i < s_languages.Count; i++)
                {
                    if (string.Equals(s_languages[i], byCode, StringComparison.OrdinalIgnoreCase) || string.Equals(s_languages[i], code, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        // "fr-FR" -> "French", "en-US" -> "English"
        static string GetLanguageForCode(string code)
        {
            try
            {
                CultureInfo culture = CultureInfo.GetCultureInfo(code);
                while (!culture.IsNeutralCulture && culture.Parent != null && culture.Parent != CultureInfo.InvariantCulture)
                {
                    culture = culture.Parent;
                }
                return culture.EnglishName;
            }
            catch (CultureNotFoundException)
            {
                return code;
            }
        }

        static string GetCodeForLanguage(string language)
        {
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.NeutralCultures))
            {
                if (string.Equals(culture.EnglishName, language, StringComparison.OrdinalIgnoreCase))
                {
                    return culture.Name;
                }
            }
            return language;
        }

        static void LoadSource()
        {
            if (s_terms != null)
            {
                return;
            }

            s_terms = new Dictionary<string, string[]>();
            s_languages = new List<string>();

            string path = Path.Combine(Application.streamingAssetsPath, SourceFileName);
            if (!File.Exists(path))
            {
                Debug.LogWarning("I2 Localization: language source not found: " + path);
                return;
            }

            List<List<string>> rows = ParseCsv(File.ReadAllText(path, Encoding.UTF8));
            if (rows.Count == 0)
            {
                return;
            }

            List<string> header = rows[0];
            for (int i = 1; i < header.Count; i++)
            {
                s_languages.Add(header[i].Trim());
            }

            for (int r = 1; r < rows.Count; r++)
            {
                List<string> row = rows[r];
                if (row.Count == 0 || string.IsNullOrEmpty(row[0]))
                {
                    continue;
                }
                string[] texts = new string[s_languages.Count];
                for (int i = 1; i < row.Count && i - 1 < texts.Length; i++)
                {
                    texts[i - 1] = row[i];
                }
                s_terms[row[0]] = texts;
            }
        }

        // RFC 4180: fields separated by commas, records by CRLF or LF; a quoted field may hold commas, newlines and doubled quotes.
        static List<List<string>> ParseCsv(string text)
        {
            List<List<string>> rows = new List<List<string>>();
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            bool fieldStarted = false;
            int i = 0;

            if (text.Length > 0 && text[0] == '\uFEFF')
            {
                i = 1;
            }

            for (; i < text.Length; i++)
            {
                char c = text[i];
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '"')
                        {
                            field.Append('"');
                            i++;
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        field.Append(c);
                    }
                    continue;
                }

                if (c == '"' && field.Length == 0)
                {
                    inQuotes = true;
                    fieldStarted = true;
                }
                else if (c == ',')
                {
                    row.Add(field.ToString());
                    field.Length = 0;
                    fieldStarted = true;
                }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    if (fieldStarted || field.Length > 0 || row.Count > 0)
                    {
                        row.Add(field.ToString());
                        rows.Add(row);
                    }
                    row = new List<string>();
                    field.Length = 0;
                    fieldStarted = false;
                }
                else
                {
                    field.Append(c);
                    fieldStarted = true;
                }
            }

            if (fieldStarted || field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                rows.Add(row);
            }
            return rows;
        }
    }
}
