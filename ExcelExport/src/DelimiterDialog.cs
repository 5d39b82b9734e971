/*
 * Lets the user pick a field delimiter (comma, semicolon or tab). Clicking OK stores the choice as
 * a code and, when shown with ShowDialog, closes the form with DialogResult.OK. Callers then read
 * the code through GetDelimiter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ExcelExport
{
	public class DelimiterDialog : Form
	{
		/// <summary>
		/// Set only when OK is clicked; if the dialog is closed another way, this stays 0 (comma)
		/// or keeps its last value.
		/// </summary>
		private int delimiter;
		private IContainer components;
		private GroupBox groupBox1;
		private RadioButton rbTab;
		private RadioButton rbSemikolon;
		private RadioButton rbKomma;
		private SimpleButton btOK;
		public DelimiterDialog()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Returns the code saved at the last OK click, so read it after the dialog closes.
		/// </summary>
		public int GetDelimiter()
		{
			return delimiter;
		}
		/// <summary>
		/// Maps the checked button to 0 comma, 1 semicolon or 2 tab.
		/// </summary>
		private void SetCheck()
		{
			// The buttons share one group box, so only one is checked and only one branch assigns;
			// comma starts checked.
			if (rbKomma.Checked)
			{
				delimiter = 0;
			}
			if (rbSemikolon.Checked)
			{
				delimiter = 1;
			}
			if (rbTab.Checked)
			{
				delimiter = 2;
			}
		}
		private void btOK_Click(object sender, EventArgs e)
		{
			SetCheck();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			groupBox1 = new System.Windows.Forms.GroupBox();
			rbTab = new System.Windows.Forms.RadioButton();
			rbSemikolon = new System.Windows.Forms.RadioButton();
			rbKomma = new System.Windows.Forms.RadioButton();
			btOK = new DevExpress.XtraEditors.SimpleButton();
			groupBox1.SuspendLayout();
			base.SuspendLayout();
			groupBox1.Controls.Add(rbTab);
			groupBox1.Controls.Add(rbSemikolon);
			groupBox1.Controls.Add(rbKomma);
			groupBox1.Location = new System.Drawing.Point(34, 34);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(201, 105);
			groupBox1.TabIndex = 8;
			groupBox1.TabStop = false;
			groupBox1.Text = "Trennzeichen";
			rbTab.AutoSize = true;
			rbTab.Location = new System.Drawing.Point(40, 75);
			rbTab.Name = "rbTab";
			rbTab.Size = new System.Drawing.Size(70, 17);
			rbTab.TabIndex = 2;
			rbTab.TabStop = true;
			rbTab.Text = "Tabulator";
			rbTab.UseVisualStyleBackColor = true;
			rbSemikolon.AutoSize = true;
			rbSemikolon.Location = new System.Drawing.Point(40, 52);
			rbSemikolon.Name = "rbSemikolon";
			rbSemikolon.Size = new System.Drawing.Size(74, 17);
			rbSemikolon.TabIndex = 1;
			rbSemikolon.TabStop = true;
			rbSemikolon.Text = "Semikolon";
			rbSemikolon.UseVisualStyleBackColor = true;
			rbKomma.AutoSize = true;
			rbKomma.Checked = true;
			rbKomma.Location = new System.Drawing.Point(40, 29);
			rbKomma.Name = "rbKomma";
			rbKomma.Size = new System.Drawing.Size(60, 17);
			rbKomma.TabIndex = 0;
			rbKomma.TabStop = true;
			rbKomma.Text = "Komma";
			rbKomma.UseVisualStyleBackColor = true;
			btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btOK.Location = new System.Drawing.Point(74, 161);
			btOK.Name = "btOK";
			btOK.Size = new System.Drawing.Size(114, 23);
			btOK.TabIndex = 7;
			btOK.Text = "OK";
			btOK.Click += new System.EventHandler(btOK_Click);
			base.ClientSize = new System.Drawing.Size(274, 209);
			base.Controls.Add(groupBox1);
			base.Controls.Add(btOK);
			base.Name = "DelimiterDialog";
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
