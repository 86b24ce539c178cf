/*
 * Wraps a four-page Janus tab strip in a user control and republishes its page changes as a
 * simpler event that carries only the page index. InitializeComponent builds the tab and its pages
 * from the control's resource file, so nearly all layout, text and visibility values live in
 * resources rather than in code. SelectedIndex reads and writes the inner tab directly, keeping no
 * copy of its own.
 */
namespace BulkMailer
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	public class myTab : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		internal Janus.Windows.UI.Tab.UITab UiTab1;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage1;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage2;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage3;
		internal Janus.Windows.UI.Tab.UITabPage UiTabPage4;

		#region Events
		public delegate void SelectedTabChangedEventHandler(int TabIndex);
		/// <summary>
		/// Backing delegate for SelectedTabChanged; it stays null until a handler subscribes.
		/// </summary>
		private SelectedTabChangedEventHandler SelectedTabChangedEvent = null;
		public event SelectedTabChangedEventHandler SelectedTabChanged
		{
			add {SelectedTabChangedEvent = (SelectedTabChangedEventHandler) System.Delegate.Combine (SelectedTabChangedEvent, value);}
			remove {SelectedTabChangedEvent = (SelectedTabChangedEventHandler) System.Delegate.Remove (SelectedTabChangedEvent, value);}
		}
		#endregion Events

		#region Accessors

		public int SelectedIndex
		{
			get {return this.UiTab1.SelectedIndex;}
			set {this.UiTab1.SelectedIndex = value;}
		}
		#endregion Accessors

		#region Constructors
		public myTab()
		{
			this.InitializeComponent();
		}
		#endregion Constructors
		#region Destructors
		/// <summary>
		/// Only the designer container is disposed here; base.Dispose releases child controls,
		/// including the tab.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose ();
			base.Dispose (disposing);
		}
		#endregion Destructors
		#region Vanilla Form Code
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof(myTab));
			this.UiTab1 = new Janus.Windows.UI.Tab.UITab();
			this.UiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.UiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.UiTabPage3 = new Janus.Windows.UI.Tab.UITabPage();
			this.UiTabPage4 = new Janus.Windows.UI.Tab.UITabPage();
			((System.ComponentModel.ISupportInitialize)(this.UiTab1)).BeginInit();
			this.UiTab1.SuspendLayout();
			this.SuspendLayout();
			// 
			// UiTab1
			// 
			this.UiTab1.AccessibleDescription = resources.GetString ("UiTab1.AccessibleDescription");
			this.UiTab1.AccessibleName = resources.GetString ("UiTab1.AccessibleName");
			this.UiTab1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("UiTab1.Anchor")));
			this.UiTab1.BackColor = System.Drawing.SystemColors.Control;
			this.UiTab1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("UiTab1.BackgroundImage")));
			this.UiTab1.Controls.Add (this.UiTabPage1);
			this.UiTab1.Controls.Add (this.UiTabPage2);
			this.UiTab1.Controls.Add (this.UiTabPage3);
			this.UiTab1.Controls.Add (this.UiTabPage4);
			this.UiTab1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("UiTab1.Dock")));
			this.UiTab1.Enabled = ((bool)(resources.GetObject ("UiTab1.Enabled")));
			this.UiTab1.FirstTabOffset = ((int)(resources.GetObject ("UiTab1.FirstTabOffset")));
			this.UiTab1.FocusOnClick = ((bool)(resources.GetObject ("UiTab1.FocusOnClick")));
			this.UiTab1.Font = ((System.Drawing.Font)(resources.GetObject ("UiTab1.Font")));
			this.UiTab1.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject ("UiTab1.ImageList")));
			this.UiTab1.ImageSize = ((System.Drawing.Size)(resources.GetObject ("UiTab1.ImageSize")));
			this.UiTab1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("UiTab1.ImeMode")));
			this.UiTab1.ItemSize = ((System.Drawing.Size)(resources.GetObject ("UiTab1.ItemSize")));
			this.UiTab1.LayoutStream = ((System.IO.Stream)(resources.GetObject ("UiTab1.LayoutStream")));
			this.UiTab1.Location = ((System.Drawing.Point)(resources.GetObject ("UiTab1.Location")));
			this.UiTab1.MultiLine = ((bool)(resources.GetObject ("UiTab1.MultiLine")));
			this.UiTab1.Name = "UiTab1";
			this.UiTab1.PageBorder = Janus.Windows.UI.Tab.PageBorder.Frame;
			this.UiTab1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("UiTab1.RightToLeft")));
			this.UiTab1.ShowToolTips = ((bool)(resources.GetObject ("UiTab1.ShowToolTips")));
			this.UiTab1.Size = ((System.Drawing.Size)(resources.GetObject ("UiTab1.Size")));
			this.UiTab1.SizeMode = ((System.Windows.Forms.TabSizeMode)(resources.GetObject ("UiTab1.SizeMode")));
			this.UiTab1.TabIndex = ((int)(resources.GetObject ("UiTab1.TabIndex")));
			this.UiTab1.TabPages.AddRange (new Janus.Windows.UI.Tab.UITabPage[] {this.UiTabPage1, this.UiTabPage2, this.UiTabPage3, this.UiTabPage4});
			this.UiTab1.TabStripOffset = ((int)(resources.GetObject ("UiTab1.TabStripOffset")));
			this.UiTab1.Text = resources.GetString ("UiTab1.Text");
			this.UiTab1.UseThemes = ((bool)(resources.GetObject ("UiTab1.UseThemes")));
			this.UiTab1.Visible = ((bool)(resources.GetObject ("UiTab1.Visible")));
			this.UiTab1.VisualStyle = Janus.Windows.UI.Tab.TabVisualStyle.Standard;
			this.UiTab1.SelectedTabChanged += new Janus.Windows.UI.Tab.TabEventHandler (this.UiTab1_SelectedTabChanged);
			// 
			// UiTabPage1
			// 
			this.UiTabPage1.AccessibleDescription = resources.GetString ("UiTabPage1.AccessibleDescription");
			this.UiTabPage1.AccessibleName = resources.GetString ("UiTabPage1.AccessibleName");
			this.UiTabPage1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("UiTabPage1.Anchor")));
			this.UiTabPage1.AutoScroll = ((bool)(resources.GetObject ("UiTabPage1.AutoScroll")));
			this.UiTabPage1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject ("UiTabPage1.AutoScrollMargin")));
			this.UiTabPage1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject ("UiTabPage1.AutoScrollMinSize")));
			this.UiTabPage1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("UiTabPage1.BackgroundImage")));
			this.UiTabPage1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("UiTabPage1.Dock")));
			this.UiTabPage1.Enabled = ((bool)(resources.GetObject ("UiTabPage1.Enabled")));
			this.UiTabPage1.Font = ((System.Drawing.Font)(resources.GetObject ("UiTabPage1.Font")));
			this.UiTabPage1.Icon = ((System.Drawing.Icon)(resources.GetObject ("UiTabPage1.Icon")));
			this.UiTabPage1.Image = ((System.Drawing.Image)(resources.GetObject ("UiTabPage1.Image")));
			this.UiTabPage1.ImageIndex = ((int)(resources.GetObject ("UiTabPage1.ImageIndex")));
			this.UiTabPage1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("UiTabPage1.ImeMode")));
			this.UiTabPage1.Location = ((System.Drawing.Point)(resources.GetObject ("UiTabPage1.Location")));
			this.UiTabPage1.Name = "UiTabPage1";
			this.UiTabPage1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("UiTabPage1.RightToLeft")));
			this.UiTabPage1.Size = ((System.Drawing.Size)(resources.GetObject ("UiTabPage1.Size")));
			this.UiTabPage1.TabIndex = ((int)(resources.GetObject ("UiTabPage1.TabIndex")));
			this.UiTabPage1.TabVisible = ((bool)(resources.GetObject ("UiTabPage1.TabVisible")));
			this.UiTabPage1.Text = resources.GetString ("UiTabPage1.Text");
			this.UiTabPage1.ToolTipText = resources.GetString ("UiTabPage1.ToolTipText");
			this.UiTabPage1.Visible = ((bool)(resources.GetObject ("UiTabPage1.Visible")));
			// 
			// UiTabPage2
			// 
			this.UiTabPage2.AccessibleDescription = resources.GetString ("UiTabPage2.AccessibleDescription");
			this.UiTabPage2.AccessibleName = resources.GetString ("UiTabPage2.AccessibleName");
			this.UiTabPage2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("UiTabPage2.Anchor")));
			this.UiTabPage2.AutoScroll = ((bool)(resources.GetObject ("UiTabPage2.AutoScroll")));
			this.UiTabPage2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject ("UiTabPage2.AutoScrollMargin")));
			this.UiTabPage2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject ("UiTabPage2.AutoScrollMinSize")));
			this.UiTabPage2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("UiTabPage2.BackgroundImage")));
			this.UiTabPage2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("UiTabPage2.Dock")));
			this.UiTabPage2.Enabled = ((bool)(resources.GetObject ("UiTabPage2.Enabled")));
			this.UiTabPage2.Font = ((System.Drawing.Font)(resources.GetObject ("UiTabPage2.Font")));
			this.UiTabPage2.Icon = ((System.Drawing.Icon)(resources.GetObject ("UiTabPage2.Icon")));
			this.UiTabPage2.Image = ((System.Drawing.Image)(resources.GetObject ("UiTabPage2.Image")));
			this.UiTabPage2.ImageIndex = ((int)(resources.GetObject ("UiTabPage2.ImageIndex")));
			this.UiTabPage2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("UiTabPage2.ImeMode")));
			this.UiTabPage2.Location = ((System.Drawing.Point)(resources.GetObject ("UiTabPage2.Location")));
			this.UiTabPage2.Name = "UiTabPage2";
			this.UiTabPage2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("UiTabPage2.RightToLeft")));
			this.UiTabPage2.Size = ((System.Drawing.Size)(resources.GetObject ("UiTabPage2.Size")));
			this.UiTabPage2.TabIndex = ((int)(resources.GetObject ("UiTabPage2.TabIndex")));
			this.UiTabPage2.TabVisible = ((bool)(resources.GetObject ("UiTabPage2.TabVisible")));
			this.UiTabPage2.Text = resources.GetString ("UiTabPage2.Text");
			this.UiTabPage2.ToolTipText = resources.GetString ("UiTabPage2.ToolTipText");
			this.UiTabPage2.Visible = ((bool)(resources.GetObject ("UiTabPage2.Visible")));
			// 
			// UiTabPage3
			// 
			this.UiTabPage3.AccessibleDescription = resources.GetString ("UiTabPage3.AccessibleDescription");
			this.UiTabPage3.AccessibleName = resources.GetString ("UiTabPage3.AccessibleName");
			this.UiTabPage3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("UiTabPage3.Anchor")));
			this.UiTabPage3.AutoScroll = ((bool)(resources.GetObject ("UiTabPage3.AutoScroll")));
			this.UiTabPage3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject ("UiTabPage3.AutoScrollMargin")));
			this.UiTabPage3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject ("UiTabPage3.AutoScrollMinSize")));
			this.UiTabPage3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("UiTabPage3.BackgroundImage")));
			this.UiTabPage3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("UiTabPage3.Dock")));
			this.UiTabPage3.Enabled = ((bool)(resources.GetObject ("UiTabPage3.Enabled")));
			this.UiTabPage3.Font = ((System.Drawing.Font)(resources.GetObject ("UiTabPage3.Font")));
			this.UiTabPage3.Icon = ((System.Drawing.Icon)(resources.GetObject ("UiTabPage3.Icon")));
			this.UiTabPage3.Image = ((System.Drawing.Image)(resources.GetObject ("UiTabPage3.Image")));
			this.UiTabPage3.ImageIndex = ((int)(resources.GetObject ("UiTabPage3.ImageIndex")));
			this.UiTabPage3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("UiTabPage3.ImeMode")));
			this.UiTabPage3.Location = ((System.Drawing.Point)(resources.GetObject ("UiTabPage3.Location")));
			this.UiTabPage3.Name = "UiTabPage3";
			this.UiTabPage3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("UiTabPage3.RightToLeft")));
			this.UiTabPage3.Size = ((System.Drawing.Size)(resources.GetObject ("UiTabPage3.Size")));
			this.UiTabPage3.TabIndex = ((int)(resources.GetObject ("UiTabPage3.TabIndex")));
			this.UiTabPage3.TabVisible = ((bool)(resources.GetObject ("UiTabPage3.TabVisible")));
			this.UiTabPage3.Text = resources.GetString ("UiTabPage3.Text");
			this.UiTabPage3.ToolTipText = resources.GetString ("UiTabPage3.ToolTipText");
			this.UiTabPage3.Visible = ((bool)(resources.GetObject ("UiTabPage3.Visible")));
			// 
			// UiTabPage4
			// 
			this.UiTabPage4.AccessibleDescription = resources.GetString ("UiTabPage4.AccessibleDescription");
			this.UiTabPage4.AccessibleName = resources.GetString ("UiTabPage4.AccessibleName");
			this.UiTabPage4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject ("UiTabPage4.Anchor")));
			this.UiTabPage4.AutoScroll = ((bool)(resources.GetObject ("UiTabPage4.AutoScroll")));
			this.UiTabPage4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject ("UiTabPage4.AutoScrollMargin")));
			this.UiTabPage4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject ("UiTabPage4.AutoScrollMinSize")));
			this.UiTabPage4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("UiTabPage4.BackgroundImage")));
			this.UiTabPage4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject ("UiTabPage4.Dock")));
			this.UiTabPage4.Enabled = ((bool)(resources.GetObject ("UiTabPage4.Enabled")));
			this.UiTabPage4.Font = ((System.Drawing.Font)(resources.GetObject ("UiTabPage4.Font")));
			this.UiTabPage4.Icon = ((System.Drawing.Icon)(resources.GetObject ("UiTabPage4.Icon")));
			this.UiTabPage4.Image = ((System.Drawing.Image)(resources.GetObject ("UiTabPage4.Image")));
			this.UiTabPage4.ImageIndex = ((int)(resources.GetObject ("UiTabPage4.ImageIndex")));
			this.UiTabPage4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("UiTabPage4.ImeMode")));
			this.UiTabPage4.Location = ((System.Drawing.Point)(resources.GetObject ("UiTabPage4.Location")));
			this.UiTabPage4.Name = "UiTabPage4";
			this.UiTabPage4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("UiTabPage4.RightToLeft")));
			this.UiTabPage4.Size = ((System.Drawing.Size)(resources.GetObject ("UiTabPage4.Size")));
			this.UiTabPage4.TabIndex = ((int)(resources.GetObject ("UiTabPage4.TabIndex")));
			this.UiTabPage4.TabVisible = ((bool)(resources.GetObject ("UiTabPage4.TabVisible")));
			this.UiTabPage4.Text = resources.GetString ("UiTabPage4.Text");
			this.UiTabPage4.ToolTipText = resources.GetString ("UiTabPage4.ToolTipText");
			this.UiTabPage4.Visible = ((bool)(resources.GetObject ("UiTabPage4.Visible")));
			// 
			// myTab
			// 
			this.AccessibleDescription = resources.GetString ("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString ("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject ("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject ("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject ("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject ("$this.BackgroundImage")));
			this.Controls.Add (this.UiTab1);
			this.Enabled = ((bool)(resources.GetObject ("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject ("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject ("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject ("$this.Location")));
			this.Name = "myTab";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject ("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject ("$this.Size")));
			this.Load += new System.EventHandler (this.myTab_Load);
			((System.ComponentModel.ISupportInitialize)(this.UiTab1)).EndInit();
			this.UiTab1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion Vanilla Form Code

		#region Event Handlers
		private void myTab_Load (object sender, System.EventArgs e)
		{

		}
		/// <summary>
		/// Hands subscribers just the page's index, and the null check skips the call when nobody
		/// has subscribed.
		/// </summary>
		private void UiTab1_SelectedTabChanged (object sender, Janus.Windows.UI.Tab.TabEventArgs e)
		{
			if (this.SelectedTabChangedEvent != null)
				this.SelectedTabChangedEvent (e.Page.Index);
		}
		#endregion Event Handlers
	}
}
