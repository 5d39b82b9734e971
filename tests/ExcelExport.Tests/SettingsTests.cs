/*
 * Checks the ini reader and writer, the XML-backed LicenceSettings and LookAndFeelSettings round
 * trips, the language helper, and two option dialogs answered by a Dialogs scope. Settings.Current
 * and LookAndFeelSettings.Current are static. Each test therefore sets them or calls
 * TestFolder.Use first, so earlier tests cannot leak values into later ones.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using Settings = LicenceSettings.LicenceSettings;

namespace ExcelExport.Tests
{
    public class IniFileTests
    {
        /// <summary>
        /// Writes the text to test.ini in the test folder and parses it.
        /// </summary>
        private static IniFile Load(string text)
        {
            string path = TestFolder.File("test.ini");
            File.WriteAllText(path, text);
            return new IniFile(path);
        }

        [Fact]
        public void KeysAndSectionsIgnoreCaseAndKeysBeforeASectionGoToRoot()
        {
            // "Lead=1" comes before any section and lands in "root". Section and key lookups
            // ignore case, spaces around "=" are trimmed while inner spaces are kept, and a
            // missing key gives null.
            IniFile ini = Load("Lead=1\n[Export]\nFormat=xlsx\nMappe = Angebot LV\n");
            Assert.Equal("1", ini.GetValue("root", "lead"));
            Assert.Equal("xlsx", ini.GetValue("export", "FORMAT"));
            Assert.Equal("Angebot LV", ini.GetValue("Export", "Mappe"));
            Assert.Null(ini.GetValue("Export", "Missing"));
        }

        [Fact]
        public void SetRemoveAndSaveRoundTrip()
        {
            IniFile ini = Load("[A]\nx=1\ny=2\n");
            // A key named in a different case updates the existing entry rather than adding one.
            ini.SetValue("a", "x", "3");
            ini.RemoveKey("A", "Y");
            // A null value still creates the key. It is saved and read back as null.
            ini.SetValue("B", "z", null);
            string path = TestFolder.File("saved.ini");
            ini.SaveTo(path);
            IniFile again = new IniFile(path);
            Assert.Equal("3", again.GetValue("A", "X"));
            // Key names come back in upper case, so only X remains in section A after Y is
            // removed.
            Assert.Equal(new[] { "X" }, again.GetSectionKeys("a"));
            Assert.Equal(new[] { "Z" }, again.GetSectionKeys("B"));
            Assert.Null(again.GetValue("B", "Z"));
        }

        [Fact]
        public void ADuplicateKeyKeepsItsLastValueAndAMissingFileThrows()
        {
            // Duplicate keys differing only in case are one key, and the last value wins.
            Assert.Equal("2", Load("[A]\nx=1\nX=2\n").GetValue("A", "X"));
            // A missing file throws when the IniFile is built.
            Assert.Throws<FileNotFoundException>(() => new IniFile(TestFolder.File("missing.ini")));
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void LicenceSettingsSaveThenLoadKeepsTheValues()
        {
            TestFolder.Use();
            Settings.Current = new Settings();
            Settings.Current.Bietername = "Bau GmbH";
            Settings.Current.ExcelBietertexte = true;
            Settings.Current.WORD_LT_KT = false;
            Settings.Save();
            // A fresh Current before Load proves the values come from the file.
            Settings.Current = new Settings();
            Settings.Load();
            Assert.Equal("Bau GmbH", Settings.Current.Bietername);
            Assert.True(Settings.Current.ExcelBietertexte);
            Assert.False(Settings.Current.WORD_LT_KT);
            Assert.True(File.Exists(TestFolder.SettingsFile));
        }

        [Fact]
        public void AMalformedSettingsFileFallsBackToTheDefaults()
        {
            TestFolder.Use();
            Settings.Save();
            // The truncated XML makes Load fall back to a new Settings. The earlier "old" is
            // replaced, and the defaults WORD_LT_KT true and Style 4 return.
            File.WriteAllText(TestFolder.SettingsFile, "<LicenceSettings><Bietername>");
            Settings.Current.Bietername = "old";
            Settings.Load();
            Assert.Null(Settings.Current.Bietername);
            Assert.True(Settings.Current.WORD_LT_KT);
            Assert.Equal(4, Settings.Current.Style);
        }

        [Fact]
        public void LookAndFeelSettingsSaveThenLoadKeepsTheValues()
        {
            TestFolder.Use();
            LicenceSettings.LookAndFeelSettings.Current = new LicenceSettings.LookAndFeelSettings { SkinName = "Blue", Style = 2, UseWindowsXPTheme = true };
            LicenceSettings.LookAndFeelSettings.Save();
            LicenceSettings.LookAndFeelSettings.Current = new LicenceSettings.LookAndFeelSettings();
            LicenceSettings.LookAndFeelSettings.Load();
            Assert.Equal("Blue", LicenceSettings.LookAndFeelSettings.Current.SkinName);
            Assert.Equal(2, LicenceSettings.LookAndFeelSettings.Current.Style);
            Assert.True(LicenceSettings.LookAndFeelSettings.Current.UseWindowsXPTheme);
        }

        [Fact]
        public void LanguageHelperTurnsUnderscoresIntoSpaces()
        {
            // The section argument "Export" is given, and the result shows the underscores turned
            // into spaces.
            Assert.Equal("Net price total", LanguageHelper.Change2ENULanguage("Export", "Net_price_total"));
        }
    }

    public class DialogTests
    {
        [Theory]
        [InlineData("Komma", 0)]
        [InlineData("Semikolon", 1)]
        [InlineData("Tabulator", 2)]
        public void DelimiterDialogGivesTheCheckedSeparatorAfterOk(string button, int expected)
        {
            using (DelimiterDialog dialog = new DelimiterDialog())
            using (new Dialogs(Dialogs.Choose(button)))
            {
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal(expected, dialog.GetDelimiter());
            }
        }

        [Fact]
        public void ExportOptionsDialogShowsTheStoredFlagsAndSavesTheDialogFields()
        {
            // WORD_LT and WORD_KT are both set, which tests the order in which LoadSettings
            // applies them.
            Settings.Current = new Settings { WORD_LT = true, WORD_KT = true, WORD_LT_KT = false, Mengenzeile_unten = true, WORD_Deck = true, Inhaltsverzeichnis = false, Blankett = true };
            using (ExportOptionsDialog dialog = new ExportOptionsDialog())
            {
                dialog.LoadSettings();
                dialog.SaveSettings();
            }
            Settings s = Settings.Current;
            // The later Word flag wins; the Blankett group always starts on "Angebotsabgabe".
            Assert.Equal(new[] { false, true, false }, new[] { s.Dlg_WORD_LT, s.Dlg_WORD_KT, s.Dlg_WORD_LT_KT });
            Assert.False(s.Dlg_Blankett);
            Assert.True(s.Dlg_Mengenzeile_unten);
            Assert.True(s.Dlg_WORD_Deck);
            Assert.False(s.Dlg_Inhaltsverzeichnis);
            // Only the Dlg_ fields are written.
            Assert.True(s.WORD_LT);
            Assert.True(s.Blankett);
        }

        [Fact]
        public void ExportOptionsDialogWithoutAWordChoiceClearsAllThreeFlags()
        {
            // LoadSettings reads the plain flags, not the Dlg_ ones. With no plain Word flag set,
            // no Word option is checked, and SaveSettings clears all three Dlg_ flags even though
            // two were true.
            Settings.Current = new Settings { WORD_LT_KT = false, Dlg_WORD_LT_KT = true, Dlg_WORD_LT = true };
            using (ExportOptionsDialog dialog = new ExportOptionsDialog())
            {
                dialog.LoadSettings();
                dialog.SaveSettings();
            }
            Assert.False(Settings.Current.Dlg_WORD_LT || Settings.Current.Dlg_WORD_KT || Settings.Current.Dlg_WORD_LT_KT);
        }
    }
}
