using System;
using System.Drawing;
using System.Windows.Forms;

namespace BulkMailer
{
	/// <summary>
	/// Asked by KSGridMain when a record could not be saved because someone else changed it since
	/// it was read: bOK keeps the user's values (overwrite), otherwise the row is read again.
	/// </summary>
	public class frmConcurrencyMsg : Form
	{
		public enum ConcurrencyMethods
		{
			ccmUpdated
		}

		public ConcurrencyMethods ConcurrencyMethod;

		internal Button cmdOK;
		internal Button cmdCancel;

		public bool bOK = false;

		public frmConcurrencyMsg()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Label lblMessage = new Label();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			lblMessage.Text = "This record has been changed by another user since you read it.\r\n\r\nOverwrite it with your changes, or discard your changes and read the record again?";
			lblMessage.SetBounds(12, 12, 360, 70);
			this.cmdOK.Text = "Overwrite";
			this.cmdOK.SetBounds(196, 90, 85, 23);
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Text = "Read again";
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.SetBounds(287, 90, 85, 23);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(384, 125);
			this.Controls.AddRange(new Control[] { lblMessage, this.cmdOK, this.cmdCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmConcurrencyMsg";
			this.Text = "Concurrency";
			this.ResumeLayout(false);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}
	}
}
