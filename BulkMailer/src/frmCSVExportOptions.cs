/*
 * Modal dialog that collects CSV export settings: which columns to include, the delimiter, the
 * text encoding, quoting, and whether to write a header row. The load handler fills both combo
 * boxes and selects the first entry of each. The Delimiter and Encoding properties translate
 * between those list positions and values, so they only work once the lists exist. Values set
 * before Load runs are reset to index 0. OK sets bOK and closes the form only after validation
 * passes; Cancel leaves bOK false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace BulkMailer
{
	public class frmCSVExportOptions : System.Windows.Forms.Form
	{
		internal Janus.Windows.EditControls.UIButton cmdOK;
		internal Janus.Windows.EditControls.UIButton cmdCancel;
		internal Janus.Windows.EditControls.UIGroupBox UiGroupBox1;
		internal Janus.Windows.EditControls.UIRadioButton optColumnsVisible;
		internal Janus.Windows.EditControls.UIRadioButton optColumnsAll;
		internal Janus.Windows.EditControls.UIGroupBox UiGroupBox2;
		internal System.Windows.Forms.Label Label3;
		internal Janus.Windows.EditControls.UIComboBox cboEncoding;
		internal System.Windows.Forms.Label Label2;
		internal Janus.Windows.GridEX.EditControls.EditBox txtDelimiter;
		internal Janus.Windows.EditControls.UIComboBox cboDelimiter;
		internal System.Windows.Forms.Label Label1;
		internal Janus.Windows.EditControls.UICheckBox chkQuotes;
		internal Janus.Windows.EditControls.UICheckBox chkFieldnames;
		/// <summary>
		/// Becomes true only after the OK button passes IsValid, so callers can tell a confirmed
		/// dialog from a cancelled or closed one.
		/// </summary>
		public bool bOK = false;
		public bool bASCII
		{
			get
			{
				// Index 1 is the ASCII entry. Encoding returns Default for it, so this flag is the
				// only way callers can see that ASCII was chosen.
				return cboEncoding.SelectedIndex == 1;
			}
		}
		/// <summary>
		/// Encoding is matched by EncodingName. Any encoding the setter does not recognise, such as
		/// UTF-8, selects index 0.
		/// </summary>
		public Encoding Encoding
		{
			get
			{
				switch (cboEncoding.SelectedIndex)
				{
					case 0:
						return System.Text.Encoding.Default;
					case 1:
						return System.Text.Encoding.Default;
					case 2:
						return System.Text.Encoding.Unicode;
					default:
						return System.Text.Encoding.Default;
				}
			}
			set
			{
				if (value.EncodingName == System.Text.Encoding.Default.EncodingName)
				{
					cboEncoding.SelectedIndex = 0;
				}
				else if (value.EncodingName == System.Text.Encoding.ASCII.EncodingName)
				{
					cboEncoding.SelectedIndex = 1;
                }
				else if (value.EncodingName == System.Text.Encoding.Unicode.EncodingName)
				{
					cboEncoding.SelectedIndex = 2;
				}
				else
				{
					cboEncoding.SelectedIndex = 0;
				}
			}
		}
		public string Delimiter
		{
			get
			{
				// Indices 0 to 3 give fixed characters and index 4 gives the trimmed custom text;
				// for example, a custom entry of " ; " yields ";". With no selection (-1), the
				// result is "".
				switch (cboDelimiter.SelectedIndex)
				{
					case 0:
						return ",";
					case 1:
						return ";";
					case 2:
						return "\t";
					case 3:
						return "|";
					case 4:
						return txtDelimiter.Text.Trim();
					default:
						return "";
				}
			}
			set
			{
				switch (value)
				{
					case ",":
						cboDelimiter.SelectedIndex = 0;
						break;
					case ";":
						cboDelimiter.SelectedIndex = 1;
						break;
					case "\t":
						cboDelimiter.SelectedIndex = 2;
						break;
					case "|":
						cboDelimiter.SelectedIndex = 3;
						break;
					default:
						// Any string other than the four fixed ones is treated as custom and
						// placed in the text box.
						cboDelimiter.SelectedIndex = 4;
						txtDelimiter.Text = value;
						break;
				}
				txtDelimiter.Enabled = cboDelimiter.SelectedIndex == 4;
			}
		}
		private System.ComponentModel.Container components = null;
		public frmCSVExportOptions()
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Vom Windows Form-Designer generierter Code
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCSVExportOptions));
			this.cmdOK = new Janus.Windows.EditControls.UIButton();
			this.Load += new System.EventHandler(this.frmCSVExportOptions_Load);
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			this.cmdCancel = new Janus.Windows.EditControls.UIButton();
			this.UiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.optColumnsVisible = new Janus.Windows.EditControls.UIRadioButton();
			this.optColumnsAll = new Janus.Windows.EditControls.UIRadioButton();
			this.UiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.cboEncoding = new Janus.Windows.EditControls.UIComboBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.txtDelimiter = new Janus.Windows.GridEX.EditControls.EditBox();
			this.cboDelimiter = new Janus.Windows.EditControls.UIComboBox();
			this.cboDelimiter.SelectedIndexChanged += new System.EventHandler(this.cboDelimiter_SelectedIndexChanged);
			this.Label1 = new System.Windows.Forms.Label();
			this.chkQuotes = new Janus.Windows.EditControls.UICheckBox();
			this.chkFieldnames = new Janus.Windows.EditControls.UICheckBox();
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox1).BeginInit();
			this.UiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox2).BeginInit();
			this.UiGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdOK
			// 
			this.cmdOK.AccessibleDescription = resources.GetString("cmdOK.AccessibleDescription");
			this.cmdOK.AccessibleName = resources.GetString("cmdOK.AccessibleName");
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdOK.Anchor")));
			this.cmdOK.AssociatedUICommand = resources.GetString("cmdOK.AssociatedUICommand");
			this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdOK.BackgroundImage")));
			this.cmdOK.DisabledImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.DisabledImageIndex"));
			this.cmdOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdOK.Dock")));
			this.cmdOK.Enabled = System.Convert.ToBoolean(resources.GetObject("cmdOK.Enabled"));
			this.cmdOK.Font = ((System.Drawing.Font)(resources.GetObject("cmdOK.Font")));
			this.cmdOK.HotImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.HotImageIndex"));
			this.cmdOK.ImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.ImageIndex"));
			this.cmdOK.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdOK.ImageSize")));
			this.cmdOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdOK.ImeMode")));
			this.cmdOK.Location = ((System.Drawing.Point)(resources.GetObject("cmdOK.Location")));
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.PressedImageIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.PressedImageIndex"));
			this.cmdOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdOK.RightToLeft")));
			this.cmdOK.Size = ((System.Drawing.Size)(resources.GetObject("cmdOK.Size")));
			this.cmdOK.TabIndex = System.Convert.ToInt32(resources.GetObject("cmdOK.TabIndex"));
			this.cmdOK.Text = resources.GetString("cmdOK.Text");
			this.cmdOK.ToolTipText = resources.GetString("cmdOK.ToolTipText");
			this.cmdOK.UseThemes = System.Convert.ToBoolean(resources.GetObject("cmdOK.UseThemes"));
			this.cmdOK.Visible = System.Convert.ToBoolean(resources.GetObject("cmdOK.Visible"));
			this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// cmdCancel
			// 
			this.cmdCancel.AccessibleDescription = resources.GetString("cmdCancel.AccessibleDescription");
			this.cmdCancel.AccessibleName = resources.GetString("cmdCancel.AccessibleName");
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdCancel.Anchor")));
			this.cmdCancel.AssociatedUICommand = resources.GetString("cmdCancel.AssociatedUICommand");
			this.cmdCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdCancel.BackgroundImage")));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.DisabledImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.DisabledImageIndex"));
			this.cmdCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdCancel.Dock")));
			this.cmdCancel.Enabled = System.Convert.ToBoolean(resources.GetObject("cmdCancel.Enabled"));
			this.cmdCancel.Font = ((System.Drawing.Font)(resources.GetObject("cmdCancel.Font")));
			this.cmdCancel.HotImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.HotImageIndex"));
			this.cmdCancel.ImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.ImageIndex"));
			this.cmdCancel.ImageSize = ((System.Drawing.Size)(resources.GetObject("cmdCancel.ImageSize")));
			this.cmdCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdCancel.ImeMode")));
			this.cmdCancel.Location = ((System.Drawing.Point)(resources.GetObject("cmdCancel.Location")));
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.PressedImageIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.PressedImageIndex"));
			this.cmdCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdCancel.RightToLeft")));
			this.cmdCancel.Size = ((System.Drawing.Size)(resources.GetObject("cmdCancel.Size")));
			this.cmdCancel.TabIndex = System.Convert.ToInt32(resources.GetObject("cmdCancel.TabIndex"));
			this.cmdCancel.Text = resources.GetString("cmdCancel.Text");
			this.cmdCancel.ToolTipText = resources.GetString("cmdCancel.ToolTipText");
			this.cmdCancel.UseThemes = System.Convert.ToBoolean(resources.GetObject("cmdCancel.UseThemes"));
			this.cmdCancel.Visible = System.Convert.ToBoolean(resources.GetObject("cmdCancel.Visible"));
			this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// UiGroupBox1
			// 
			this.UiGroupBox1.AccessibleDescription = resources.GetString("UiGroupBox1.AccessibleDescription");
			this.UiGroupBox1.AccessibleName = resources.GetString("UiGroupBox1.AccessibleName");
			this.UiGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("UiGroupBox1.Anchor")));
			this.UiGroupBox1.AutoScroll = System.Convert.ToBoolean(resources.GetObject("UiGroupBox1.AutoScroll"));
			this.UiGroupBox1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("UiGroupBox1.AutoScrollMargin")));
			this.UiGroupBox1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("UiGroupBox1.AutoScrollMinSize")));
			this.UiGroupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UiGroupBox1.BackgroundImage")));
			this.UiGroupBox1.Controls.Add(this.optColumnsVisible);
			this.UiGroupBox1.Controls.Add(this.optColumnsAll);
			this.UiGroupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("UiGroupBox1.Dock")));
			this.UiGroupBox1.Enabled = System.Convert.ToBoolean(resources.GetObject("UiGroupBox1.Enabled"));
			this.UiGroupBox1.Font = ((System.Drawing.Font)(resources.GetObject("UiGroupBox1.Font")));
			this.UiGroupBox1.Icon = ((System.Drawing.Icon)(resources.GetObject("UiGroupBox1.Icon")));
			this.UiGroupBox1.Image = ((System.Drawing.Image)(resources.GetObject("UiGroupBox1.Image")));
			this.UiGroupBox1.ImageIndex = System.Convert.ToInt32(resources.GetObject("UiGroupBox1.ImageIndex"));
			this.UiGroupBox1.ImageSize = ((System.Drawing.Size)(resources.GetObject("UiGroupBox1.ImageSize")));
			this.UiGroupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("UiGroupBox1.ImeMode")));
			this.UiGroupBox1.Location = ((System.Drawing.Point)(resources.GetObject("UiGroupBox1.Location")));
			this.UiGroupBox1.Name = "UiGroupBox1";
			this.UiGroupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("UiGroupBox1.RightToLeft")));
			this.UiGroupBox1.Size = ((System.Drawing.Size)(resources.GetObject("UiGroupBox1.Size")));
			this.UiGroupBox1.TabIndex = System.Convert.ToInt32(resources.GetObject("UiGroupBox1.TabIndex"));
			this.UiGroupBox1.Text = resources.GetString("UiGroupBox1.Text");
			this.UiGroupBox1.UseThemes = System.Convert.ToBoolean(resources.GetObject("UiGroupBox1.UseThemes"));
			this.UiGroupBox1.Visible = System.Convert.ToBoolean(resources.GetObject("UiGroupBox1.Visible"));
			this.UiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			// 
			// optColumnsVisible
			// 
			this.optColumnsVisible.AccessibleDescription = resources.GetString("optColumnsVisible.AccessibleDescription");
			this.optColumnsVisible.AccessibleName = resources.GetString("optColumnsVisible.AccessibleName");
			this.optColumnsVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optColumnsVisible.Anchor")));
			this.optColumnsVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optColumnsVisible.BackgroundImage")));
			this.optColumnsVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optColumnsVisible.Dock")));
			this.optColumnsVisible.Enabled = System.Convert.ToBoolean(resources.GetObject("optColumnsVisible.Enabled"));
			this.optColumnsVisible.Font = ((System.Drawing.Font)(resources.GetObject("optColumnsVisible.Font")));
			this.optColumnsVisible.Icon = ((System.Drawing.Icon)(resources.GetObject("optColumnsVisible.Icon")));
			this.optColumnsVisible.Image = ((System.Drawing.Image)(resources.GetObject("optColumnsVisible.Image")));
			this.optColumnsVisible.ImageIndex = System.Convert.ToInt32(resources.GetObject("optColumnsVisible.ImageIndex"));
			this.optColumnsVisible.ImageSize = ((System.Drawing.Size)(resources.GetObject("optColumnsVisible.ImageSize")));
			this.optColumnsVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optColumnsVisible.ImeMode")));
			this.optColumnsVisible.Location = ((System.Drawing.Point)(resources.GetObject("optColumnsVisible.Location")));
			this.optColumnsVisible.Name = "optColumnsVisible";
			this.optColumnsVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optColumnsVisible.RightToLeft")));
			this.optColumnsVisible.Size = ((System.Drawing.Size)(resources.GetObject("optColumnsVisible.Size")));
			this.optColumnsVisible.TabIndex = System.Convert.ToInt32(resources.GetObject("optColumnsVisible.TabIndex"));
			this.optColumnsVisible.Text = resources.GetString("optColumnsVisible.Text");
			this.optColumnsVisible.UseThemes = System.Convert.ToBoolean(resources.GetObject("optColumnsVisible.UseThemes"));
			this.optColumnsVisible.Visible = System.Convert.ToBoolean(resources.GetObject("optColumnsVisible.Visible"));
			this.optColumnsVisible.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// optColumnsAll
			// 
			this.optColumnsAll.AccessibleDescription = resources.GetString("optColumnsAll.AccessibleDescription");
			this.optColumnsAll.AccessibleName = resources.GetString("optColumnsAll.AccessibleName");
			this.optColumnsAll.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("optColumnsAll.Anchor")));
			this.optColumnsAll.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("optColumnsAll.BackgroundImage")));
			this.optColumnsAll.Checked = true;
			this.optColumnsAll.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("optColumnsAll.Dock")));
			this.optColumnsAll.Enabled = System.Convert.ToBoolean(resources.GetObject("optColumnsAll.Enabled"));
			this.optColumnsAll.Font = ((System.Drawing.Font)(resources.GetObject("optColumnsAll.Font")));
			this.optColumnsAll.Icon = ((System.Drawing.Icon)(resources.GetObject("optColumnsAll.Icon")));
			this.optColumnsAll.Image = ((System.Drawing.Image)(resources.GetObject("optColumnsAll.Image")));
			this.optColumnsAll.ImageIndex = System.Convert.ToInt32(resources.GetObject("optColumnsAll.ImageIndex"));
			this.optColumnsAll.ImageSize = ((System.Drawing.Size)(resources.GetObject("optColumnsAll.ImageSize")));
			this.optColumnsAll.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("optColumnsAll.ImeMode")));
			this.optColumnsAll.Location = ((System.Drawing.Point)(resources.GetObject("optColumnsAll.Location")));
			this.optColumnsAll.Name = "optColumnsAll";
			this.optColumnsAll.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("optColumnsAll.RightToLeft")));
			this.optColumnsAll.Size = ((System.Drawing.Size)(resources.GetObject("optColumnsAll.Size")));
			this.optColumnsAll.TabIndex = System.Convert.ToInt32(resources.GetObject("optColumnsAll.TabIndex"));
			this.optColumnsAll.TabStop = true;
			this.optColumnsAll.Text = resources.GetString("optColumnsAll.Text");
			this.optColumnsAll.UseThemes = System.Convert.ToBoolean(resources.GetObject("optColumnsAll.UseThemes"));
			this.optColumnsAll.Visible = System.Convert.ToBoolean(resources.GetObject("optColumnsAll.Visible"));
			this.optColumnsAll.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// UiGroupBox2
			// 
			this.UiGroupBox2.AccessibleDescription = resources.GetString("UiGroupBox2.AccessibleDescription");
			this.UiGroupBox2.AccessibleName = resources.GetString("UiGroupBox2.AccessibleName");
			this.UiGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("UiGroupBox2.Anchor")));
			this.UiGroupBox2.AutoScroll = System.Convert.ToBoolean(resources.GetObject("UiGroupBox2.AutoScroll"));
			this.UiGroupBox2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("UiGroupBox2.AutoScrollMargin")));
			this.UiGroupBox2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("UiGroupBox2.AutoScrollMinSize")));
			this.UiGroupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UiGroupBox2.BackgroundImage")));
			this.UiGroupBox2.Controls.Add(this.Label3);
			this.UiGroupBox2.Controls.Add(this.cboEncoding);
			this.UiGroupBox2.Controls.Add(this.Label2);
			this.UiGroupBox2.Controls.Add(this.txtDelimiter);
			this.UiGroupBox2.Controls.Add(this.cboDelimiter);
			this.UiGroupBox2.Controls.Add(this.Label1);
			this.UiGroupBox2.Controls.Add(this.chkQuotes);
			this.UiGroupBox2.Controls.Add(this.chkFieldnames);
			this.UiGroupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("UiGroupBox2.Dock")));
			this.UiGroupBox2.Enabled = System.Convert.ToBoolean(resources.GetObject("UiGroupBox2.Enabled"));
			this.UiGroupBox2.Font = ((System.Drawing.Font)(resources.GetObject("UiGroupBox2.Font")));
			this.UiGroupBox2.Icon = ((System.Drawing.Icon)(resources.GetObject("UiGroupBox2.Icon")));
			this.UiGroupBox2.Image = ((System.Drawing.Image)(resources.GetObject("UiGroupBox2.Image")));
			this.UiGroupBox2.ImageIndex = System.Convert.ToInt32(resources.GetObject("UiGroupBox2.ImageIndex"));
			this.UiGroupBox2.ImageSize = ((System.Drawing.Size)(resources.GetObject("UiGroupBox2.ImageSize")));
			this.UiGroupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("UiGroupBox2.ImeMode")));
			this.UiGroupBox2.Location = ((System.Drawing.Point)(resources.GetObject("UiGroupBox2.Location")));
			this.UiGroupBox2.Name = "UiGroupBox2";
			this.UiGroupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("UiGroupBox2.RightToLeft")));
			this.UiGroupBox2.Size = ((System.Drawing.Size)(resources.GetObject("UiGroupBox2.Size")));
			this.UiGroupBox2.TabIndex = System.Convert.ToInt32(resources.GetObject("UiGroupBox2.TabIndex"));
			this.UiGroupBox2.Text = resources.GetString("UiGroupBox2.Text");
			this.UiGroupBox2.UseThemes = System.Convert.ToBoolean(resources.GetObject("UiGroupBox2.UseThemes"));
			this.UiGroupBox2.Visible = System.Convert.ToBoolean(resources.GetObject("UiGroupBox2.Visible"));
			this.UiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
			// 
			// Label3
			// 
			this.Label3.AccessibleDescription = resources.GetString("Label3.AccessibleDescription");
			this.Label3.AccessibleName = resources.GetString("Label3.AccessibleName");
			this.Label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Label3.Anchor")));
			this.Label3.AutoSize = System.Convert.ToBoolean(resources.GetObject("Label3.AutoSize"));
			this.Label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Label3.Dock")));
			this.Label3.Enabled = System.Convert.ToBoolean(resources.GetObject("Label3.Enabled"));
			this.Label3.Font = ((System.Drawing.Font)(resources.GetObject("Label3.Font")));
			this.Label3.Image = ((System.Drawing.Image)(resources.GetObject("Label3.Image")));
			this.Label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Label3.ImageAlign")));
			this.Label3.ImageIndex = System.Convert.ToInt32(resources.GetObject("Label3.ImageIndex"));
			this.Label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Label3.ImeMode")));
			this.Label3.Location = ((System.Drawing.Point)(resources.GetObject("Label3.Location")));
			this.Label3.Name = "Label3";
			this.Label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Label3.RightToLeft")));
			this.Label3.Size = ((System.Drawing.Size)(resources.GetObject("Label3.Size")));
			this.Label3.TabIndex = System.Convert.ToInt32(resources.GetObject("Label3.TabIndex"));
			this.Label3.Text = resources.GetString("Label3.Text");
			this.Label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Label3.TextAlign")));
			this.Label3.Visible = System.Convert.ToBoolean(resources.GetObject("Label3.Visible"));
			// 
			// cboEncoding
			// 
			this.cboEncoding.AccessibleDescription = resources.GetString("cboEncoding.AccessibleDescription");
			this.cboEncoding.AccessibleName = resources.GetString("cboEncoding.AccessibleName");
			this.cboEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboEncoding.Anchor")));
			this.cboEncoding.AutoSize = System.Convert.ToBoolean(resources.GetObject("cboEncoding.AutoSize"));
			this.cboEncoding.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboEncoding.BackgroundImage")));
			this.cboEncoding.CharacterCasing = ((System.Windows.Forms.CharacterCasing)(resources.GetObject("cboEncoding.CharacterCasing")));
			this.cboEncoding.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cboEncoding.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboEncoding.Dock")));
			this.cboEncoding.DropListFont = ((System.Drawing.Font)(resources.GetObject("cboEncoding.DropListFont")));
			this.cboEncoding.Enabled = System.Convert.ToBoolean(resources.GetObject("cboEncoding.Enabled"));
			this.cboEncoding.Font = ((System.Drawing.Font)(resources.GetObject("cboEncoding.Font")));
			this.cboEncoding.HasImage = System.Convert.ToBoolean(resources.GetObject("cboEncoding.HasImage"));
			this.cboEncoding.HasText = System.Convert.ToBoolean(resources.GetObject("cboEncoding.HasText"));
			this.cboEncoding.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("cboEncoding.ImageList")));
			this.cboEncoding.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboEncoding.ImeMode")));
			this.cboEncoding.IncludeLiterals = System.Convert.ToBoolean(resources.GetObject("cboEncoding.IncludeLiterals"));
			this.cboEncoding.Location = ((System.Drawing.Point)(resources.GetObject("cboEncoding.Location")));
			this.cboEncoding.Name = "cboEncoding";
			this.cboEncoding.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboEncoding.RightToLeft")));
			this.cboEncoding.Size = ((System.Drawing.Size)(resources.GetObject("cboEncoding.Size")));
			this.cboEncoding.TabIndex = System.Convert.ToInt32(resources.GetObject("cboEncoding.TabIndex"));
			this.cboEncoding.Text = resources.GetString("cboEncoding.Text");
			this.cboEncoding.UseThemes = System.Convert.ToBoolean(resources.GetObject("cboEncoding.UseThemes"));
			this.cboEncoding.Visible = System.Convert.ToBoolean(resources.GetObject("cboEncoding.Visible"));
			this.cboEncoding.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// Label2
			// 
			this.Label2.AccessibleDescription = resources.GetString("Label2.AccessibleDescription");
			this.Label2.AccessibleName = resources.GetString("Label2.AccessibleName");
			this.Label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Label2.Anchor")));
			this.Label2.AutoSize = System.Convert.ToBoolean(resources.GetObject("Label2.AutoSize"));
			this.Label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Label2.Dock")));
			this.Label2.Enabled = System.Convert.ToBoolean(resources.GetObject("Label2.Enabled"));
			this.Label2.Font = ((System.Drawing.Font)(resources.GetObject("Label2.Font")));
			this.Label2.Image = ((System.Drawing.Image)(resources.GetObject("Label2.Image")));
			this.Label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Label2.ImageAlign")));
			this.Label2.ImageIndex = System.Convert.ToInt32(resources.GetObject("Label2.ImageIndex"));
			this.Label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Label2.ImeMode")));
			this.Label2.Location = ((System.Drawing.Point)(resources.GetObject("Label2.Location")));
			this.Label2.Name = "Label2";
			this.Label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Label2.RightToLeft")));
			this.Label2.Size = ((System.Drawing.Size)(resources.GetObject("Label2.Size")));
			this.Label2.TabIndex = System.Convert.ToInt32(resources.GetObject("Label2.TabIndex"));
			this.Label2.Text = resources.GetString("Label2.Text");
			this.Label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Label2.TextAlign")));
			this.Label2.Visible = System.Convert.ToBoolean(resources.GetObject("Label2.Visible"));
			// 
			// txtDelimiter
			// 
			this.txtDelimiter.AccessibleDescription = resources.GetString("txtDelimiter.AccessibleDescription");
			this.txtDelimiter.AccessibleName = resources.GetString("txtDelimiter.AccessibleName");
			this.txtDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDelimiter.Anchor")));
			this.txtDelimiter.AutoScroll = System.Convert.ToBoolean(resources.GetObject("txtDelimiter.AutoScroll"));
			this.txtDelimiter.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("txtDelimiter.AutoScrollMargin")));
			this.txtDelimiter.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("txtDelimiter.AutoScrollMinSize")));
			this.txtDelimiter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDelimiter.BackgroundImage")));
			this.txtDelimiter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDelimiter.Dock")));
			this.txtDelimiter.Enabled = System.Convert.ToBoolean(resources.GetObject("txtDelimiter.Enabled"));
			this.txtDelimiter.Font = ((System.Drawing.Font)(resources.GetObject("txtDelimiter.Font")));
			this.txtDelimiter.Image = ((System.Drawing.Image)(resources.GetObject("txtDelimiter.Image")));
			this.txtDelimiter.ImageIndex = System.Convert.ToInt32(resources.GetObject("txtDelimiter.ImageIndex"));
			this.txtDelimiter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDelimiter.ImeMode")));
			this.txtDelimiter.Location = ((System.Drawing.Point)(resources.GetObject("txtDelimiter.Location")));
			this.txtDelimiter.Name = "txtDelimiter";
			this.txtDelimiter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDelimiter.RightToLeft")));
			this.txtDelimiter.Size = ((System.Drawing.Size)(resources.GetObject("txtDelimiter.Size")));
			this.txtDelimiter.TabIndex = System.Convert.ToInt32(resources.GetObject("txtDelimiter.TabIndex"));
			this.txtDelimiter.Text = resources.GetString("txtDelimiter.Text");
			this.txtDelimiter.TextAlignment = Janus.Windows.GridEX.TextAlignment.Left;
			this.txtDelimiter.Visible = System.Convert.ToBoolean(resources.GetObject("txtDelimiter.Visible"));
			this.txtDelimiter.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// cboDelimiter
			// 
			this.cboDelimiter.AccessibleDescription = resources.GetString("cboDelimiter.AccessibleDescription");
			this.cboDelimiter.AccessibleName = resources.GetString("cboDelimiter.AccessibleName");
			this.cboDelimiter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cboDelimiter.Anchor")));
			this.cboDelimiter.AutoSize = System.Convert.ToBoolean(resources.GetObject("cboDelimiter.AutoSize"));
			this.cboDelimiter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cboDelimiter.BackgroundImage")));
			this.cboDelimiter.CharacterCasing = ((System.Windows.Forms.CharacterCasing)(resources.GetObject("cboDelimiter.CharacterCasing")));
			this.cboDelimiter.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this.cboDelimiter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cboDelimiter.Dock")));
			this.cboDelimiter.DropListFont = ((System.Drawing.Font)(resources.GetObject("cboDelimiter.DropListFont")));
			this.cboDelimiter.Enabled = System.Convert.ToBoolean(resources.GetObject("cboDelimiter.Enabled"));
			this.cboDelimiter.Font = ((System.Drawing.Font)(resources.GetObject("cboDelimiter.Font")));
			this.cboDelimiter.HasImage = System.Convert.ToBoolean(resources.GetObject("cboDelimiter.HasImage"));
			this.cboDelimiter.HasText = System.Convert.ToBoolean(resources.GetObject("cboDelimiter.HasText"));
			this.cboDelimiter.ImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("cboDelimiter.ImageList")));
			this.cboDelimiter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cboDelimiter.ImeMode")));
			this.cboDelimiter.IncludeLiterals = System.Convert.ToBoolean(resources.GetObject("cboDelimiter.IncludeLiterals"));
			this.cboDelimiter.Location = ((System.Drawing.Point)(resources.GetObject("cboDelimiter.Location")));
			this.cboDelimiter.Name = "cboDelimiter";
			this.cboDelimiter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cboDelimiter.RightToLeft")));
			this.cboDelimiter.Size = ((System.Drawing.Size)(resources.GetObject("cboDelimiter.Size")));
			this.cboDelimiter.TabIndex = System.Convert.ToInt32(resources.GetObject("cboDelimiter.TabIndex"));
			this.cboDelimiter.Text = resources.GetString("cboDelimiter.Text");
			this.cboDelimiter.UseThemes = System.Convert.ToBoolean(resources.GetObject("cboDelimiter.UseThemes"));
			this.cboDelimiter.Visible = System.Convert.ToBoolean(resources.GetObject("cboDelimiter.Visible"));
			this.cboDelimiter.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// Label1
			// 
			this.Label1.AccessibleDescription = resources.GetString("Label1.AccessibleDescription");
			this.Label1.AccessibleName = resources.GetString("Label1.AccessibleName");
			this.Label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Label1.Anchor")));
			this.Label1.AutoSize = System.Convert.ToBoolean(resources.GetObject("Label1.AutoSize"));
			this.Label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Label1.Dock")));
			this.Label1.Enabled = System.Convert.ToBoolean(resources.GetObject("Label1.Enabled"));
			this.Label1.Font = ((System.Drawing.Font)(resources.GetObject("Label1.Font")));
			this.Label1.Image = ((System.Drawing.Image)(resources.GetObject("Label1.Image")));
			this.Label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Label1.ImageAlign")));
			this.Label1.ImageIndex = System.Convert.ToInt32(resources.GetObject("Label1.ImageIndex"));
			this.Label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Label1.ImeMode")));
			this.Label1.Location = ((System.Drawing.Point)(resources.GetObject("Label1.Location")));
			this.Label1.Name = "Label1";
			this.Label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Label1.RightToLeft")));
			this.Label1.Size = ((System.Drawing.Size)(resources.GetObject("Label1.Size")));
			this.Label1.TabIndex = System.Convert.ToInt32(resources.GetObject("Label1.TabIndex"));
			this.Label1.Text = resources.GetString("Label1.Text");
			this.Label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Label1.TextAlign")));
			this.Label1.Visible = System.Convert.ToBoolean(resources.GetObject("Label1.Visible"));
			// 
			// chkQuotes
			// 
			this.chkQuotes.AccessibleDescription = resources.GetString("chkQuotes.AccessibleDescription");
			this.chkQuotes.AccessibleName = resources.GetString("chkQuotes.AccessibleName");
			this.chkQuotes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkQuotes.Anchor")));
			this.chkQuotes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkQuotes.BackgroundImage")));
			this.chkQuotes.Checked = true;
			this.chkQuotes.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkQuotes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkQuotes.Dock")));
			this.chkQuotes.Enabled = System.Convert.ToBoolean(resources.GetObject("chkQuotes.Enabled"));
			this.chkQuotes.Font = ((System.Drawing.Font)(resources.GetObject("chkQuotes.Font")));
			this.chkQuotes.Icon = ((System.Drawing.Icon)(resources.GetObject("chkQuotes.Icon")));
			this.chkQuotes.Image = ((System.Drawing.Image)(resources.GetObject("chkQuotes.Image")));
			this.chkQuotes.ImageIndex = System.Convert.ToInt32(resources.GetObject("chkQuotes.ImageIndex"));
			this.chkQuotes.ImageSize = ((System.Drawing.Size)(resources.GetObject("chkQuotes.ImageSize")));
			this.chkQuotes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkQuotes.ImeMode")));
			this.chkQuotes.Location = ((System.Drawing.Point)(resources.GetObject("chkQuotes.Location")));
			this.chkQuotes.Name = "chkQuotes";
			this.chkQuotes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkQuotes.RightToLeft")));
			this.chkQuotes.Size = ((System.Drawing.Size)(resources.GetObject("chkQuotes.Size")));
			this.chkQuotes.TabIndex = System.Convert.ToInt32(resources.GetObject("chkQuotes.TabIndex"));
			this.chkQuotes.Text = resources.GetString("chkQuotes.Text");
			this.chkQuotes.UseThemes = System.Convert.ToBoolean(resources.GetObject("chkQuotes.UseThemes"));
			this.chkQuotes.Visible = System.Convert.ToBoolean(resources.GetObject("chkQuotes.Visible"));
			this.chkQuotes.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// chkFieldnames
			// 
			this.chkFieldnames.AccessibleDescription = resources.GetString("chkFieldnames.AccessibleDescription");
			this.chkFieldnames.AccessibleName = resources.GetString("chkFieldnames.AccessibleName");
			this.chkFieldnames.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("chkFieldnames.Anchor")));
			this.chkFieldnames.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("chkFieldnames.BackgroundImage")));
			this.chkFieldnames.Checked = true;
			this.chkFieldnames.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFieldnames.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("chkFieldnames.Dock")));
			this.chkFieldnames.Enabled = System.Convert.ToBoolean(resources.GetObject("chkFieldnames.Enabled"));
			this.chkFieldnames.Font = ((System.Drawing.Font)(resources.GetObject("chkFieldnames.Font")));
			this.chkFieldnames.Icon = ((System.Drawing.Icon)(resources.GetObject("chkFieldnames.Icon")));
			this.chkFieldnames.Image = ((System.Drawing.Image)(resources.GetObject("chkFieldnames.Image")));
			this.chkFieldnames.ImageIndex = System.Convert.ToInt32(resources.GetObject("chkFieldnames.ImageIndex"));
			this.chkFieldnames.ImageSize = ((System.Drawing.Size)(resources.GetObject("chkFieldnames.ImageSize")));
			this.chkFieldnames.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("chkFieldnames.ImeMode")));
			this.chkFieldnames.Location = ((System.Drawing.Point)(resources.GetObject("chkFieldnames.Location")));
			this.chkFieldnames.Name = "chkFieldnames";
			this.chkFieldnames.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("chkFieldnames.RightToLeft")));
			this.chkFieldnames.Size = ((System.Drawing.Size)(resources.GetObject("chkFieldnames.Size")));
			this.chkFieldnames.TabIndex = System.Convert.ToInt32(resources.GetObject("chkFieldnames.TabIndex"));
			this.chkFieldnames.Text = resources.GetString("chkFieldnames.Text");
			this.chkFieldnames.UseThemes = System.Convert.ToBoolean(resources.GetObject("chkFieldnames.UseThemes"));
			this.chkFieldnames.Visible = System.Convert.ToBoolean(resources.GetObject("chkFieldnames.Visible"));
			this.chkFieldnames.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			// 
			// frmCSVExportOptions
			// 
			this.AcceptButton = this.cmdOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = System.Convert.ToBoolean(resources.GetObject("$this.AutoScroll"));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.cmdCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.UiGroupBox2);
			this.Controls.Add(this.UiGroupBox1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Enabled = System.Convert.ToBoolean(resources.GetObject("$this.Enabled"));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmCSVExportOptions";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox1).EndInit();
			this.UiGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.UiGroupBox2).EndInit();
			this.UiGroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmCSVExportOptions_Load(System.Object sender, System.EventArgs e)
		{
			// The item order below must match the index switches in Delimiter, Encoding and
			// bASCII, and the index-4 checks.
			txtDelimiter.Enabled = false;
			cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVKomma"));
			cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVSemikolon"));
			cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVTabulator"));
			cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVPipe"));
			cboDelimiter.Items.Add(modGlobal.RM.GetString("CSVOther"));
			cboDelimiter.SelectedIndex = 0;
			cboEncoding.Items.Add("ANSI (Standard)");
			cboEncoding.Items.Add("ASCII (DOS)");
			cboEncoding.Items.Add("Unicode");
			cboEncoding.SelectedIndex = 0;
		}

		private void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
			if (IsValid() == false)
			{
				return;
			}
			bOK = true;
			this.Close();
		}

		private bool IsValid()
		{
			// Only the custom entry is validated, and the untrimmed text is what gets tested.
			if (cboDelimiter.SelectedIndex == 4 && txtDelimiter.Text == "")
			{
				modGlobal.ErrMsgBox(modGlobal.RM.GetString("CSVS1"));
				txtDelimiter.Focus();
				return false;
			}
			return true;
		}

		private void cboDelimiter_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Mirrors the Delimiter setter, so the text box is editable only while the custom
			// entry is selected.
			txtDelimiter.Enabled = cboDelimiter.SelectedIndex == 4;
		}
	}
}
