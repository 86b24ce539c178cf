// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// the docking panels of Janus.Windows.UI.Dock over Panel. The manager docks the panels as its
// dock-panel information says; a group shows its panels as tabs or side by side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.Dock
{
    public enum CaptionDoubleClickAction { None }
    public enum PanelCaptionDisplayMode { HotTrackedAndSelectedTab }
    public enum PanelDockStyle { Left, Right, Top, Bottom, Fill }
    public enum PanelGroupStyle { Tab, Tabbed, TabGroup, Outlook, HorizontalTiles, VerticalTiles, VerticalSplit }
    public enum PanelInnerAreaStyle { UseFormatStyle, ControlContainer }
    public enum PanelVisualStyle { Office2003, Office2007, RoundedCorners }

    public class Padding4 { public int Left { get; set; } public int Top { get; set; } public int Right { get; set; } public int Bottom { get; set; } }
    public class PanelFormatStyle { public Font Font { get; set; } public TriState FontBold { get; set; } public Color BackColor { get; set; } }
    public class PanelTabStateStyles { public PanelFormatStyle FormatStyle { get; } = new PanelFormatStyle(); }

    /// <summary>Settings the manager keeps for its panels; the stand-in draws no captions of its own style.</summary>
    public class PanelSettings
    {
        public bool AutoHideButtonVisible { get; set; }
        public bool BorderCaption { get; set; }
        public int CaptionHeight { get; set; }
        public bool CaptionVisible { get; set; }
        public bool CloseButtonVisible { get; set; }
        public Size ImageSize { get; set; }
        public Size LargeImageSize { get; set; }
        public Size MaximumSize { get; set; }
        public Size MinimumSize { get; set; }
        public bool UseActiveCaptionStyle { get; set; }
        public PanelCaptionDisplayMode CaptionDisplayMode { get; set; }
        public CaptionDoubleClickAction CaptionDoubleClickAction { get; set; }
        public PanelFormatStyle DarkCaptionFormatStyle { get; } = new PanelFormatStyle();
        public PanelTabStateStyles TabStateStyles { get; } = new PanelTabStateStyles();
    }

    public class TabbedMdiSettings
    {
        public bool AllowDrag { get; set; }
        public Size ImageSize { get; set; }
        public int MaxTabSize { get; set; }
        public bool ShowCloseButton { get; set; }
        public StringTrimming TabCaptionTrimming { get; set; }
        public bool UseFormIcons { get; set; }
        public Padding4 WindowPadding { get; } = new Padding4();
    }

    public class UIPanelCollection : IEnumerable
    {
        private readonly List<UIPanelBase> list = new List<UIPanelBase>();
        public void Add(UIPanelBase panel) => list.Add(panel);
        internal int Count => list.Count;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public abstract class UIPanelBase : Panel, ISupportInitialize
    {
        private bool closed;

        public Guid Id { get; set; }
        /// <summary>A closed panel is not shown; in a tab group its tab goes too.</summary>
        public bool Closed
        {
            get => closed;
            set
            {
                closed = value;
                Visible = !value;
                if (!(Parent is TabPage page) || (tabs = tabs ?? page.Parent as TabControl) == null) return;
                if (value) tabs.TabPages.Remove(page);
                else if (!tabs.TabPages.Contains(page))
                    tabs.TabPages.Insert(tabs.TabPages.Cast<TabPage>().Count(t => ((UIPanelBase)t.Controls[0]).TabOrder < TabOrder), page);
            }
        }
        private TabControl tabs;
        internal int TabOrder;
        /// <summary>
        /// AutoHide is only stored here, so the panel always stays shown where it is docked. Janus
        /// folds an auto-hidden panel into a tab at the edge of its container.
        /// </summary>
        public bool AutoHide { get; set; }
        public InheritableBoolean CaptionVisible { get; set; }
        public int CaptionHeight { get; set; }
        public InheritableBoolean CloseButtonVisible { get; set; }
        public InheritableBoolean AllowResize { get; set; }
        public InheritableBoolean AllowPanelDrag { get; set; }
        public InheritableBoolean AllowPanelDrop { get; set; }
        public CaptionDoubleClickAction CaptionDoubleClickAction { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Icon LargeIcon { get; set; }
        public Image LargeImage { get; set; }
        public int LargeImageIndex { get; set; } = -1;
        public void BeginInit() { }
        public void EndInit() { }
        internal virtual void Arrange(UIPanelManager m) { }
    }

    public class UIPanel : UIPanelBase
    {
        private UIPanelInnerContainer inner;
        private Label caption;

        public UIPanelInnerContainer InnerContainer
        {
            get => inner;
            set
            {
                if (inner != null) Controls.Remove(inner);
                inner = value;
                if (value == null) return;
                value.Dock = DockStyle.Fill;
                Controls.Add(value);
                value.BringToFront();
            }
        }
        public PanelInnerAreaStyle InnerAreaStyle { get; set; }
        public InheritableBoolean BorderPanel { get; set; }
        public PanelFormatStyle InnerContainerFormatStyle { get; } = new PanelFormatStyle();

        /// <summary>Shows the panel's Text as its caption unless the caption is hidden or a tab shows it.</summary>
        internal void ShowCaption(bool show)
        {
            show = show && CaptionVisible != InheritableBoolean.False && !string.IsNullOrEmpty(Text);
            if (!show) { caption?.Dispose(); caption = null; return; }
            if (caption == null)
            {
                caption = new Label { Dock = DockStyle.Top, Height = CaptionHeight > 0 ? CaptionHeight : 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = SystemColors.ControlLightLight };
                caption.Font = new Font(Font, FontStyle.Bold);
                Controls.Add(caption);
                caption.SendToBack();
            }
            caption.Text = Text;
        }
    }

    public class UIPanelGroup : UIPanelBase
    {
        public UIPanelCollection Panels { get; } = new UIPanelCollection();
        public PanelGroupStyle GroupStyle { get; set; }
        public bool StaticGroup { get; set; }
        public bool AllowOutlookButtonsResize { get; set; }
        public bool ShowOutlookNavigatorConfigureMenu { get; set; }
        public int SplitterSize { get; set; } = 4;
        public int VisibleOutlookButtons { get; set; }

        /// <summary>Puts the panels in tabs (tab and Outlook styles) or next to each other with splitters (tile styles).</summary>
        internal override void Arrange(UIPanelManager m)
        {
            var panels = Panels.Cast<UIPanelBase>().ToList();
            foreach (var p in panels) p.Arrange(m);
            if (m.Styles.TryGetValue(Id, out var style)) GroupStyle = style;
            // A static group in tab style shows its panels side by side (frmOptions: pages beside the buttons).
            if (StaticGroup && GroupStyle == PanelGroupStyle.Tab) GroupStyle = PanelGroupStyle.VerticalTiles;
            if (GroupStyle == PanelGroupStyle.HorizontalTiles || GroupStyle == PanelGroupStyle.VerticalTiles || GroupStyle == PanelGroupStyle.VerticalSplit)
            {
                bool stacked = GroupStyle == PanelGroupStyle.HorizontalTiles || GroupStyle == PanelGroupStyle.VerticalSplit;
                for (int i = panels.Count - 1; i >= 0; i--)
                {
                    var p = panels[i];
                    (p as UIPanel)?.ShowCaption(true);
                    bool last = i == panels.Count - 1;
                    p.Dock = last ? DockStyle.Fill : stacked ? DockStyle.Top : DockStyle.Left;
                    if (!last && m.Sizes.TryGetValue(p.Id, out int size)) { if (stacked) p.Height = size; else p.Width = size; }
                    if (!last) Controls.Add(new Splitter { Dock = p.Dock, Size = new Size(SplitterSize, SplitterSize) });
                    Controls.Add(p);
                }
                return;
            }
            var tabs = new TabControl { Dock = DockStyle.Fill };
            if (GroupStyle != PanelGroupStyle.Tab) tabs.Alignment = TabAlignment.Bottom;
            foreach (var p in panels)
            {
                p.TabOrder = panels.IndexOf(p);
                var page = new TabPage(p.Text);
                (p as UIPanel)?.ShowCaption(false);
                p.Dock = DockStyle.Fill;
                page.Controls.Add(p);
                tabs.TabPages.Add(page);
            }
            Controls.Add(tabs);
            foreach (var p in panels) if (p.Closed) p.Closed = true;
        }
    }

    public class UIPanelInnerContainer : Panel { }

    public class UIPanelManager : Component, ISupportInitialize
    {
        private readonly Dictionary<Guid, KeyValuePair<PanelDockStyle, Size>> docks = new Dictionary<Guid, KeyValuePair<PanelDockStyle, Size>>();
        private bool arranged;
        internal readonly Dictionary<Guid, int> Sizes = new Dictionary<Guid, int>();
        internal readonly Dictionary<Guid, PanelGroupStyle> Styles = new Dictionary<Guid, PanelGroupStyle>();

        public UIPanelManager() { }
        public UIPanelManager(IContainer container) { container?.Add(this); }

        public UIPanelCollection Panels { get; } = new UIPanelCollection();
        public Control ContainerControl { get; set; }
        public PanelSettings DefaultPanelSettings { get; } = new PanelSettings();
        public TabbedMdiSettings TabbedMdiSettings { get; } = new TabbedMdiSettings();
        public Padding4 PanelPadding { get; } = new Padding4();
        public string BuiltInTextsData { get; set; }
        public ImageList ImageList { get; set; }
        public ImageList LargeImageList { get; set; }
        public Stream LayoutStream { get; set; }
        public bool TabbedMdi { get; set; }
        public bool UseThemes { get; set; }
        public Color BackColorGradientAutoHideStrip { get; set; }

        public void BeginPanelInfo() { docks.Clear(); Sizes.Clear(); Styles.Clear(); }
        public void EndPanelInfo() { }

        public void AddDockPanelInfo(Guid id, PanelDockStyle dock, Size size, bool visible) => docks[id] = new KeyValuePair<PanelDockStyle, Size>(dock, size);
        public void AddDockPanelInfo(Guid id, PanelGroupStyle style, PanelDockStyle dock, bool visible, Size size, bool visible2)
        {
            Styles[id] = style;
            AddDockPanelInfo(id, dock, size, visible);
        }
        public void AddDockPanelInfo(Guid id, Guid parent, int size, bool visible) => Sizes[id] = size;
        public void AddDockPanelInfo(Guid id, Guid parent, PanelGroupStyle style, bool visible, int size, bool visible2)
        {
            Styles[id] = style;
            Sizes[id] = size;
        }
        // Floating panels are not offered: every panel stays docked.
        public void AddFloatingPanelInfo(Guid id, Point location, Size size, bool visible) { }
        public void AddFloatingPanelInfo(Guid id, PanelGroupStyle style, bool visible, Point location, Size size, bool visible2) { }

        public void BeginInit() { }

        /// <summary>Docks the panels in their container: a panel that fills goes to the front so the edges dock first.</summary>
        public void EndInit()
        {
            if (arranged) return;
            arranged = true;
            foreach (UIPanelBase p in Panels)
            {
                p.Arrange(this);
                (p as UIPanel)?.ShowCaption(true);
                if (!docks.TryGetValue(p.Id, out var d)) continue;
                p.Dock = d.Key == PanelDockStyle.Left ? DockStyle.Left : d.Key == PanelDockStyle.Right ? DockStyle.Right
                    : d.Key == PanelDockStyle.Top ? DockStyle.Top : d.Key == PanelDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Fill;
                if (p.Dock == DockStyle.Left || p.Dock == DockStyle.Right) p.Width = d.Value.Width;
                else if (p.Dock != DockStyle.Fill) p.Height = d.Value.Height;
                if (p.Parent == null) ContainerControl?.Controls.Add(p);
                if (p.Dock == DockStyle.Fill) p.BringToFront();
            }
            // Edge panels take their space in the order of their dock infos, not in the order they were added.
            var edge = docks.Keys.Select(id => Panels.Cast<UIPanelBase>().FirstOrDefault(p => p.Id == id)).Where(p => p?.Parent != null && p.Dock != DockStyle.Fill).ToList();
            var slots = edge.Select(p => p.Parent.Controls.GetChildIndex(p)).OrderByDescending(i => i).ToList();
            for (int i = 0; i < edge.Count; i++) edge[i].Parent.Controls.SetChildIndex(edge[i], slots[i]);
        }
    }
}
