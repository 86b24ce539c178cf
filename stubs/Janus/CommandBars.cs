// Stand-in for the Janus Windows Forms controls (a commercial library no registry serves):
// Janus.Windows.UI.CommandBars. The manager holds the commands with their handlers and state;
// bars and context menus hold instances that name a manager command by Key. They are shown as
// ToolStrip/ContextMenuStrip items, and a click on an item raises the Click of its command.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Janus.Windows.UI.CommandBars
{
    public enum BarsDockStyle { Top, Bottom }
    public enum CommandBarType { CommandBar, Menu }
    public enum CommandStyle { TextImage, ImageOnly, ImageAndText }
    public enum CommandType { Command, Separator, ControlContainer, ToggleButton }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
    public class CommandEventArgs : EventArgs { }

    public class UICommand : Component
    {
        private string text, toolTipText;
        private int imageIndex = -1;
        private InheritableBoolean enabled, visible, isChecked;
        // Items that show this command (as master) and the instance each was made from.
        private readonly List<KeyValuePair<ToolStripItem, UICommand>> views = new List<KeyValuePair<ToolStripItem, UICommand>>();
        internal UICommandManager Manager;

        public UICommand(string key)
        {
            Key = key;
            Commands = new UICommandCollection(() => { });
        }
        public UICommand(string key, string text) : this(key) { this.text = text; }

        public event CommandEventHandler Click;

        public string Key { get; set; }
        public string Name { get; set; }
        public string Text { get => text; set { text = value; Update(); } }
        public string ToolTipText { get => toolTipText; set { toolTipText = value; Update(); } }
        public int ImageIndex { get => imageIndex; set { imageIndex = value; Update(); } }
        public InheritableBoolean Enabled { get => enabled; set { enabled = value; Update(); } }
        public InheritableBoolean Visible { get => visible; set { visible = value; Update(); } }
        public InheritableBoolean Checked { get => isChecked; set { isChecked = value; Update(); } }
        public CommandType CommandType { get; set; }
        public Control Control { get; set; }
        public int ControlWidth { get; set; }
        /// <summary>The entries of this command's drop-down menu.</summary>
        public UICommandCollection Commands { get; }

        /// <summary>The manager's command with this Key, or this command itself.</summary>
        internal UICommand Master(UICommandManager m)
        {
            var c = m?.Commands.Find(Key);
            return c ?? this;
        }

        internal void PerformClick()
        {
            if (CommandType == CommandType.ToggleButton)
                Checked = Checked == InheritableBoolean.True ? InheritableBoolean.False : InheritableBoolean.True;
            Click?.Invoke(this, new CommandEventArgs());
        }

        /// <summary>Makes the item that shows this instance in a bar (menu: a menu entry) or a context menu.</summary>
        internal ToolStripItem CreateItem(UICommandManager m, bool menu, CommandStyle style)
        {
            UICommand master = Master(m);
            CommandType type = CommandType != CommandType.Command ? CommandType : master.CommandType;
            Control control = Control ?? master.Control;
            ToolStripItem item;
            if (type == CommandType.Separator) item = new ToolStripSeparator();
            else if (type == CommandType.ControlContainer && control != null)
                item = new ToolStripControlHost(control) { AutoSize = false, Width = Math.Max(ControlWidth, master.ControlWidth) };
            else if (master.Commands.Count > 0)
            {
                var dd = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripSplitButton();
                // In a bar the face raises the command itself; the arrow opens its sub-commands.
                if (dd is ToolStripSplitButton split) split.ButtonClick += (s, e) => master.PerformClick();
                dd.DropDownItems.Add(new ToolStripSeparator());
                dd.DropDownOpening += (s, e) => FillMenu(dd.DropDownItems, master.Commands, m);
                item = dd;
            }
            else
            {
                item = menu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
                item.Click += (s, e) =>
                {
                    // The overflow menu closes first, as it would on Windows; Mono leaves it open over the dialog the command opens.
                    if (item.IsOnOverflow) item.Owner.OverflowButton.HideDropDown();
                    master.PerformClick();
                };
            }
            if (!menu && !(item is ToolStripSeparator))
                item.DisplayStyle = style == CommandStyle.ImageOnly ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            master.views.Add(new KeyValuePair<ToolStripItem, UICommand>(item, this));
            item.Disposed += (s, e) => master.views.RemoveAll(v => v.Key == item);
            master.UpdateItem(item, this, m);
            return item;
        }

        /// <summary>Fills a drop-down anew each time it opens, so entries added at run time show too.</summary>
        internal static void FillMenu(ToolStripItemCollection items, UICommandCollection commands, UICommandManager m)
        {
            foreach (ToolStripItem old in items.Cast<ToolStripItem>().ToList()) old.Dispose();
            items.Clear();
            foreach (UICommand c in commands) items.Add(c.CreateItem(m, true, CommandStyle.TextImage));
        }

        private void Update()
        {
            foreach (var v in views.ToList()) UpdateItem(v.Key, v.Value, Manager);
        }

        private void UpdateItem(ToolStripItem item, UICommand inst, UICommandManager m)
        {
            if (item is ToolStripSeparator || item is ToolStripControlHost)
            {
                item.Visible = Pick(inst.visible, visible) != InheritableBoolean.False;
                return;
            }
            item.Text = inst.text ?? text ?? Key;
            item.ToolTipText = inst.toolTipText ?? toolTipText ?? item.Text.Replace("&", "");
            item.Enabled = Pick(inst.enabled, enabled) != InheritableBoolean.False;
            item.Visible = Pick(inst.visible, visible) != InheritableBoolean.False;
            bool on = Pick(inst.isChecked, isChecked) == InheritableBoolean.True;
            if (item is ToolStripMenuItem mi) mi.Checked = on;
            if (item is ToolStripButton b) b.Checked = on;
            int index = inst.imageIndex >= 0 ? inst.imageIndex : imageIndex;
            ImageList images = m?.ImageList;
            item.Image = images != null && index >= 0 && index < images.Images.Count ? images.Images[index] : null;
        }

        private static InheritableBoolean Pick(InheritableBoolean own, InheritableBoolean master) =>
            own != InheritableBoolean.Default ? own : master;
    }

    public class UICommandCollection : IEnumerable
    {
        private readonly List<UICommand> list = new List<UICommand>();
        private readonly Action changed;
        internal UICommandCollection(Action changed) { this.changed = changed; }

        public int Count => list.Count;
        public void Add(UICommand command) { list.Add(command); changed(); }
        public void AddRange(UICommand[] commands) { list.AddRange(commands); changed(); }
        internal UICommand Find(string key) => list.FirstOrDefault(c => c.Key == key);
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class UICommandBarCollection : IEnumerable
    {
        private readonly List<UICommandBar> list = new List<UICommandBar>();
        public void AddRange(UICommandBar[] bars) => list.AddRange(bars);
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class UIContextMenuCollection : IEnumerable
    {
        private readonly List<UIContextMenu> list = new List<UIContextMenu>();
        public void AddRange(UIContextMenu[] menus) => list.AddRange(menus);
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class UICommandManager : Component, ISupportInitialize
    {
        private bool initializing;

        public UICommandManager()
        {
            Commands = new UICommandCollection(RefreshBars);
            EditContextMenu = new UIContextMenu { CommandManager = this };
        }
        public UICommandManager(IContainer container) : this() { container?.Add(this); }

        public UICommandCollection Commands { get; }
        public UICommandBarCollection CommandBars { get; } = new UICommandBarCollection();
        public UIContextMenuCollection ContextMenus { get; } = new UIContextMenuCollection();
        public UIContextMenu EditContextMenu { get; }
        public Control ContainerControl { get; set; }
        public UIRebar TopRebar { get; set; }
        public UIRebar BottomRebar { get; set; }
        public UIRebar LeftRebar { get; set; }
        public UIRebar RightRebar { get; set; }
        public ImageList ImageList { get; set; }
        public ImageList LargeImageList { get; set; }
        public Guid Id { get; set; }
        public InheritableBoolean AllowClose { get; set; }
        /// <summary>
        /// AllowCustomize and ShowAddRemoveButton are only stored here; the stub offers no
        /// customize dialog or add/remove button on its bars.
        /// </summary>
        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }

        /// <summary>Shows the context menu when the control is right-clicked.</summary>
        public void SetContextMenu(Control control, UIContextMenu menu) => control.ContextMenuStrip = menu?.Strip;

        public void BeginInit() => initializing = true;
        public void EndInit()
        {
            initializing = false;
            RefreshBars();
        }

        internal void RefreshBars()
        {
            if (initializing) return;
            foreach (UICommand c in Commands) c.Manager = this;
            foreach (UICommandBar b in CommandBars) b.Rebuild();
        }
    }

    /// <summary>A tool bar or (CommandBarType.Menu) the main menu.</summary>
    public class UICommandBar : ToolStrip, ISupportInitialize
    {
        private UICommandManager manager;
        private bool initializing;

        public UICommandBar()
        {
            Commands = new UICommandCollection(Rebuild);
            // The grip is hidden and the bar is placed by the rebar, so in this stub a bar cannot
            // be dragged to another place, which Janus command bars allow; LockCommandBar and the
            // Allow settings below are only stored.
            GripStyle = ToolStripGripStyle.Hidden;
            Dock = System.Windows.Forms.DockStyle.None;
            // The rebar gives the bar its width; what doesn't fit goes to the overflow menu.
            AutoSize = false;
        }

        public UICommandCollection Commands { get; }
        public UICommandManager CommandManager { get => manager; set { manager = value; Rebuild(); } }
        public CommandBarType CommandBarType { get; set; }
        public CommandStyle CommandsStyle { get; set; }
        public BarsDockStyle DockStyle { get; set; }
        public bool FullRow { get; set; }
        public int RowIndex { get; set; }
        public string Key { get; set; }
        public InheritableBoolean AllowClose { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean LockCommandBar { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }

        public void BeginInit() => initializing = true;
        public void EndInit()
        {
            initializing = false;
            Rebuild();
        }

        internal void Rebuild()
        {
            if (initializing) return;
            foreach (ToolStripItem old in Items.Cast<ToolStripItem>().ToList()) old.Dispose();
            Items.Clear();
            if (manager != null) foreach (UICommand c in manager.Commands) c.Manager = manager;
            foreach (UICommand c in Commands) Items.Add(c.CreateItem(manager, CommandBarType == CommandBarType.Menu, CommandsStyle));
        }
    }

    /// <summary>The strip that holds command bars; it stacks its bars in the order they were added and takes their height.</summary>
    public class UIRebar : Panel, ISupportInitialize
    {
        public UICommandManager CommandManager { get; set; }
        public UICommandBarCollection CommandBars { get; } = new UICommandBarCollection();
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int y = 0;
            foreach (Control c in Controls)
            {
                if (!c.Visible) continue;
                int h = c.GetPreferredSize(Size.Empty).Height;
                c.SetBounds(0, y, ClientSize.Width, h);
                y += h;
            }
            if ((Dock == DockStyle.Top || Dock == DockStyle.Bottom) && Height != y) Height = y;
            base.OnLayout(e);
        }
    }

    public class UIContextMenu : Component, ISupportInitialize
    {
        internal readonly ContextMenuStrip Strip = new ContextMenuStrip();

        public UIContextMenu()
        {
            Commands = new UICommandCollection(() => { });
            Strip.Items.Add(new ToolStripSeparator());
            Strip.Opening += (s, e) =>
            {
                UICommand.FillMenu(Strip.Items, Commands, CommandManager);
                e.Cancel = Strip.Items.Count == 0;
            };
        }

        public UICommandCollection Commands { get; }
        public UICommandManager CommandManager { get; set; }
        public string Key { get; set; }
        public void Show(Control control, Point position) => Strip.Show(control, position);
        public void BeginInit() { }
        public void EndInit() { }
    }
}
