/*
 * Gives the caller a modal editor for one text: the caller fills the caption and the text, shows
 * the form, then reads the text back. gBeschreibung returns whatever the box holds, whichever
 * button closed the form, so the caller has to check the DialogResult.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ExcelExport
{
	/// <summary>
	/// Edits the body of one text complement (Bietertext): setzeName shows the complement's
	/// caption, setzeBeschreibung fills the text box and gBeschreibung returns what it holds.
	/// OK closes with DialogResult.OK, Abbrechen with DialogResult.Cancel.
	/// </summary>
	public class ComplementEditForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private LabelControl labelControl1;
		private LabelControl lName;
		private System.Windows.Forms.TextBox tbBeschreibung;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.SimpleButton simpleButton2;

		public ComplementEditForm() {
			InitializeComponent();
		}

		public void setzeName(string name)
		{
			this.lName.Text = name;
		}

		public void setzeBeschreibung(string beschreibung)
		{
			this.tbBeschreibung.Text = beschreibung;
		}

		public string gBeschreibung()
		{
			return this.tbBeschreibung.Text;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The text box accepts Return, so Enter inside it starts a new line instead of pressing
		/// OK; Esc still cancels through CancelButton.
		/// </summary>
		private void InitializeComponent() {
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.lName = new DevExpress.XtraEditors.LabelControl();
			this.tbBeschreibung = new System.Windows.Forms.TextBox();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
			this.labelControl1.Location = new System.Drawing.Point(12, 12);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(110, 16);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Textergänzung:";
			// 
			// lName
			// 
			this.lName.AutoSize = false;
			this.lName.Location = new System.Drawing.Point(12, 36);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(436, 32);
			this.lName.TabIndex = 1;
			// 
			// tbBeschreibung
			// 
			this.tbBeschreibung.AcceptsReturn = true;
			this.tbBeschreibung.Location = new System.Drawing.Point(12, 74);
			this.tbBeschreibung.Multiline = true;
			this.tbBeschreibung.Name = "tbBeschreibung";
			this.tbBeschreibung.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbBeschreibung.Size = new System.Drawing.Size(436, 150);
			this.tbBeschreibung.TabIndex = 2;
			// 
			// simpleButton1
			// 
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton1.Location = new System.Drawing.Point(292, 238);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 23);
			this.simpleButton1.TabIndex = 3;
			this.simpleButton1.Text = "OK";
			// 
			// simpleButton2
			// 
			this.simpleButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton2.Location = new System.Drawing.Point(373, 238);
			this.simpleButton2.Name = "simpleButton2";
			this.simpleButton2.Size = new System.Drawing.Size(75, 23);
			this.simpleButton2.TabIndex = 4;
			this.simpleButton2.Text = "Abbrechen";
			// 
			// ComplementEditForm
			// 
			this.AcceptButton = this.simpleButton1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButton2;
			this.ClientSize = new System.Drawing.Size(460, 274);
			this.Controls.Add(this.simpleButton2);
			this.Controls.Add(this.simpleButton1);
			this.Controls.Add(this.tbBeschreibung);
			this.Controls.Add(this.lName);
			this.Controls.Add(this.labelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ComplementEditForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Bietertext bearbeiten";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
