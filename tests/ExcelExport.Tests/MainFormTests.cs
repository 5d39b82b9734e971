/*
 * Drives MainForm on the test bill through the methods its menu items call. The constructor opens
 * the form on Test.X83 and resets the shared settings. Modal dialogs are answered by a Dialogs
 * scope opened before each call. The written workbooks, CSV and settings files are then read back,
 * workbooks with ClosedXML. Export and Import always answer the file dialog first and pass further
 * answers after it, and Sheet builds a bidder's workbook in the export layout. One test starts the
 * built program under Mono instead and expects it to keep running.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using GaebToolBoxV320;
using Xunit;
using Settings = LicenceSettings.LicenceSettings;

namespace ExcelExport.Tests
{
    /// <summary>
    /// The jobs of the program, each through the MainForm method that its menu item calls, on the
    /// test bill; the dialogs are answered in the test process.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private readonly MainForm main;

        public MainFormTests()
        {
            TestFolder.Use();
            // The invariant culture fixes number formats, which is why the check report is
            // expected to read "1,130.00".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // Makes relative paths resolve against the folder of the test binaries.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            main = new MainForm(new[] { "--nothing", TestFolder.Data("Test.X83") }, false);
            // Replaced after the form is built, so every test starts from default settings.
            Settings.Current = new Settings();
            main.Show();
            // Processes pending window messages so the form is laid out before tests look at its
            // controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        /// <summary>
        /// ClosedXML counts rows and columns from 1, so this reads columns 1 to count.
        /// </summary>
        private static string[] Row(IXLWorksheet sheet, int row, int count)
        {
            return Enumerable.Range(1, count).Select(c => sheet.Cell(row, c).GetString()).ToArray();
        }

        private string Export(string name, bool kalk, params Action<Form>[] more)
        {
            string path = TestFolder.File(name);
            // The file answer comes first because the save dialog is the first dialog opened.
            // Extra answers, such as a delimiter choice, follow it.
            using (new Dialogs(new[] { Dialogs.File(path) }.Concat(more).ToArray()))
                Dialogs.RunSaving(() => main.ExportExcel(kalk));
            return path;
        }

        /// <summary>
        /// Imports through the menu's method; the error paths go through the reader alone, as a
        /// second UI thread (the splash screen) is what Mono handles worst.
        /// </summary>
        private bool Import(string path, bool viaMenu, params Action<Form>[] answers)
        {
            using (Dialogs dialogs = new Dialogs(new[] { Dialogs.File(path) }.Concat(answers).ToArray()))
            {
                // Only the menu path opens the splash screen; the direct reader call avoids it.
                bool done = viaMenu ? main.ImportExcel() : ExcelExporter.ReadFromExcel(main.Document, main.Award, new ProgressBar());
                // Messages are copied before the Dialogs scope is disposed so tests can check them
                // after Import returns.
                messages = dialogs.Messages;
                return done;
            }
        }

        /// <summary>
        /// Holds the messages of the last Import.
        /// </summary>
        private System.Collections.Generic.List<string> messages;

        /// <summary>A sheet in the export's layout, as a bidder fills it in.</summary>
        private static string Sheet(string[] header, params object[][] rows)
        {
            string path = TestFolder.File("angebot.xlsx");
            using (XLWorkbook wb = new XLWorkbook())
            {
                IXLWorksheet ws = wb.Worksheets.Add("LV");
                for (int c = 0; c < header.Length; c++)
                    ws.Cell(1, c + 1).Value = header[c];
                // Data starts on row 3 with row 2 left blank, as in the export. Strings go through
                // SetValue so values such as "01.0010" stay text, and a null leaves its cell
                // empty.
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        if (rows[r][c] is string)
                            ws.Cell(r + 3, c + 1).SetValue((string)rows[r][c]);
                        else if (rows[r][c] != null)
                            ws.Cell(r + 3, c + 1).Value = rows[r][c];
                wb.SaveAs(path);
            }
            return path;
        }

        /// <summary>
        /// The nine columns of the export without calculation, in order.
        /// </summary>
        private static readonly string[] Header = { "OZ", "Pos.-Art", "Bezeichnung", "Menge", "Einheit", "Lohn", "Stoffe", "EP", "GP" };

        [Fact]
        public void TheProgramStartsOnTheSampleAndStaysUp()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string sample = Path.GetFullPath(Path.Combine(folder, "../../../../../stubs/Beispiel.X83"));
            Assert.True(File.Exists(sample));
            // Runs the built program under Mono on the sample bill. The program counts as healthy
            // if it is still running after 8 seconds.
            ProcessStartInfo start = new ProcessStartInfo("mono", "ExcelExport.exe \"" + sample + "\"") { WorkingDirectory = folder, UseShellExecute = false };
            using (Process program = Process.Start(start))
            {
                bool ended = program.WaitForExit(8000);
                // A program still running is killed so it does not outlive the test, and an exit
                // within the wait fails the test.
                if (!ended)
                    program.Kill();
                Assert.False(ended);
            }
        }

        [Fact]
        public void OpeningShowsEveryPosition()
        {
            Assert.Equal("ExcelExport - Testbau", main.Text);
            // The positions grid is the only DataGridView in the left panel of the form's only
            // SplitContainer.
            DataGridView grid = main.Controls.OfType<SplitContainer>().Single().Panel1.Controls.OfType<DataGridView>().Single();
            // One grid row per document row, with the markup item last.
            Assert.Equal(10, grid.Rows.Count);
            Assert.Equal("02.01.0030", grid.Rows[9].Cells[0].FormattedValue);
            Assert.Equal("Bedarfsposition", grid.Rows[9].Cells[1].FormattedValue);
        }

        [Fact]
        public void ExportWritesEveryPositionTheSubtotalsTheGrandTotalAndTheDistribution()
        {
            using (XLWorkbook wb = new XLWorkbook(Export("lv.xlsx", false)))
            {
                IXLWorksheet lv = wb.Worksheet("LV");
                Assert.Equal(new[] { "OZ", "Pos.-Art", "Bezeichnung", "Menge", "Einheit", "Lohn", "Stoffe", "EP", "GP" }, Row(lv, 1, 9));
                Assert.Equal(new[] { "01", "01.0010", "01.0020", "", "02", "02.01", "02.01.0010", "02.01.0020", "02.01.0030" },
                    Enumerable.Range(3, 9).Select(r => lv.Cell(r, 1).GetString()).ToArray());
                // The remark has no OZ, so row 6 shows only its type.
                Assert.Equal("Hinweis", lv.Cell(6, 2).GetString());
                // Category 01 on row 3 sums its items on rows 4–5. 02 on row 7 sums its
                // subcategory on row 8, and 02.01 on row 8 sums rows 9–11.
                Assert.Equal("SUMME(I4:I5)", lv.Cell(3, 9).FormulaA1);
                Assert.Equal("SUMME(I8)", lv.Cell(7, 9).FormulaA1);
                Assert.Equal("SUMME(I9:I11)", lv.Cell(8, 9).FormulaA1);
                Assert.Equal("ROUND(E4;H4", lv.Cell(4, 9).FormulaA1);
                // EP is built from the component cells, Lohn plus Stoffe, and Lohn holds EP1 = 3.
                Assert.Equal("+F4+G4", lv.Cell(4, 8).FormulaA1);
                Assert.Equal(3, lv.Cell(4, 6).GetDouble());
                // An item without UPBkdn gets its component cells too.
                Assert.Equal("+F5+G5", lv.Cell(5, 8).FormulaA1);
                // The markup item's EP refers to the GP of its linked item 02.01.0010 on row 9.
                Assert.Equal("SUMME(I9)", lv.Cell(11, 8).FormulaA1);
                Assert.Equal("Angebotssumme", lv.Cell(14, 4).GetString());
                // The grand total on row 14 adds only the top-level subtotals on rows 3 and 7, so
                // nothing is counted twice.
                Assert.Equal("SUMME(I3;I7)", lv.Cell(14, 9).FormulaA1);

                IXLWorksheet split = wb.Worksheet("Verteilung");
                Assert.Equal(new[] { "OZ", "Anzahl", "Bemerkung" }, Row(split, 1, 3));
                Assert.Equal(new[] { "01", "02", "02.01" }, new[] { 3, 4, 5 }.Select(r => split.Cell(r, 1).GetString()).ToArray());
                // The distribution sheet lists the categories and refers to their subtotals on the
                // LV sheet, and its row 7 refers to the grand total.
                Assert.Equal("LV!I3", split.Cell(3, 3).FormulaA1);
                Assert.Equal("LV!I14", split.Cell(7, 3).FormulaA1);
            }
        }

        [Fact]
        public void AFilteredRowAndOzWithTrailingDotsKeepTheSubtotalsAndTheGrandTotalOnTheirRows()
        {
            // The filtered row is left out, so every later row moves up by one. The trailing dots
            // check that OZ values ending in "." still find their categories.
            Bills.Row(main.Document, "01.0020").excludeByFiltering = true;
            foreach (BoqDocument.BoqRow row in main.Document.Positions.Rows)
                if (!row.IsOZNull())
                    row.OZ = row.OZ + ".";
            using (XLWorkbook wb = new XLWorkbook(Export("gefiltert.xlsx", false)))
            {
                IXLWorksheet lv = wb.Worksheet("LV");
                // Category 01 is left with one item, so its range is I4:I4. Category 02 moves to
                // row 6 and the grand total to row 13.
                Assert.Equal("SUMME(I4:I4)", lv.Cell(3, 9).FormulaA1);
                Assert.Equal("SUMME(I7)", lv.Cell(6, 9).FormulaA1);
                Assert.Equal("SUMME(I8:I10)", lv.Cell(7, 9).FormulaA1);
                Assert.Equal("SUMME(I3;I6)", lv.Cell(13, 9).FormulaA1);
            }
        }

        [Fact]
        public void WithExcelLtSetTheExportWritesTheLongTextOfAnItem()
        {
            // Settings.Current is static, so the flag is reset in finally even when an assertion
            // fails.
            Settings.Current.EXCEL_LT = true;
            try
            {
                using (XLWorkbook wb = new XLWorkbook(Export("lt.xlsx", false)))
                {
                    IXLWorksheet lv = wb.Worksheet("LV");
                    // With the flag set, a tenth column "Langtext" is added.
                    Assert.Equal("Langtext", lv.Cell(1, 10).GetString());
                    Assert.StartsWith("Boden lösen und laden.", lv.Cell(4, 10).GetString());
                }
            }
            finally
            {
                Settings.Current.EXCEL_LT = false;
            }
        }

        [Fact]
        public void ExportWithCalculationWritesTheCalculationColumns()
        {
            using (XLWorkbook wb = new XLWorkbook(Export("kalk.xlsx", true)))
            {
                // With calculation on, columns 6–11 hold Lohn, Stoffe, Menge, Kalk. EP, EP and GP.
                Assert.Equal(new[] { "Lohn", "Stoffe", "Menge", "Kalk. EP", "EP", "GP" }, Row(wb.Worksheet("LV"), 1, 11).Skip(5).ToArray());
                Assert.Equal("SUMME(H4;I4)", wb.Worksheet("LV").Cell(4, 10).FormulaA1);
            }
        }

        [Fact]
        public void ACsvExportWithSemicolonChosenIsSplitBySemicolons()
        {
            // The extra answer picks "Semikolon" in the delimiter dialog that follows the save
            // dialog.
            string[] lines = File.ReadAllLines(Export("lv.csv", false, Dialogs.Choose("Semikolon")));
            Assert.Equal("OZ;Pos.-Art;Bezeichnung;Menge;Einheit;Lohn;Stoffe;EP;GP", lines[0]);
            Assert.StartsWith("01.0010;Position;", lines.Single(l => l.StartsWith("01.0010")));
        }

        [Fact]
        public void ImportBringsBackPricesTheOpenQuantityAndABidderText()
        {
            // 01.0010 has components 4.5 + 2.25 = 6.75 as its EP. 01.0020 gets the open quantity
            // 7. The row without OZ, labelled "BT 1", carries a bidder text for the item above it.
            string path = Sheet(Header,
                new object[] { "01.0010", "Position", null, 10, "m3", 4.5, 2.25, 6.75 },
                new object[] { "01.0020", "Position", null, 7, "m3", 0, 0, 12 },
                new object[] { "02.01.0010", "Zulage", null, 20, "m2", 0, 0, 55 },
                new object[] { null, "BT 1", "Kalksandstein KS 20 & Mörtel" });
            // "Yes" answers the question whether to overwrite the current prices.
            Assert.True(Import(path, true, Dialogs.Click("Yes")));
            BoqDocument doc = main.Document;
            Assert.Equal(6.75m, Bills.Row(doc, "01.0010").EP);
            Assert.Equal(4.5m, Bills.Row(doc, "01.0010").EP1);
            // The open quantity of 01.0020, which read 0, takes the sheet's 7.
            Assert.Equal(7m, Bills.Row(doc, "01.0020").Menge);
            // Only an open quantity is taken over.
            Assert.Equal(10m, Bills.Row(doc, "01.0010").Menge);
            GX_Item item = (GX_Item)Bills.Row(doc, "02.01.0010").GaebObject;
            // The bidder text lands in the item's complete text, with "&" and umlauts intact.
            Assert.Contains("Kalksandstein KS 20 & Mörtel", ExportTextHelper.GetObjectCompleteText(item, false));
        }

        [Fact]
        public void ImportOfASheetWithoutOzColumnOrWithAPriceThatIsNoNumberEndsInItsMessage()
        {
            // Three failures, each checked by the last message: a sheet without an "OZ" header, a
            // price that is no number, reported with its row and column, and a file that is not a
            // workbook.
            Assert.False(Import(Sheet(new[] { "Nr", "EP" }, new object[] { "01.0010", 5 }), false, Dialogs.Click("Yes")));
            Assert.Contains("keine Spalte \"OZ\"", messages.Last());
            Assert.False(Import(Sheet(Header, new object[] { "01.0010", "Position", null, 10, "m3", 0, 0, "zwölf" }), false, Dialogs.Click("Yes")));
            Assert.Contains("Zeile 3, Spalte 8", messages.Last());
            string broken = TestFolder.File("kaputt.xlsx");
            File.WriteAllText(broken, "kein Excel");
            Assert.False(Import(broken, false, Dialogs.Click("Yes")));
            Assert.Contains("Zeile 1", messages.Last());
            // After the failed imports the EP of 01.0010 is still 5, so nothing was written to the
            // document.
            Assert.Equal(5m, Bills.Row(main.Document, "01.0010").EP);
        }

        [Fact]
        public void DecliningTheOverwriteQuestionChangesNothing()
        {
            string path = Sheet(Header, new object[] { "01.0010", "Position", null, 10, "m3", 0, 0, 99 });
            // Answering "No" makes the reader return false and leaves the EP at 5.
            Assert.False(Import(path, false, Dialogs.Click("No")));
            Assert.Equal(5m, Bills.Row(main.Document, "01.0010").EP);
        }

        [Fact]
        public void AufmassPutsTheLvLabelIntoC4()
        {
            string path = TestFolder.File("aufmass.xlsx");
            using (new Dialogs(Dialogs.File(path)))
                Dialogs.RunSaving(main.ExportAufmass);
            using (XLWorkbook wb = new XLWorkbook(path))
                Assert.Equal("Testleistungen", wb.Worksheet(1).Cell("C4").GetString());
        }

        [Fact]
        public void DruckKonfigurierenStoresTheDialogFieldsInTheSettingsFile()
        {
            // Choosing the short-text option stores Dlg_WORD_KT as true and Dlg_WORD_LT_KT as
            // false in the settings file.
            using (new Dialogs(Dialogs.Choose("Mit Kurztext im Leistungsverzeichnis")))
                main.ConfigurePrint();
            string settings = File.ReadAllText(TestFolder.SettingsFile);
            Assert.Contains("<Dlg_WORD_KT>true</Dlg_WORD_KT>", settings);
            Assert.Contains("<Dlg_WORD_LT_KT>false</Dlg_WORD_LT_KT>", settings);
        }

        [Fact]
        public void PruefenReportsTheTotalAndTheOzWithoutPrice()
        {
            string report = main.CheckText();
            // The net figure agrees with SumTotalPrice, formatted in the invariant culture set in
            // the constructor.
            Assert.Contains("Gesamtbetrag netto: 1,130.00", report);
            Assert.Contains("Gesamtbetrag brutto: 1,332.80", report);
            // The unpriced item 01.0020 is named in the report.
            Assert.Contains("01.0020", report);
            Assert.DoesNotContain("\0", report);
        }
    }
}
