// Stand-in for the maker's library LR: a small working replacement with only the members that
// GrepW calls.
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LR.Windows.Forms {
    public class MsgBox {
        /// <summary>
        /// Title of every message box; the program sets it to its name.
        /// </summary>
        public static string MSGBOX_TITLE = "";

        public static DialogResult Show(string text) {
            return MessageBox.Show(text, MSGBOX_TITLE);
        }
    }

    /// <summary>
    /// A text box whose tool tip is one of its properties.
    /// </summary>
    public class RegexTextBox : TextBox {
        private ToolTip m_toolTip = new ToolTip();

        public string ToolTip {
            get { return m_toolTip.GetToolTip(this); }
            set { m_toolTip.SetToolTip(this, value); }
        }
    }

    /// <summary>
    /// A text box for a path, with the tool tip of a RegexTextBox under the name Tooltip.
    /// </summary>
    public class DirectoryTextBox : RegexTextBox {
        /// <summary>
        /// Kept for the callers; this stand-in has no file dialog that would use it.
        /// </summary>
        public bool SaveFileMode { get; set; }

        public string Tooltip {
            get { return ToolTip; }
            set { ToolTip = value; }
        }
    }

    public class FilePatternTextBox : DirectoryTextBox {
    }

    /// <summary>
    /// A flat button that takes its hover colours while the mouse is over it, and draws Icon on
    /// its left.
    /// </summary>
    public class HoverButton : Button {
        public Color HoverBackColor { get; set; }
        public Color HoverBorderColor { get; set; }
        public Color HoverForeColor { get; set; }
        public Color NormalBackColor { get; set; }
        public Color NormalBorderColor { get; set; }
        public Color NormalForeColor { get; set; }
        public Icon Icon { get; set; }

        public HoverButton() {
            FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Shown or hidden, the button has its normal colours: hidden, it gets no OnMouseLeave.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e) {
            SetColors(NormalBackColor, NormalBorderColor, NormalForeColor);
            base.OnVisibleChanged(e);
        }

        protected override void OnMouseEnter(EventArgs e) {
            SetColors(HoverBackColor, HoverBorderColor, HoverForeColor);
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e) {
            SetColors(NormalBackColor, NormalBorderColor, NormalForeColor);
            base.OnMouseLeave(e);
        }

        private void SetColors(Color back, Color border, Color fore) {
            BackColor = back;
            FlatAppearance.BorderColor = border;
            ForeColor = fore;
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (Icon != null) {
                e.Graphics.DrawIcon(Icon, 8, (Height - Icon.Height) / 2);
            }
        }
    }
}

namespace LR.Windows.Forms.Widgets {
    /// <summary>
    /// Lists the encodings of this system by name, UTF-8 selected.
    /// </summary>
    public class TextEncodingComboBox : ComboBox {
        public TextEncodingComboBox() {
            DisplayMember = "WebName";
            Sorted = true;
            foreach (EncodingInfo info in Encoding.GetEncodings()) {
                if (FindStringExact(info.GetEncoding().WebName) < 0) {
                    Items.Add(info.GetEncoding());
                }
            }
            SelectedItem = Encoding.UTF8;
        }
    }

    /// <summary>
    /// Lists the neutral cultures; with AutoSet, the culture chosen becomes the UI culture of the
    /// thread.
    /// </summary>
    public class CultureSelector : UserControl {
        private ComboBox m_cboCulture = new ComboBox();

        public bool AutoSet { get; set; }

        public CultureSelector() {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Padding = new Padding(0, 9, 0, 0);
            m_cboCulture.Dock = DockStyle.Top;
            m_cboCulture.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cboCulture.DisplayMember = "EnglishName";
            m_cboCulture.Sorted = true;
            m_cboCulture.Items.AddRange(CultureInfo.GetCultures(CultureTypes.NeutralCultures));
            m_cboCulture.SelectedItem = CultureInfo.CurrentUICulture.IsNeutralCulture
                ? CultureInfo.CurrentUICulture : CultureInfo.CurrentUICulture.Parent;
            m_cboCulture.SelectedIndexChanged += new EventHandler(OnCultureChanged);
            Controls.Add(m_cboCulture);
        }

        private void OnCultureChanged(object sender, EventArgs e) {
            if (AutoSet) {
                Thread.CurrentThread.CurrentUICulture = (CultureInfo) m_cboCulture.SelectedItem;
            }
        }
    }
}
