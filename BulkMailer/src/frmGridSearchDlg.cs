using System;
using System.Drawing;
using System.Windows.Forms;

namespace BulkMailer
{
	/// <summary>
	/// Search dialog of KSGridMain: the text, where it must stand in a cell and whether case counts.
	/// </summary>
	public class frmGridSearchDlg : Form
	{
		// The numbers are stored in the grid's INI file (Settings/SearchOption).
		public enum SearchOptions
		{
			soImFeld = 1,
			soFeldAnfang = 2,
			soGanzesFeld = 3
		}

		internal TextBox txtSearch;
		internal RadioButton optImFeld;
		internal RadioButton optFeldAnfang;
		internal RadioButton optGanzesFeld;
		internal CheckBox chkCaseSensitive;
		internal Button cmdOK;
		internal Button cmdCancel;

		/// <summary>
		/// Turns true only through OK. Cancel or Escape leave it false.
		/// </summary>
		public bool bOK = false;

		public frmGridSearchDlg()
		{
			InitializeComponent();
		}

		public bool CaseSensitive
		{
			get { return chkCaseSensitive.Checked; }
			set { chkCaseSensitive.Checked = value; }
		}

		public SearchOptions SearchOption
		{
			get
			{
				if (optFeldAnfang.Checked)
					return SearchOptions.soFeldAnfang;
				if (optGanzesFeld.Checked)
					return SearchOptions.soGanzesFeld;
				return SearchOptions.soImFeld;
			}
			set
			{
				// Any value other than soFeldAnfang or soGanzesFeld, including an undefined
				// number, selects soImFeld. The getter likewise returns soImFeld when neither
				// other button is checked.
				optFeldAnfang.Checked = value == SearchOptions.soFeldAnfang;
				optGanzesFeld.Checked = value == SearchOptions.soGanzesFeld;
				optImFeld.Checked = !optFeldAnfang.Checked && !optGanzesFeld.Checked;
			}
		}

		private void InitializeComponent()
		{
			Label lblSearch = new Label();
			this.txtSearch = new TextBox();
			this.optImFeld = new RadioButton();
			this.optFeldAnfang = new RadioButton();
			this.optGanzesFeld = new RadioButton();
			this.chkCaseSensitive = new CheckBox();
			this.cmdOK = new Button();
			this.cmdCancel = new Button();
			this.SuspendLayout();
			lblSearch.Text = "Find what:";
			lblSearch.SetBounds(12, 15, 80, 20);
			this.txtSearch.SetBounds(95, 12, 225, 20);
			this.optImFeld.Text = "Anywhere in a field";
			this.optImFeld.Checked = true;
			this.optImFeld.SetBounds(95, 40, 225, 20);
			this.optFeldAnfang.Text = "At the start of a field";
			this.optFeldAnfang.SetBounds(95, 62, 225, 20);
			this.optGanzesFeld.Text = "Whole field";
			this.optGanzesFeld.SetBounds(95, 84, 225, 20);
			this.chkCaseSensitive.Text = "Match case";
			this.chkCaseSensitive.SetBounds(95, 110, 225, 20);
			this.cmdOK.Text = "OK";
			this.cmdOK.SetBounds(164, 140, 75, 23);
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.DialogResult = DialogResult.Cancel;
			this.cmdCancel.SetBounds(245, 140, 75, 23);
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new Size(332, 175);
			this.Controls.AddRange(new Control[] { lblSearch, this.txtSearch, this.optImFeld, this.optFeldAnfang, this.optGanzesFeld, this.chkCaseSensitive, this.cmdOK, this.cmdCancel });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "frmGridSearchDlg";
			this.Text = "Search";
			this.ResumeLayout(false);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			bOK = true;
			this.Close();
		}
	}
}
