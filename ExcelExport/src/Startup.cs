/*
 * Starts the Windows Forms application: sets the thread culture, checks the arguments for a debug
 * switch and runs MainForm with both, showing exceptions that escape it in an error box.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace ExcelExport
{
    internal static class Startup
    {
        [STAThread]
        static void Main(string[] args)
        {
            // Must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);            

            bool foundDebug = false;

            // Set before the argument loop, because ToLower() uses the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(StringTable.GetCultureName());

            try
            {
                // A match at any position sets the flag; null or empty arguments leave it false.
                if (args != null &&
                    args.Length > 0)
                    foreach (string parameter in args)
                        if (parameter.ToLower() == StringTable.GetDebugSwitch())
                            foundDebug = true;

                Application.Run(new MainForm(args, foundDebug));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, StringTable.GetErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
