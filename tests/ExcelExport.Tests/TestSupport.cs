using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GaebToolBoxV320;

namespace ExcelExport.Tests
{
    internal static class Bills
    {
        public static GX_GAEB Load(string path)
        {
            GX_GAEB gaeb = new GX_GAEB();
            gaeb.gLoad(path);
            return gaeb;
        }

        /// <summary>The test bill under Data.</summary>
        public static GX_GAEB Load()
        {
            return Load(TestFolder.Data("Test.X83"));
        }

        /// <summary>A bill made of the given content of the GAEB root.</summary>
        public static GX_GAEB Make(string content)
        {
            string path = TestFolder.File("bill.X83");
            System.IO.File.WriteAllText(path, "<GAEB xmlns=\"http://www.gaeb.de/GAEB_DA_XML/DA83/3.2\">" + content + "</GAEB>");
            return Load(path);
        }

        public static BoqDocument Read(GX_GAEB gaeb)
        {
            BoqDocument document = new BoqDocument();
            document.ReadGaeb(gaeb);
            return document;
        }

        public static BoqDocument.BoqRow Row(BoqDocument document, string oz)
        {
            return ExportTextHelper.FindRowByValue(document, "OZ", oz);
        }
    }

    /// <summary>
    /// Settings go to a temporary XDG_CONFIG_HOME; every test that touches them calls Use() first.
    /// </summary>
    internal static class TestFolder
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "ExcelExportTests-" + Guid.NewGuid().ToString("N"));

        static TestFolder()
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
        }

        public static void Use()
        {
        }

        public static string SettingsFile
        {
            get { return Path.Combine(Root, "config", "GAEB-Online 2016", "GAEB-Online_2016_Settings.config"); }
        }

        public static string File(string name)
        {
            return Path.Combine(Root, Guid.NewGuid().ToString("N").Substring(0, 6) + name);
        }

        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }
    }

    /// <summary>
    /// Answers the dialogs of one call in the test process: a WinForms timer looks for the next
    /// visible form (not MainForm, not the splash screen) and hands it to the next answer. The
    /// texts of the message boxes are kept in Messages.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer();
        private readonly Queue<Action<Form>> answers;
        private readonly HashSet<Form> answered = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Interval = 100;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible || form is MainForm || form is SplashScreen || answered.Contains(form))
                    continue;
                answered.Add(form);
                var text = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                if (text != null)
                    Messages.Add((string)text.GetValue(form));
                // A dialog nobody expected is closed, so that no test hangs on it.
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : Click("OK", "Cancel", "Abbrechen");
                answer(form);
                return;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        /// <summary>Clicks the first button whose text is one of the given ones.</summary>
        public static Action<Form> Click(params string[] texts)
        {
            return form => All(form).OfType<Button>().First(b => texts.Contains(b.Text.Replace("&", ""))).PerformClick();
        }

        /// <summary>Checks the radio button with this text, then clicks OK.</summary>
        public static Action<Form> Choose(string radioText)
        {
            return form =>
            {
                All(form).OfType<RadioButton>().First(r => r.Text == radioText).Checked = true;
                Click("OK")(form);
            };
        }

        /// <summary>
        /// Mono's file dialog: the path goes into its editable combo box, which gives up its caret
        /// before the dialog closes; Mono frees a caret without its X lock, and the import's splash
        /// screen may be painting on its own thread.
        /// </summary>
        public static Action<Form> File(string path)
        {
            return form =>
            {
                All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Control)form.AcceptButton).Focus();
                form.AcceptButton.PerformClick();
            };
        }

        /// <summary>
        /// Runs a job that opens the saved file at its end; Mono refuses to open a non-executable
        /// file, which is this host's limit and not the job's.
        /// </summary>
        public static void RunSaving(Action job)
        {
            try
            {
                job();
            }
            catch (Win32Exception)
            {
            }
        }
    }
}
