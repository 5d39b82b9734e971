/*
 * Two settings classes each keep one shared instance in a static Current field, stored as an XML
 * file in a folder under the user's application-data directory. Load replaces Current with the
 * deserialized object, or with a fresh default instance if reading fails. Save writes Current
 * back, creating the folder first. Both classes use the same folder but separate files, so they
 * load and save independently. XmlSerializer builds the object with its parameterless constructor
 * before filling it, so any element missing from the file keeps its field-initializer default.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace LicenceSettings
{
    /// <summary>
    /// Serialisierbare Klasse für den Dialog "Optionen"
    /// </summary>
    public class LicenceSettings
    {
        /// <summary>
        /// Current starts as a default instance, so code that reads it before Load sees the
        /// defaults. Load and Save both act on whatever object Current holds at that moment.
        /// </summary>
        public static LicenceSettings Current = new LicenceSettings();

        private const string subdir = "GAEB-Online 2016";
        private const string filename = "GAEB-Online_2016_Settings.config";

        public static void Load()
        {
            string subpath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subdir);
            string path = Path.Combine(subpath, filename);

            StreamReader sr = null;
            // Path building stays outside the try, but any failure inside it, such as a missing
            // file or malformed XML, is swallowed and replaced by defaults, so Load does not
            // report read errors.
            try
            {
                sr = new StreamReader(path);
                XmlSerializer ser = new XmlSerializer(typeof(LicenceSettings));
                object xmlconfig = ser.Deserialize(sr);
                sr.Close();

                Current = (LicenceSettings)xmlconfig;
            }
            catch
            {
                // sr is null when the StreamReader constructor itself failed, for example on a
                // missing file. Otherwise the reader is closed here because the Close call after
                // Deserialize was not reached.
                if (sr != null)
                    sr.Close();

                // Discards the previous Current, so changes made in memory before a failed Load
                // are reset to defaults.
                Current = new LicenceSettings();
            }
        }

        public static void Save()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                DirectoryInfo di = new DirectoryInfo(path);
                // CreateSubdirectory returns the existing folder if it is already there, so the
                // first save and later saves take the same path.
                DirectoryInfo diSub = di.CreateSubdirectory(subdir);
                string filepath = Path.Combine(diSub.FullName, filename);

                XmlSerializer ser = new XmlSerializer(typeof(LicenceSettings));

                // If Serialize throws, the writer is still closed and the error goes to the
                // caller, which shows it; the file may be left partly written.
                using (StreamWriter sw = new StreamWriter(filepath))
                    ser.Serialize(sw, Current);
            }
            catch
            {
                // The rethrow passes the original exception on unchanged, so Save, unlike Load,
                // reports failures to its caller.
                throw;
            }
        }

        public string Bietername;
        public string Strasse;
        public string PLZ;
        public string Ort;
        public string Telefon;
        public string Fax;
        public string EMail;

        public bool EXCEL_LT;
        public bool EXCEL_Summe;
        public bool WORD_LT;
        public bool WORD_LT_KT = true;
        public bool WORD_KT;
        public bool WORD_Deck;
        public bool WORD_RTF_BESCHR;
        public bool LTStandard;

        public string Font = "Courier New";
        public bool OnlyBookMark;

        public bool LetzterFilter;

        public bool KTFett = true;
        public bool TKBenutzen = true;
        public bool Inhaltsverzeichnis = true;
        public bool LetztesFormat = true;
        public int Style = 4;

        public string SkinName;
        public bool UseWindowsXPTheme;

        public bool ExcelBietertexte;

        public bool Mengenzeile_unten;
        public bool Blankett;

        // Für den BildschirmDialog
        public bool Dlg_Blankett;
        public bool Dlg_Mengenzeile_unten;
        public bool Dlg_WORD_Deck;
        public bool Dlg_OnlyBookMark;
        public bool Dlg_WORD_LT;
        public bool Dlg_WORD_KT;
        public bool Dlg_Inhaltsverzeichnis = true;
        public bool Dlg_WORD_LT_KT = true;

        public string ServiceName;

    }

    /// <summary>
    /// Repeats the Load/Save pattern for three appearance fields that LicenceSettings also
    /// declares. This code does not keep the two copies in sync.
    /// </summary>
    public class LookAndFeelSettings
    {
        public static LookAndFeelSettings Current = new LookAndFeelSettings();

        private const string subdir = "GAEB-Online 2016";
        private const string filename = "LookAndFeelSettings.xml";

        public static void Load()
        {
            string subpath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), subdir);
            string path = Path.Combine(subpath, filename);

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(path);
                XmlSerializer ser = new XmlSerializer(typeof(LookAndFeelSettings));
                object xmlconfig = ser.Deserialize(sr);
                sr.Close();

                Current = (LookAndFeelSettings)xmlconfig;
            }
            catch
            {
                if (sr != null)
                    sr.Close();

                Current = new LookAndFeelSettings();
            }
        }

        public static void Save()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                DirectoryInfo di = new DirectoryInfo(path);
                DirectoryInfo diSub = di.CreateSubdirectory(subdir);
                string filepath = Path.Combine(diSub.FullName, filename);

                XmlSerializer ser = new XmlSerializer(typeof(LookAndFeelSettings));
                // This StreamWriter constructor overwrites an existing file, so the stored
                // settings are replaced by Current as a whole, not merged.
                using (StreamWriter sw = new StreamWriter(filepath))
                    ser.Serialize(sw, Current);
            }
            catch
            {
                throw;
            }
        }

        public int Style = 4;
        public string SkinName;
        public bool UseWindowsXPTheme;
    }
}
