// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// the edit controls of Janus.Windows.GridEX.EditControls over TextBox and NumericUpDown.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX.EditControls
{
    public enum EditButtonStyle { NoButton, Ellipsis, Browse }

    /// <summary>A TextBox with an optional button at its right edge that raises ButtonClick.</summary>
    public class EditBox : TextBox
    {
        private Button button;
        private EditButtonStyle buttonStyle;

        public event EventHandler ButtonClick;
        public VisualStyle VisualStyle { get; set; }
        public TextAlignment TextAlignment
        {
            get => GridEX.ToTextAlignment(TextAlign);
            set => TextAlign = GridEX.ToHorizontalAlignment(value);
        }
        public EditButtonStyle ButtonStyle
        {
            get => buttonStyle;
            set
            {
                buttonStyle = value;
                if (value == EditButtonStyle.NoButton) { button?.Dispose(); button = null; return; }
                if (button == null)
                {
                    button = new Button { Dock = DockStyle.Right, Width = 22, Cursor = Cursors.Default, TabStop = false };
                    button.Click += (s, e) => ButtonClick?.Invoke(this, EventArgs.Empty);
                    Controls.Add(button);
                }
                button.Text = "...";
            }
        }
        public bool AutoScroll { get; set; }
        public Size AutoScrollMargin { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Point AutoScrollPosition { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    /// <summary>A text box for whole numbers; Value is typed by ValueType, empty text by NullBehavior.</summary>
    public class NumericEditBox : TextBox
    {
        public VisualStyle VisualStyle { get; set; }
        public NumericEditFormatMask FormatMask { get; set; }
        public NumericEditMode EditMode { get; set; }
        public NumericEditNullBehavior NullBehavior { get; set; }
        public NumericEditValueType ValueType { get; set; }
        public int DecimalDigits { get; set; }
        public string FormatString { get; set; }
        public TextAlignment TextAlignment
        {
            get => GridEX.ToTextAlignment(TextAlign);
            set => TextAlign = GridEX.ToHorizontalAlignment(value);
        }

        public object Value
        {
            get
            {
                string t = Text.Trim();
                if (t.Length == 0)
                    return NullBehavior == NumericEditNullBehavior.DBNullValue ? DBNull.Value : Convert.ChangeType(0, ClrType);
                return Convert.ChangeType(decimal.Parse(t, CultureInfo.CurrentCulture), ClrType);
            }
            set => Text = value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private Type ClrType => ValueType == NumericEditValueType.Int64 ? typeof(long)
            : ValueType == NumericEditValueType.UInt32 ? typeof(uint) : typeof(int);

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Whole numbers only: digits, control keys and a leading minus (not for UInt32)
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)
                && !(e.KeyChar == '-' && SelectionStart == 0 && ValueType != NumericEditValueType.UInt32))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    public class IntegerUpDown : NumericUpDown
    {
        public VisualStyle VisualStyle { get; set; }
        public new int Value
        {
            get => (int)base.Value;
            set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }
}
