/*
 * Loads one GAEB file into Gaeb, Document, Award and ProjectInfo, binds the positions to the grid
 * and enables the menus that need them; later actions read those fields. Each menu handler runs
 * its work through RunAction, so an exception ends only that action and shows in a message box.
 * Selecting a row shows its item or remark texts in the two rich-text boxes. The Excel import
 * shows a splash window on a second thread while the import itself runs on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using GaebToolBoxV320;

namespace ExcelExport
{
	/// <summary>
	/// Main window: opens a GAEB bill, lists its positions with long and short text, and offers the
	/// Excel export, Aufmaß, import, print options, bidder texts and the check. Each menu item calls
	/// one internal method; a failure is shown in a message box.
	/// </summary>
	public class MainForm : DevExpress.XtraEditors.XtraForm
	{
		private IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem miDatei;
		private ToolStripMenuItem miOeffnen;
		private ToolStripMenuItem miExcel;
		private ToolStripMenuItem miExport;
		private ToolStripMenuItem miExportKalk;
		private ToolStripMenuItem miAufmass;
		private ToolStripMenuItem miImport;
		private ToolStripMenuItem miExtras;
		private ToolStripMenuItem miDruck;
		private ToolStripMenuItem miBietertexte;
		private ToolStripMenuItem miPruefen;
		private SplitContainer splitContainer1;
		private DataGridView gridPositions;
		private RichEditControl rtfLangtext;
		private RichEditControl rtfKurztext;
		private ProgressBar progressBar1;
		private bool debug;

		/// <summary>
		/// OpenFile assigns these together, and only after the whole file has loaded, so all four
		/// describe the same file. They are null before the first successful load.
		/// </summary>
		internal GX_GAEB Gaeb;
		internal BoqDocument Document;
		internal AwardSummary Award;
		internal ProjectInfoCopy ProjectInfo;

		public MainForm(string[] args, bool debug)
		{
			InitializeComponent();
			this.debug = debug;
			LicenceSettings.LicenceSettings.Load();
			// Only the first argument that names an existing file is opened, and later ones are
			// ignored. A failure is reported in a message box from the constructor itself.
			if (args != null)
				foreach (string arg in args)
					if (File.Exists(arg))
					{
						RunAction(delegate { OpenFile(arg); });
						break;
					}
		}

		internal void OpenFile(string path)
		{
			// Everything is built in locals first. If gLoad, ReadGaeb or ReadAward throws, the
			// fields and the grid still hold the previously opened file.
			GX_GAEB gaeb = new GX_GAEB();
			gaeb.gLoad(path);
			BoqDocument document = new BoqDocument();
			document.ReadGaeb(gaeb);
			AwardSummary award = new AwardSummary();
			award.ReadAward(gaeb.Award());
			ProjectInfoCopy projectInfo = new ProjectInfoCopy();
			if (gaeb.PrjInfo() != null)
				projectInfo.CopyProjectInfo(gaeb.PrjInfo());

			Gaeb = gaeb;
			Document = document;
			Award = award;
			ProjectInfo = projectInfo;
			Text = "ExcelExport - " + projectInfo.ProjectName;
			gridPositions.DataSource = document.Positions;
			// These three menus start disabled, so their handlers cannot run before Document and
			// Award are set. Druck konfigurieren needs no file and is always available.
			miExcel.Enabled = true;
			miBietertexte.Enabled = true;
			miPruefen.Enabled = true;
			ShowTexts();
		}

		internal void ExportExcel(bool kalk)
		{
			// Unregistered use exports in the exporter's placeholder mode.
			progressBar1.Value = 0;
			// The fourth argument is true when HardwareInfo reports no registration. The bar is
			// reset first because it is passed along.
			ExcelExporter.DisplayInExcel(Document, Award, kalk, !HardwareInfo.IsRegistered(), Award.UpCompCount, progressBar1);
		}

		internal void ExportAufmass()
		{
			ExcelExporter.AufmassInExcel(Document, Award, false, !HardwareInfo.IsRegistered(), Award.UpCompCount, progressBar1);
		}

		internal bool ImportExcel()
		{
			// The splash runs on its own background thread so it keeps painting while
			// ReadFromExcel blocks the UI thread. Because it is a background thread, it cannot
			// keep the process alive.
			Thread splash = new Thread(ExcelExporter.ExcelInputSplashScreenX);
			splash.IsBackground = true;
			splash.Start();
			WaitForSplash(splash);
			progressBar1.Value = 0;
			try
			{
				return ExcelExporter.ReadFromExcel(Document, Award, progressBar1);
			}
			finally
			{
				// Runs whether or not the import throws. The splash is closed first, then the grid
				// and texts redraw, so values the import has already written show up.
				CloseSplash(splash);
				gridPositions.Refresh();
				ShowTexts();
			}
		}

		internal void ConfigurePrint()
		{
			using (ExportOptionsDialog dialog = new ExportOptionsDialog())
			{
				dialog.LoadSettings();
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					dialog.SaveSettings();
					LicenceSettings.LicenceSettings.Save();
				}
			}
		}

		/// <summary>
		/// Offers each text complement of the selected item or remark for editing.
		/// </summary>
		internal void EditBidderTexts()
		{
			object gaebObject = SelectedObject();
			GX_Item item = gaebObject as GX_Item;
			GX_Remark remark = gaebObject as GX_Remark;
			// Only items and remarks have a description here. Any other object, or no selection,
			// gives null and the method returns.
			GX_Description description = item != null ? item.Description() : remark != null ? remark.Description() : null;
			if (description == null || description.CompleteText() == null || description.CompleteText().DetailTxt() == null)
				return;
			// Computed once, before any complement is edited, and passed unchanged to every
			// showTextergaenzung call in the loop.
			string completeText = ExportTextHelper.GetObjectCompleteText(gaebObject, false);
			foreach (G_Object node in description.CompleteText().DetailTxt().Nodes)
			{
				GX_TextComplement complement = node as GX_TextComplement;
				if (complement == null)
					continue;
				if (item != null)
					ComplementTextHelper.showTextergaenzung(item, completeText, complement.att_MarkLbl);
				else
					ComplementTextHelper.showTextergaenzung(remark, completeText, complement.att_MarkLbl);
			}
			ShowTexts();
		}

		/// <summary>
		/// Totals, counts and the lists of OZ without price or quantity. NUL characters are left
		/// out, as a message box ends its text at the first one.
		/// </summary>
		internal string CheckText()
		{
			// CheckText writes into Award: every run overwrites Total with the current sum of the
			// document's prices, then calls RecalcTotals.
			Award.Total = ExportTextHelper.SumTotalPrice(Document);
			Award.RecalcTotals();
			CounterSet statistics = ExportTextHelper.ComputeStatistics(Document);
			List<string> ozList = ExportTextHelper.CollectOzList(Document);
			return "Positionen: " + statistics.Positions
				+ "\nGesamtbetrag netto: " + Award.Total.ToString("N2")
				+ "\nNach Nachlass: " + Award.TotalAfterDiscount.ToString("N2")
				+ "\nMwSt.: " + Award.VatAmount.ToString("N2")
				+ "\nGesamtbetrag brutto: " + Award.TotalGross.ToString("N2")
				+ "\n\n" + string.Join("\n", ozList.ToArray()).Replace("\0", string.Empty);
		}

		private object SelectedObject()
		{
			// No current row, as in an empty grid, gives null. The cast assumes every bound row is
			// a BoqDocument.BoqRow and throws InvalidCastException otherwise.
			DataRowView view = gridPositions.CurrentRow == null ? null : gridPositions.CurrentRow.DataBoundItem as DataRowView;
			return view == null ? null : ((BoqDocument.BoqRow)view.Row).GaebObject;
		}

		private void ShowTexts()
		{
			object gaebObject = SelectedObject();
			if (gaebObject is GX_Item)
				ComplementTextHelper.showLangtext((GX_Item)gaebObject, rtfLangtext, rtfKurztext);
			else if (gaebObject is GX_Remark)
				ComplementTextHelper.showLangtext((GX_Remark)gaebObject, rtfLangtext, rtfKurztext);
			else
			{
				rtfLangtext.Text = Strings.Null;
				rtfKurztext.Text = Strings.Null;
			}
		}

		/// <summary>
		/// Waits until the splash screen has painted itself, so that the file dialog is not drawn at
		/// the same time: Mono's X11 driver and libgdiplus are not safe for two threads drawing at once.
		/// </summary>
		private static void WaitForSplash(Thread splash)
		{
			// At most 100 rounds of up to 20 ms each, about two seconds. The loop stops early once
			// the splash thread has ended.
			for (int wait = 0; wait < 100 && splash.IsAlive; wait++)
			{
				SplashScreen form = null;
				try
				{
					// OpenForms is read while the splash thread may be adding its form. An
					// InvalidOperationException from the changing collection just means trying
					// again in the next round.
					form = Application.OpenForms.OfType<SplashScreen>().FirstOrDefault(s => s.IsHandleCreated && s.Visible);
				}
				catch (InvalidOperationException)
				{
				}
				if (form != null)
				{
					// Invoke runs the refresh on the splash thread and waits for it, so the window
					// has been drawn by the time this returns.
					form.Invoke(new MethodInvoker(() => { form.Refresh(); Application.DoEvents(); }));
					return;
				}
				splash.Join(20);
			}
		}

		/// <summary>
		/// Waits for the splash thread, closing its window as soon as it is there.
		/// </summary>
		private static void CloseSplash(Thread splash)
		{
			while (splash.IsAlive)
			{
				try
				{
					foreach (Form form in Application.OpenForms)
						if (form is SplashScreen && form.IsHandleCreated)
							form.BeginInvoke(new MethodInvoker(form.Close));
				}
				catch (InvalidOperationException)
				{
				}
				splash.Join(100);
			}
		}

		private void RunAction(MethodInvoker action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				MessageBox.Show(debug ? ex.ToString() : ex.Message, "ExcelExport", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void miOeffnen_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				ofd.Filter = "GAEB DA XML (*.x8*)|*.x8*;*.X8*|Alle Dateien (*.*)|*.*";
				if (ofd.ShowDialog(this) == DialogResult.OK)
					RunAction(delegate { OpenFile(ofd.FileName); });
			}
		}

		private void miExport_Click(object sender, EventArgs e)
		{
			RunAction(delegate { ExportExcel(false); });
		}

		private void miExportKalk_Click(object sender, EventArgs e)
		{
			RunAction(delegate { ExportExcel(true); });
		}

		private void miAufmass_Click(object sender, EventArgs e)
		{
			RunAction(ExportAufmass);
		}

		private void miImport_Click(object sender, EventArgs e)
		{
			RunAction(delegate { ImportExcel(); });
		}

		private void miDruck_Click(object sender, EventArgs e)
		{
			RunAction(ConfigurePrint);
		}

		private void miBietertexte_Click(object sender, EventArgs e)
		{
			RunAction(EditBidderTexts);
		}

		private void miPruefen_Click(object sender, EventArgs e)
		{
			RunAction(delegate { MessageBox.Show(CheckText(), "Prüfen"); });
		}

		private void gridPositions_SelectionChanged(object sender, EventArgs e)
		{
			ShowTexts();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AutoGenerateColumns is off, so only these columns appear, and DataPropertyName must name
		/// a column of the bound rows. A null format shows the value unformatted; N2 gives two
		/// decimals.
		/// </summary>
		private DataGridViewTextBoxColumn NewColumn(string property, string header, int width, string format)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.DataPropertyName = property;
			column.HeaderText = header;
			column.Width = width;
			column.DefaultCellStyle.Format = format;
			return column;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.miDatei = new System.Windows.Forms.ToolStripMenuItem();
			this.miOeffnen = new System.Windows.Forms.ToolStripMenuItem();
			this.miExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.miExport = new System.Windows.Forms.ToolStripMenuItem();
			this.miExportKalk = new System.Windows.Forms.ToolStripMenuItem();
			this.miAufmass = new System.Windows.Forms.ToolStripMenuItem();
			this.miImport = new System.Windows.Forms.ToolStripMenuItem();
			this.miExtras = new System.Windows.Forms.ToolStripMenuItem();
			this.miDruck = new System.Windows.Forms.ToolStripMenuItem();
			this.miBietertexte = new System.Windows.Forms.ToolStripMenuItem();
			this.miPruefen = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.gridPositions = new System.Windows.Forms.DataGridView();
			this.rtfLangtext = new DevExpress.XtraRichEdit.RichEditControl();
			this.rtfKurztext = new DevExpress.XtraRichEdit.RichEditControl();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.menuStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPositions)).BeginInit();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miDatei, this.miExcel, this.miExtras });
			this.menuStrip1.Name = "menuStrip1";
			this.miDatei.DropDownItems.Add(this.miOeffnen);
			this.miDatei.Text = "Datei";
			this.miOeffnen.Text = "Öffnen...";
			this.miOeffnen.Click += new System.EventHandler(this.miOeffnen_Click);
			this.miExcel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miExport, this.miExportKalk, this.miAufmass, this.miImport });
			this.miExcel.Enabled = false;
			this.miExcel.Text = "Excel";
			this.miExport.Text = "Exportieren...";
			this.miExport.Click += new System.EventHandler(this.miExport_Click);
			this.miExportKalk.Text = "Exportieren mit Kalkulation...";
			this.miExportKalk.Click += new System.EventHandler(this.miExportKalk_Click);
			this.miAufmass.Text = "Aufmaß...";
			this.miAufmass.Click += new System.EventHandler(this.miAufmass_Click);
			this.miImport.Text = "Importieren...";
			this.miImport.Click += new System.EventHandler(this.miImport_Click);
			this.miExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.miDruck, this.miBietertexte, this.miPruefen });
			this.miExtras.Text = "Extras";
			this.miDruck.Text = "Druck konfigurieren...";
			this.miDruck.Click += new System.EventHandler(this.miDruck_Click);
			this.miBietertexte.Enabled = false;
			this.miBietertexte.Text = "Bietertexte...";
			this.miBietertexte.Click += new System.EventHandler(this.miBietertexte_Click);
			this.miPruefen.Enabled = false;
			this.miPruefen.Text = "Prüfen";
			this.miPruefen.Click += new System.EventHandler(this.miPruefen_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.gridPositions);
			this.splitContainer1.Panel2.Controls.Add(this.rtfLangtext);
			this.splitContainer1.Panel2.Controls.Add(this.rtfKurztext);
			this.splitContainer1.Size = new System.Drawing.Size(984, 517);
			this.splitContainer1.SplitterDistance = 620;
			// 
			// gridPositions
			// 
			this.gridPositions.AllowUserToAddRows = false;
			this.gridPositions.AllowUserToDeleteRows = false;
			this.gridPositions.AutoGenerateColumns = false;
			this.gridPositions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			NewColumn("OZ", Strings.LBLOZ, 80, null),
			NewColumn("PosArt", Strings.LBLPosArt, 90, null),
			NewColumn("Name", Strings.LBLBezeichnung, 200, null),
			NewColumn("Menge", Strings.LBLMenge, 70, "N2"),
			NewColumn("Einheit", Strings.LBLEinheit, 50, null),
			NewColumn("EP", "EP", 70, "N2"),
			NewColumn("GP", Strings.LBLEP, 80, "N2")});
			this.gridPositions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPositions.MultiSelect = false;
			this.gridPositions.Name = "gridPositions";
			this.gridPositions.ReadOnly = true;
			this.gridPositions.RowHeadersVisible = false;
			this.gridPositions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridPositions.SelectionChanged += new System.EventHandler(this.gridPositions_SelectionChanged);
			// 
			// rtfLangtext
			// 
			this.rtfLangtext.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtfLangtext.Name = "rtfLangtext";
			this.rtfLangtext.ReadOnly = true;
			// 
			// rtfKurztext
			// 
			this.rtfKurztext.Dock = System.Windows.Forms.DockStyle.Top;
			this.rtfKurztext.Name = "rtfKurztext";
			this.rtfKurztext.ReadOnly = true;
			this.rtfKurztext.Size = new System.Drawing.Size(360, 80);
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(984, 20);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(984, 561);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ExcelExport";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPositions)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
