// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// the status bar of Janus.Windows.UI.StatusBar over StatusStrip; each panel is a label or a progress bar.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.StatusBar
{
    public enum StatusBarPanelType { Text, ProgressBar }

    public delegate void StatusBarEventHandler(object sender, StatusBarEventArgs e);
    public class StatusBarEventArgs : EventArgs
    {
        public StatusBarEventArgs(UIStatusBarPanel panel) { Panel = panel; }
        public UIStatusBarPanel Panel { get; }
    }

    public class UIStatusBarPanel
    {
        private readonly ToolStripStatusLabel label = new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft };
        private readonly ToolStripProgressBar bar = new ToolStripProgressBar();
        private StatusBarPanelType type;
        internal UIStatusBar Owner;

        public UIStatusBarPanel()
        {
            label.DoubleClickEnabled = true;
            label.DoubleClick += (s, e) => Owner?.OnPanelDoubleClick(this);
        }

        /// <summary>The item that shows the panel: the label, or the progress bar for StatusBarPanelType.ProgressBar.</summary>
        internal ToolStripItem Item => type == StatusBarPanelType.ProgressBar ? (ToolStripItem)bar : label;

        public string Key { get; set; }
        public string Text { get => label.Text; set => label.Text = value; }
        public string ToolTipText { get => label.ToolTipText; set { label.ToolTipText = value; bar.ToolTipText = value; } }
        public bool Visible { get => Item.Available; set { label.Available = value; bar.Available = value; } }
        public int Width { get => Item.Width; set { label.Width = value; bar.Width = value; } }
        public int MinWidth { get; set; }
        public StatusBarPanelAutoSize AutoSize
        {
            set
            {
                label.Spring = value == StatusBarPanelAutoSize.Spring;
                label.AutoSize = value != StatusBarPanelAutoSize.None;
            }
        }
        public HorizontalAlignment Alignment
        {
            set => label.TextAlign = value == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : value == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
        public Color BorderColor { get; set; }
        public bool DrawBorder { set => label.BorderSides = value ? ToolStripStatusLabelBorderSides.All : ToolStripStatusLabelBorderSides.None; }
        public Image Image { get => label.Image; set => label.Image = value; }
        public Icon Icon { set => label.Image = value?.ToBitmap(); }
        public int ImageIndex { get => label.ImageIndex; set => label.ImageIndex = value; }
        public string ImageKey { get => label.ImageKey; set => label.ImageKey = value ?? ""; }
        public int ProgressBarValue { set => bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value)); }
        public int ProgressBarMinValue { set => bar.Minimum = value; }
        public int ProgressBarMaxValue { set => bar.Maximum = value; }
        public StatusBarPanelType PanelType
        {
            get => type;
            set { type = value; Owner?.ShowPanels(); }
        }
    }

    public class UIStatusBarPanelCollection
    {
        private readonly UIStatusBar owner;
        internal readonly List<UIStatusBarPanel> List = new List<UIStatusBarPanel>();
        internal UIStatusBarPanelCollection(UIStatusBar owner) { this.owner = owner; }

        public UIStatusBarPanel this[int index] => List[index];
        public UIStatusBarPanel this[string key] => List.FirstOrDefault(p => p.Key == key);
        public void AddRange(UIStatusBarPanel[] panels)
        {
            foreach (var p in panels) p.Owner = owner;
            List.AddRange(panels);
            owner.ShowPanels();
        }
    }

    public class UIStatusBar : StatusStrip
    {
        public UIStatusBar()
        {
            Panels = new UIStatusBarPanelCollection(this);
            SizingGrip = false;
        }

        public event StatusBarEventHandler PanelDoubleClick;
        public UIStatusBarPanelCollection Panels { get; }
        public Color PanelsBorderColor { get; set; }
        public Size ImageSize { get; set; }
        public bool UseThemes { get; set; }
        public bool ShowToolTips { get => ShowItemToolTips; set => ShowItemToolTips = value; }

        internal void ShowPanels()
        {
            Items.Clear();
            foreach (var p in Panels.List) Items.Add(p.Item);
        }

        internal void OnPanelDoubleClick(UIStatusBarPanel panel) => PanelDoubleClick?.Invoke(this, new StatusBarEventArgs(panel));
    }
}
