// Stand-in for the host tool's string table library (Mileria.GXW3.Resource.StringTable.Managed and
// Mileria.GXW3.Resource.Common). Texts come from StringTable.tsv beside this file, in English only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Mileria.GXW3.Resource.StringTable.Managed
{
    /// <summary>
    /// Number of a text in the string table. The plug-in casts its own numbers to this type.
    /// </summary>
    public enum GXW3StringID
    {
        IDS_COMMON_APPNAME = 1000001,
    }

    /// <summary>
    /// Looks texts up by number.
    /// </summary>
    public sealed class StringTable : IDisposable
    {
        private static Dictionary<int, string> s_texts;

        private StringTable()
        {
        }

        public static StringTable CreateStringTable(object owner)
        {
            return new StringTable();
        }

        public static StringTable CreateStringTable<T>(T owner)
        {
            return new StringTable();
        }

        public string GetString(GXW3StringID id)
        {
            string text;
            if (!Texts.TryGetValue((int)id, out text))
            {
                throw new KeyNotFoundException(string.Format(CultureInfo.InvariantCulture, "No text for string ID {0}.", (int)id));
            }
            return text;
        }

        public string GetFontName()
        {
            return Control.DefaultFont.Name;
        }

        public string GetCulture()
        {
            return "en-US";
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Reads the table once: one line a text, the number, a tab, the constant's name, a tab, the text.
        /// </summary>
        private static Dictionary<int, string> Texts
        {
            get
            {
                if (s_texts == null)
                {
                    Dictionary<int, string> texts = new Dictionary<int, string>();
                    using (Stream stream = typeof(StringTable).Assembly.GetManifestResourceStream("StringTable.tsv"))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string[] fields = line.Split('\t');
                            if (fields.Length == 3)
                            {
                                texts.Add(int.Parse(fields[0], CultureInfo.InvariantCulture), fields[2]);
                            }
                        }
                    }
                    s_texts = texts;
                }
                return s_texts;
            }
        }
    }
}

namespace Mileria.GXW3.Resource.Common
{
    /// <summary>
    /// The host's common texts.
    /// </summary>
    public static class StringID
    {
        public const int IDS_COMMON_APPNAME = (int)Mileria.GXW3.Resource.StringTable.Managed.GXW3StringID.IDS_COMMON_APPNAME;
    }
}
