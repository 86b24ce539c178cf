// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// the tab control of Janus.Windows.UI.Tab over TabControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.Tab
{
    public enum PageBorder { Frame, Etched, Custom }
    public enum TabVisualStyle { Standard, Office2007 }

    public delegate void TabEventHandler(object sender, TabEventArgs e);
    public delegate void TabCancelEventHandler(object sender, TabCancelEventArgs e);
    public class TabEventArgs : EventArgs
    {
        public TabEventArgs(UITabPage page) { Page = page; }
        public UITabPage Page { get; }
    }
    public class TabCancelEventArgs : CancelEventArgs { }

    public class UITabPage : TabPage
    {
        private bool tabVisible = true;
        internal UITab Owner;

        public string Key { get; set; }
        /// <summary>Position in the tab's pages, counting hidden pages.</summary>
        public int Index => Owner?.TabPages.List.IndexOf(this) ?? -1;
        /// <summary>A hidden page is taken out of the strip and comes back at its place.</summary>
        public bool TabVisible
        {
            get => tabVisible;
            set { tabVisible = value; Owner?.ShowPages(); }
        }
        public Icon Icon { set => Image = value?.ToBitmap(); }
        public Image Image { get; set; }
    }

    public class UITabPageCollection
    {
        private readonly UITab owner;
        internal readonly List<UITabPage> List = new List<UITabPage>();
        internal UITabPageCollection(UITab owner) { this.owner = owner; }

        public UITabPage this[string key] => List.FirstOrDefault(p => p.Key == key);
        public void AddRange(UITabPage[] pages)
        {
            foreach (var p in pages) p.Owner = owner;
            List.AddRange(pages);
            owner.ShowPages();
        }
    }

    public class UITab : TabControl, ISupportInitialize
    {
        public UITab() { TabPages = new UITabPageCollection(this); }

        public event TabEventHandler SelectedTabChanged;
        public event TabCancelEventHandler ChangingSelectedTab;

        public new UITabPageCollection TabPages { get; }
        public new UITabPage SelectedTab => (UITabPage)base.SelectedTab;
        /// <summary>Index of the selected page among all pages, hidden ones counted.</summary>
        public new int SelectedIndex
        {
            get => SelectedTab?.Index ?? -1;
            set { if (value >= 0 && value < TabPages.List.Count && TabPages.List[value].TabVisible) base.SelectedTab = TabPages.List[value]; }
        }
        public PageBorder PageBorder { get; set; }
        public TabVisualStyle VisualStyle { get; set; }
        public int FirstTabOffset { get; set; }
        public int TabStripOffset { get; set; }
        public bool FocusOnClick { get; set; }
        public Size ImageSize { get; set; }
        public Stream LayoutStream { get; set; }
        public bool UseThemes { get; set; }
        public bool MultiLine { get => Multiline; set => Multiline = value; }
        public void BeginInit() { }
        public void EndInit() { }

        internal void ShowPages()
        {
            var selected = base.SelectedTab;
            base.TabPages.Clear();
            foreach (var p in TabPages.List.Where(p => p.TabVisible)) base.TabPages.Add(p);
            if (selected != null && base.TabPages.Contains(selected)) base.SelectedTab = selected;
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            var ce = new TabCancelEventArgs();
            ChangingSelectedTab?.Invoke(this, ce);
            e.Cancel = ce.Cancel;
            base.OnSelecting(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedTab != null) SelectedTabChanged?.Invoke(this, new TabEventArgs(SelectedTab));
        }
    }
}
