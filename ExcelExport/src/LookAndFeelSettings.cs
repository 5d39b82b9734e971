/*
 * Persists the DevExpress skin choice as XML in a subfolder of the user's roaming application data
 * folder, with the static Instance holding the current values. LoadSettings deserializes the file,
 * replaces Instance and applies the skin name and XP theme flag to UserLookAndFeel.Default; on any
 * failure it shows the exception message and falls back to a default Instance. SaveSettings copies
 * the live UserLookAndFeel.Default values into Instance before serializing it, and both methods
 * build the path from the same StringTable names.
 */
using DevExpress.LookAndFeel;
using System;
using System.IO;
using System.Xml.Serialization;
namespace ExcelExport
{
    public class LookAndFeelSettings
    {
        private const string subdir = "GAEB-Online 2016";
        private const string lffilename = "LookAndFeelSettings.xml";
        /// <summary>
        /// Public fields and the public parameterless constructor are what XmlSerializer needs to
        /// write and read these values.
        /// </summary>
        public string SkinName;
        public int Style;
        public bool UseWindowsXpTheme;
        public static LookAndFeelSettings Instance;
        /// <summary>
        /// Runs before first use, so Instance holds defaults until LoadSettings replaces it.
        /// </summary>
        static LookAndFeelSettings()
        {
            LookAndFeelSettings.Instance = new LookAndFeelSettings();
        }
        public LookAndFeelSettings()
        {
        }
        public static void LoadSettings()
        {
            string specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            DirectoryInfo dir = new DirectoryInfo(specialFolder);
            // CreateSubdirectory creates the folder if it is missing and returns it otherwise, so
            // loading also creates the folder.
            DirectoryInfo fullPath = dir.CreateSubdirectory(StringTable.GetLookAndFeelFolderName());
            string path = Path.Combine(fullPath.FullName, StringTable.GetLookAndFeelFileName());
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(path);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(LookAndFeelSettings));
                object temp = xmlSerializer.Deserialize(reader);
                reader.Close();
                LookAndFeelSettings.Instance = (LookAndFeelSettings)temp;
                System.Windows.Forms.MessageBox.Show(LookAndFeelSettings.Instance.SkinName);
                // Reached only after a successful deserialize; on the failure path the current
                // look and feel is left as it is.
                UserLookAndFeel.Default.SkinName = LookAndFeelSettings.Instance.SkinName;
                UserLookAndFeel.Default.UseWindowsXPTheme = LookAndFeelSettings.Instance.UseWindowsXpTheme;
            }
            catch (Exception e1)
            {
                System.Windows.Forms.MessageBox.Show(e1.Message);
                if (reader != null)
                {
                    reader.Close();
                }
                // A missing file on first run ends here too, leaving Instance with a null SkinName
                // and default values.
                LookAndFeelSettings.Instance = new LookAndFeelSettings();
            }
        }
        /// <summary>
        /// Style is saved but LoadSettings never applies it. Errors go to the caller.
        /// </summary>
        public static void SaveSettings()
        {
            try
            {
                string specialFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                DirectoryInfo dir = new DirectoryInfo(specialFolder);
                DirectoryInfo fullPath = dir.CreateSubdirectory(StringTable.GetLookAndFeelFolderName());
                string path = Path.Combine(fullPath.FullName, StringTable.GetLookAndFeelFileName());
                LookAndFeelSettings.Instance.SkinName = UserLookAndFeel.Default.SkinName;
                LookAndFeelSettings.Instance.Style = (int)UserLookAndFeel.Default.Style;
                LookAndFeelSettings.Instance.UseWindowsXpTheme = UserLookAndFeel.Default.UseWindowsXPTheme;
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(LookAndFeelSettings));
                // Overwrites the file; the writer is closed even if Serialize throws.
                using (StreamWriter writer = new StreamWriter(path))
                    xmlSerializer.Serialize(writer, LookAndFeelSettings.Instance);
            }
            catch
            {
                throw;
            }
        }
    }
}
