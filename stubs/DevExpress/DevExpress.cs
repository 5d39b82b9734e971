// Stand-in for the DevExpress WinForms controls, written for this project (DevExpress is not
// available here). Each control is a thin System.Windows.Forms control with only the members
// that ExcelExport calls; nothing of the real library's look or behaviour beyond that.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>A plain Form.</summary>
    public class XtraForm : Form { }

    /// <summary>A plain Button.</summary>
    public class SimpleButton : Button { }

    /// <summary>Appearance settings: Font, BackColor and whether BackColor is used.</summary>
    public class ControlAppearance
    {
        private Font font;
        private Color backColor = Color.Empty;
        internal event EventHandler Changed;

        public ControlAppearance()
        {
            Options = new AppearanceOptions(this);
        }

        public Font Font
        {
            get { return font; }
            set { font = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public AppearanceOptions Options { get; private set; }

        internal void OnChanged()
        {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    public class AppearanceOptions
    {
        private readonly ControlAppearance owner;
        private bool useBackColor;

        internal AppearanceOptions(ControlAppearance owner) { this.owner = owner; }

        public bool UseBackColor
        {
            get { return useBackColor; }
            set { useBackColor = value; owner.OnChanged(); }
        }
    }

    /// <summary>A Label (auto-sized) whose Appearance.Font becomes its Font.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new ControlAppearance();
            Appearance.Changed += (s, e) => { if (Appearance.Font != null) Font = Appearance.Font; };
        }

        public ControlAppearance Appearance { get; private set; }
    }

    /// <summary>Base of the editors' Properties objects (designer code brackets them with
    /// BeginInit/EndInit).</summary>
    public class EditProperties : ISupportInitialize
    {
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    public class CheckEditProperties : EditProperties
    {
        private readonly CheckEdit owner;

        internal CheckEditProperties(CheckEdit owner) { this.owner = owner; }

        /// <summary>The check box's text.</summary>
        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    /// <summary>A CheckBox whose Properties.Caption is its Text.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new CheckEditProperties(this);
        }

        public CheckEditProperties Properties { get; private set; }
    }

    public class RadioGroupProperties : EditProperties
    {
        private readonly RadioGroup owner;
        private Controls.BorderStyles borderStyle;

        internal RadioGroupProperties(RadioGroup owner)
        {
            this.owner = owner;
            Appearance = new ControlAppearance();
            Appearance.Changed += (s, e) => owner.ApplyAppearance();
            Items = new Controls.RadioGroupItemCollection(owner);
        }

        public ControlAppearance Appearance { get; private set; }

        public Controls.RadioGroupItemCollection Items { get; private set; }

        /// <summary>Default draws a one-pixel frame; NoBorder draws none.</summary>
        public Controls.BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; owner.Invalidate(); }
        }
    }

    /// <summary>
    /// One RadioButton per item of Properties.Items, stacked top to bottom in equal rows.
    /// SelectedIndex is read from the buttons (the checked one, -1 when none) and setting it
    /// checks that button alone (-1 clears all).
    /// </summary>
    public class RadioGroup : Control
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();

        public RadioGroup()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            Properties = new RadioGroupProperties(this);
        }

        public RadioGroupProperties Properties { get; private set; }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < buttons.Count; i++)
                    if (buttons[i].Checked) return i;
                return -1;
            }
            set
            {
                if (value < -1 || value >= buttons.Count)
                    throw new ArgumentOutOfRangeException("value");
                for (int i = 0; i < buttons.Count; i++)
                    buttons[i].Checked = i == value;
            }
        }

        internal void AddButton(string text)
        {
            RadioButton rb = new RadioButton();
            rb.Text = text;
            rb.TextAlign = ContentAlignment.MiddleLeft;
            rb.BackColor = Color.Transparent;
            buttons.Add(rb);
            Controls.Add(rb);
            PerformLayout();
        }

        internal void ApplyAppearance()
        {
            BackColor = Properties.Appearance.Options.UseBackColor
                ? Properties.Appearance.BackColor : Color.Empty;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (buttons.Count == 0) return;
            int pad = 4;
            int h = Math.Max(1, (ClientSize.Height - 2 * pad) / buttons.Count);
            for (int i = 0; i < buttons.Count; i++)
                buttons[i].SetBounds(pad, pad + i * h, Math.Max(1, ClientSize.Width - 2 * pad), h);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Properties.BorderStyle != XtraEditors.Controls.BorderStyles.NoBorder)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    /// <summary>An item of a RadioGroup: its value and the text its button shows.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection
    {
        private readonly RadioGroup owner;

        internal RadioGroupItemCollection(RadioGroup owner) { this.owner = owner; }

        public void AddRange(RadioGroupItem[] newItems)
        {
            foreach (RadioGroupItem item in newItems)
                owner.AddButton(item.Description);
        }
    }
}

namespace DevExpress.XtraRichEdit
{
    /// <summary>A RichTextBox whose RtfText is its Rtf.</summary>
    public class RichEditControl : RichTextBox
    {
        public string RtfText
        {
            get { return Rtf; }
            set { Rtf = value; }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A tree node reduced to the object it carries.</summary>
    public class TreeListNode
    {
        public object Tag { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>The program-wide look-and-feel settings; kept, nothing is drawn from them.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public string SkinName { get; set; }
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
    }
}
