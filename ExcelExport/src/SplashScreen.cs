/*
 * Shows a borderless 320 by 110 window that stays on top, has no taskbar button and offers no
 * close button, so code has to close it. The constructor replaces the designer's default title and
 * text with the caller's values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelExport
{
	/// <summary>
	/// Small borderless window in the middle of the screen that shows a title and a line of text
	/// while a long job runs. ExcelExporter.ExcelInputSplashScreenX runs it on its own thread;
	/// whoever started that thread closes it.
	/// </summary>
	public class SplashScreen : Form
	{
		private IContainer components;
		private Panel panel1;
		private Label lTitel;
		private Label lText;
		public SplashScreen(string title, string text)
		{
			InitializeComponent();
			lTitel.Text = title;
			lText.Text = text;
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
			panel1 = new System.Windows.Forms.Panel();
			lTitel = new System.Windows.Forms.Label();
			lText = new System.Windows.Forms.Label();
			panel1.SuspendLayout();
			base.SuspendLayout();
			panel1.BackColor = System.Drawing.Color.White;
			panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel1.Controls.Add(lText);
			panel1.Controls.Add(lTitel);
			panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			panel1.Location = new System.Drawing.Point(0, 0);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(320, 110);
			panel1.TabIndex = 0;
			lTitel.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold);
			lTitel.Location = new System.Drawing.Point(15, 18);
			lTitel.Name = "lTitel";
			lTitel.Size = new System.Drawing.Size(288, 30);
			lTitel.TabIndex = 0;
			lTitel.Text = "Titel";
			lTitel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			lText.Font = new System.Drawing.Font("Verdana", 10F);
			lText.Location = new System.Drawing.Point(15, 58);
			lText.Name = "lText";
			lText.Size = new System.Drawing.Size(288, 30);
			lText.TabIndex = 1;
			lText.Text = "Bitte warten";
			lText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			base.ClientSize = new System.Drawing.Size(320, 110);
			base.Controls.Add(panel1);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Name = "SplashScreen";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			base.Text = "SplashScreen";
			base.TopMost = true;
			panel1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
