// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// Janus.Windows.EditControls, each control over the Windows Forms control that does the work.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;

namespace Janus.Windows.EditControls
{
    public enum ComboStyle { Combo, DropDownList }
    public enum FrameStyle { Frame, Top }

    public class UIButton : Button
    {
        /// <summary>
        /// VisualStyle and UseThemes are only stored in this stub, and the button draws as a plain
        /// Windows Forms button. Janus draws its controls in the chosen visual style.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }
        public bool UseThemes { get; set; }
        public string AssociatedUICommand { get; set; }
        public int DisabledImageIndex { get; set; } = -1;
        public int HotImageIndex { get; set; } = -1;
        public int PressedImageIndex { get; set; } = -1;
        public Size ImageSize { get; set; }
        public string ToolTipText { get; set; }
        public Icon Icon { set { Image = value?.ToBitmap(); } }
    }

    public class UICheckBox : CheckBox
    {
        public VisualStyle VisualStyle { get; set; }
        public bool UseThemes { get; set; }
        public Size ImageSize { get; set; }
        public Icon Icon { set { Image = value?.ToBitmap(); } }
    }

    public class UIRadioButton : RadioButton
    {
        public VisualStyle VisualStyle { get; set; }
        public bool UseThemes { get; set; }
        public Size ImageSize { get; set; }
        public Icon Icon { set { Image = value?.ToBitmap(); } }
    }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public PanelVisualStyle VisualStyle { get; set; }
        public FrameStyle FrameStyle { get; set; }
        public bool UseThemes { get; set; }
        public bool AutoScroll { get; set; }
        public Size AutoScrollMargin { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Size ImageSize { get; set; }
        public Icon Icon { set { Image = value?.ToBitmap(); } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UIProgressBar : ProgressBar
    {
        public VisualStyle VisualStyle { get; set; }
    }

    public class UIComboBoxItem
    {
        public UIComboBoxItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; }
        public object Value { get; }
        public override string ToString() => Text;
    }

    /// <summary>The items of a UIComboBox, kept in step with the list of the ComboBox underneath.</summary>
    public class UIComboBoxItemCollection : IEnumerable
    {
        private readonly ComboBox.ObjectCollection list;
        internal UIComboBoxItemCollection(ComboBox.ObjectCollection list) { this.list = list; }

        public int Count => list.Count;
        public UIComboBoxItem this[int index] => (UIComboBoxItem)list[index];
        /// <summary>The first item with this text, or null.</summary>
        public UIComboBoxItem this[string text]
        {
            get { foreach (UIComboBoxItem i in list) if (i.Text == text) return i; return null; }
        }
        /// <summary>The first item with this value, or null.</summary>
        public UIComboBoxItem this[object value]
        {
            get { foreach (UIComboBoxItem i in list) if (Equals(i.Value, value)) return i; return null; }
        }
        public UIComboBoxItem Add(object value) => Add(Convert.ToString(value), value);
        public UIComboBoxItem Add(string text, object value)
        {
            var item = new UIComboBoxItem(text, value);
            list.Add(item);
            return item;
        }
        public void Clear() => list.Clear();
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class UIComboBox : ComboBox
    {
        private readonly UIComboBoxItemCollection items;
        public UIComboBox() { items = new UIComboBoxItemCollection(base.Items); }

        public new UIComboBoxItemCollection Items => items;
        public new UIComboBoxItem SelectedItem
        {
            get => (UIComboBoxItem)base.SelectedItem;
            set => base.SelectedItem = value;
        }
        /// <summary>The value of the selected item; setting it selects the item with that value.</summary>
        public new object SelectedValue
        {
            get => SelectedItem?.Value;
            set => SelectedItem = items[value];
        }
        public ComboStyle ComboStyle
        {
            get => DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyle.DropDownList : ComboStyle.Combo;
            set => DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
        public VisualStyle VisualStyle { get; set; }
        public bool UseThemes { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public Font DropListFont { get; set; }
        public bool HasImage { get; set; }
        public bool HasText { get; set; } = true;
        public ImageList ImageList { get; set; }
        public bool IncludeLiterals { get; set; }
    }

    /// <summary>A drop-down list of the installed font families.</summary>
    public class UIFontPicker : ComboBox
    {
        public UIFontPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DisplayMember = "Name";
            foreach (FontFamily f in FontFamily.Families) base.Items.Add(f);
        }
        public VisualStyle VisualStyle { get; set; }
        public new FontFamily SelectedValue
        {
            get => (FontFamily)SelectedItem;
            set
            {
                foreach (FontFamily f in base.Items)
                    if (value != null && f.Name == value.Name) { SelectedItem = f; return; }
                SelectedIndex = -1;
            }
        }
    }
}
