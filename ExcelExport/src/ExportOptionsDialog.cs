/*
 * Dialog for export options (form version, Word text mode, cover page, table of contents,
 * quantity-line position) that moves values between its controls and the shared
 * LicenceSettings.Current object. LoadSettings reads one set of properties, while SaveSettings
 * writes the separate Dlg_-prefixed ones, so a saved choice is not what the next LoadSettings
 * reads. Both methods touch controls, so they need InitializeComponent, which both constructors
 * run first.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ExcelExport
{
	public class ExportOptionsDialog : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.RadioGroup rgOptions;
		private DevExpress.XtraEditors.CheckEdit checkEditContent;
		private DevExpress.XtraEditors.CheckEdit checkEditBookMark;
		private DevExpress.XtraEditors.CheckEdit checkEdDeck;
		private DevExpress.XtraEditors.RadioGroup rgBlankett;
		private DevExpress.XtraEditors.RadioGroup rgZeile;
		private LabelControl labelControl1;
		private LabelControl labelControl2;
		private LabelControl labelControl3;
		private LabelControl lMenge;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		
		public ExportOptionsDialog() {
			InitializeComponent();
		}

		/// <summary>
		/// Hiding only affects visibility; SaveSettings still writes Dlg_Mengenzeile_unten from
		/// rgZeile's index.
		/// </summary>
		public ExportOptionsDialog(bool hideQuantityLine) {
			InitializeComponent();
			this.lMenge.Visible = !hideQuantityLine;
			this.rgZeile.Visible = !hideQuantityLine;
		}

		public void LoadSettings()
		{
			// The form version is always preset to the second item, Angebotsabgabe.
			rgBlankett.SelectedIndex = 1;
			if (LicenceSettings.LicenceSettings.Current.Mengenzeile_unten == false) rgZeile.SelectedIndex = 0;
			if (LicenceSettings.LicenceSettings.Current.Mengenzeile_unten == true) rgZeile.SelectedIndex = 1;

			checkEdDeck.Checked = LicenceSettings.LicenceSettings.Current.WORD_Deck;
			checkEditBookMark.Checked = LicenceSettings.LicenceSettings.Current.OnlyBookMark;
			checkEditContent.Checked = LicenceSettings.LicenceSettings.Current.Inhaltsverzeichnis;

			// These checks are not exclusive, so the last true flag wins: WORD_LT and WORD_LT_KT
			// both true gives index 2, and with none true rgOptions keeps its current index.
			if (LicenceSettings.LicenceSettings.Current.WORD_LT) rgOptions.SelectedIndex = 0;
			if (LicenceSettings.LicenceSettings.Current.WORD_KT) rgOptions.SelectedIndex = 1;
			if (LicenceSettings.LicenceSettings.Current.WORD_LT_KT) rgOptions.SelectedIndex = 2;
		}

		public void SaveSettings()
		{
			// Any index other than 0, including -1 for no selection, clears Dlg_Blankett.
			if (rgBlankett.SelectedIndex == 0)
				LicenceSettings.LicenceSettings.Current.Dlg_Blankett = true;
			else
				LicenceSettings.LicenceSettings.Current.Dlg_Blankett = false;

			if (rgZeile.SelectedIndex == 1)
				LicenceSettings.LicenceSettings.Current.Dlg_Mengenzeile_unten = true;
			else
				LicenceSettings.LicenceSettings.Current.Dlg_Mengenzeile_unten = false;

			LicenceSettings.LicenceSettings.Current.Dlg_WORD_Deck = checkEdDeck.Checked;
			LicenceSettings.LicenceSettings.Current.Dlg_OnlyBookMark = checkEditBookMark.Checked;
			LicenceSettings.LicenceSettings.Current.Dlg_Inhaltsverzeichnis = checkEditContent.Checked;

			// The three blocks set at most one Dlg_WORD flag: index 1 sets only Dlg_WORD_KT, and
			// index -1 leaves all three false.
			if (rgOptions.SelectedIndex == 0)
				LicenceSettings.LicenceSettings.Current.Dlg_WORD_LT = true;
			else
				LicenceSettings.LicenceSettings.Current.Dlg_WORD_LT = false;

			if (rgOptions.SelectedIndex == 1)
				LicenceSettings.LicenceSettings.Current.Dlg_WORD_KT = true;
			else
				LicenceSettings.LicenceSettings.Current.Dlg_WORD_KT = false;

			if (rgOptions.SelectedIndex == 2)
				LicenceSettings.LicenceSettings.Current.Dlg_WORD_LT_KT = true;
			else
				LicenceSettings.LicenceSettings.Current.Dlg_WORD_LT_KT = false;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Both buttons carry a DialogResult, so either one closes a modal dialog with that result
		/// without a click handler.
		/// </summary>
		private void InitializeComponent() {
			this.rgOptions = new DevExpress.XtraEditors.RadioGroup();
			this.checkEditContent = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditBookMark = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdDeck = new DevExpress.XtraEditors.CheckEdit();
			this.rgBlankett = new DevExpress.XtraEditors.RadioGroup();
			this.rgZeile = new DevExpress.XtraEditors.RadioGroup();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.lMenge = new DevExpress.XtraEditors.LabelControl();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.rgOptions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditContent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditBookMark.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdDeck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgBlankett.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rgZeile.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// rgOptions
			// 
			this.rgOptions.Location = new System.Drawing.Point(38, 148);
			this.rgOptions.Name = "rgOptions";
			this.rgOptions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgOptions.Properties.Appearance.Options.UseBackColor = true;
			this.rgOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Mit Leistungsbeschreibungstext"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Mit Kurztext im Leistungsverzeichnis"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Mit Leistungsbeschreibungs- und Kurztext im Leistungsverzeichnis")});
			this.rgOptions.Size = new System.Drawing.Size(231, 96);
			this.rgOptions.TabIndex = 35;
			// 
			// checkEditContent
			// 
			this.checkEditContent.Location = new System.Drawing.Point(350, 66);
			this.checkEditContent.Name = "checkEditContent";
			this.checkEditContent.Properties.Caption = "Inhaltsverzeichnis";
			this.checkEditContent.Size = new System.Drawing.Size(249, 19);
			this.checkEditContent.TabIndex = 47;
			// 
			// checkEditBookMark
			// 
			this.checkEditBookMark.Location = new System.Drawing.Point(350, 88);
			this.checkEditBookMark.Name = "checkEditBookMark";
			this.checkEditBookMark.Properties.Caption = "Nur Überschriften im Inhaltsverzeichnis";
			this.checkEditBookMark.Size = new System.Drawing.Size(249, 19);
			this.checkEditBookMark.TabIndex = 46;
			// 
			// checkEdDeck
			// 
			this.checkEdDeck.Location = new System.Drawing.Point(350, 41);
			this.checkEdDeck.Name = "checkEdDeck";
			this.checkEdDeck.Properties.Caption = "Deckblatt erstellen";
			this.checkEdDeck.Size = new System.Drawing.Size(157, 19);
			this.checkEdDeck.TabIndex = 45;
			// 
			// rgBlankett
			// 
			this.rgBlankett.Location = new System.Drawing.Point(38, 29);
			this.rgBlankett.Name = "rgBlankett";
			this.rgBlankett.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgBlankett.Properties.Appearance.Options.UseBackColor = true;
			this.rgBlankett.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgBlankett.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Leistungsverzeichnis"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Angebotsabgabe")});
			this.rgBlankett.Size = new System.Drawing.Size(231, 74);
			this.rgBlankett.TabIndex = 48;
			// 
			// rgZeile
			// 
			this.rgZeile.Location = new System.Drawing.Point(350, 159);
			this.rgZeile.Name = "rgZeile";
			this.rgZeile.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.rgZeile.Properties.Appearance.Options.UseBackColor = true;
			this.rgZeile.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.rgZeile.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Oben"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Unten")});
			this.rgZeile.Size = new System.Drawing.Size(231, 74);
			this.rgZeile.TabIndex = 49;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Location = new System.Drawing.Point(38, 10);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(132, 16);
			this.labelControl1.TabIndex = 50;
			this.labelControl1.Text = "Blankettversion wählen:";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
			this.labelControl2.Location = new System.Drawing.Point(38, 124);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(44, 16);
			this.labelControl2.TabIndex = 51;
			this.labelControl2.Text = "Word:";
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
			this.labelControl3.Location = new System.Drawing.Point(350, 11);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(109, 16);
			this.labelControl3.TabIndex = 52;
			this.labelControl3.Text = "Allgemein";
			// 
			// lMenge
			// 
			this.lMenge.Appearance.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
			this.lMenge.Location = new System.Drawing.Point(350, 130);
			this.lMenge.Name = "lMenge";
			this.lMenge.Size = new System.Drawing.Size(150, 16);
			this.lMenge.TabIndex = 53;
			this.lMenge.Text = "Mengeneinheit anzeigen";
			// 
			// simpleButton2
			// 
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton2.Location = new System.Drawing.Point(350, 267);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(75, 23);
			this.simpleButton2.TabIndex = 55;
			this.simpleButton2.Text = "Abbrechen";
			// 
			// simpleButton1
			// 
			this.simpleButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.Document;
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton1.Location = new System.Drawing.Point(194, 267);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 23);
			this.simpleButton1.TabIndex = 54;
			this.simpleButton1.Text = "OK";
			// 
			// ExportOptionsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(634, 312);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.lMenge);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.rgZeile);
			this.Controls.Add(this.rgBlankett);
			this.Controls.Add(this.checkEditContent);
			this.Controls.Add(this.checkEditBookMark);
			this.Controls.Add(this.checkEdDeck);
			this.Controls.Add(this.rgOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ExportOptionsDialog";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Druck konfigurieren";
			((System.ComponentModel.ISupportInitialize)(this.rgOptions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditContent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditBookMark.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdDeck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgBlankett.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rgZeile.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
