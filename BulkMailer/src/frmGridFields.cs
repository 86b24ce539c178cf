using System;
using System.Drawing;
using System.Windows.Forms;

namespace BulkMailer
{
	/// <summary>
	/// Field list of KSGridMain: one checked entry per grid column, in column order; checked means
	/// visible.
	/// </summary>
	public class frmGridFields : Form
	{
		internal CheckedListBox lstFields;
		internal Button cmdOK;
		internal Button cmdCancel;

		/// <summary>
		/// Turns true only through OK. Cancel, Escape or the close box leave it false.
		/// </summary>
		public bool bOK = false;

		public frmGridFields()
		{
			InitializeComponent();
		}

		public void AddItem(string Caption, bool Visible)
		{
			lstFields.Items.Add(Caption, Visible);
		}

		private void InitializeComponent()
		{
			this.lstFields = new CheckedListBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			this.lstFields.CheckOnClick = true;
			this.lstFields.IntegralHeight = false;
			this.lstFields.SetBounds(12, 12, 230, 300);
			this.lstFields.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.cmdOK.Text = "OK";
			this.cmdOK.SetBounds(86, 320, 75, 23);
			this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.SetBounds(167, 320, 75, 23);
			this.cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(254, 355);
			this.Controls.AddRange(new Control[] { this.lstFields, this.cmdOK, this.cmdCancel });
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmGridFields";
			this.Text = "Fields";
			this.ResumeLayout(false);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}
	}
}
