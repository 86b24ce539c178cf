/*
 * Shows a dialog for entering search criteria for address records and turns them into either a
 * grid filter or a SQL condition string. A single all-fields box, when filled, overrides the four
 * single-field boxes and disables them. The three option buttons pick the match mode: contains,
 * begins with, or equality. The OK and duplicates buttons set the public flags and close the form.
 * The caller reads bOK afterwards and then calls ApplyFilter, GetFilterCondition or GetSQL, which
 * read the controls still held by the closed form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace BulkMailer
{
	/// <summary>
	/// Summary description for frmSelectRecords.
	/// </summary>
	public class frmSelectRecords : KS.VisualStyles.VistaWindow
	{
		/// <summary>
		/// bOK is true only after OK or duplicates was clicked, so cancelling leaves it false.
		/// bDoublettes makes GetSQL add the duplicate-email clause. Load resets both flags each
		/// time the form is shown.
		/// </summary>
		public bool bOK = false, bDoublettes = false;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
		/// <summary>
		/// optSearch0 means contains and optSearch1 means begins with; any other state, including
		/// optSearch2, falls through to equality in both builders.
		/// </summary>
		internal Janus.Windows.EditControls.UIRadioButton optSearch2;
		internal Janus.Windows.EditControls.UIRadioButton optSearch1;
		internal Janus.Windows.EditControls.UIRadioButton optSearch0;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
		private Janus.Windows.GridEX.EditControls.EditBox txtAllFields;
		private System.Windows.Forms.Label label6;

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        internal Janus.Windows.EditControls.UIButton cmdHelp;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal Janus.Windows.GridEX.EditControls.EditBox txtName;
        internal Janus.Windows.GridEX.EditControls.EditBox txtVorname;
        internal Janus.Windows.GridEX.EditControls.EditBox txtEMail;
        internal Janus.Windows.GridEX.EditControls.EditBox txtFirma;
        internal Janus.Windows.EditControls.UIButton cmdReset;
        internal Janus.Windows.EditControls.UIButton cmdDupes;
        internal Janus.Windows.EditControls.UIGroupBox grpSelect;

        public frmSelectRecords()
		{
			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Required to release styles that may have been applied to this form
				this.RemoveStyles();

				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectRecords));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdReset = new Janus.Windows.EditControls.UIButton();
            this.cmdDupes = new Janus.Windows.EditControls.UIButton();
            this.grpSelect = new Janus.Windows.EditControls.UIGroupBox();
            this.txtAllFields = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.txtEMail = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtFirma = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtVorname = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txtName = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.optSearch2 = new Janus.Windows.EditControls.UIRadioButton();
            this.optSearch1 = new Janus.Windows.EditControls.UIRadioButton();
            this.optSearch0 = new Janus.Windows.EditControls.UIRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelect)).BeginInit();
            this.grpSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdReset
            // 
            resources.ApplyResources(this.cmdReset, "cmdReset");
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
            // 
            // cmdDupes
            // 
            resources.ApplyResources(this.cmdDupes, "cmdDupes");
            this.cmdDupes.Name = "cmdDupes";
            this.cmdDupes.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmdDupes.Click += new System.EventHandler(this.cmdDupes_Click);
            // 
            // grpSelect
            // 
            this.grpSelect.Controls.Add(this.txtAllFields);
            this.grpSelect.Controls.Add(this.uiGroupBox2);
            this.grpSelect.Controls.Add(this.txtEMail);
            this.grpSelect.Controls.Add(this.txtFirma);
            this.grpSelect.Controls.Add(this.txtVorname);
            this.grpSelect.Controls.Add(this.txtName);
            this.grpSelect.Controls.Add(this.label6);
            this.grpSelect.Controls.Add(this.Label5);
            this.grpSelect.Controls.Add(this.Label4);
            this.grpSelect.Controls.Add(this.Label3);
            this.grpSelect.Controls.Add(this.Label2);
            resources.ApplyResources(this.grpSelect, "grpSelect");
            this.grpSelect.Name = "grpSelect";
            this.grpSelect.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // txtAllFields
            // 
            resources.ApplyResources(this.txtAllFields, "txtAllFields");
            this.txtAllFields.Name = "txtAllFields";
            this.txtAllFields.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.txtAllFields.TextChanged += new System.EventHandler(this.txtAllFields_TextChanged);
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.FrameStyle = Janus.Windows.EditControls.FrameStyle.Top;
            resources.ApplyResources(this.uiGroupBox2, "uiGroupBox2");
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // txtEMail
            // 
            resources.ApplyResources(this.txtEMail, "txtEMail");
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtEMail.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txtFirma
            // 
            resources.ApplyResources(this.txtFirma, "txtFirma");
            this.txtFirma.Name = "txtFirma";
            this.txtFirma.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtFirma.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txtVorname
            // 
            resources.ApplyResources(this.txtVorname, "txtVorname");
            this.txtVorname.Name = "txtVorname";
            this.txtVorname.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtVorname.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txtName.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.optSearch2);
            this.uiGroupBox1.Controls.Add(this.optSearch1);
            this.uiGroupBox1.Controls.Add(this.optSearch0);
            resources.ApplyResources(this.uiGroupBox1, "uiGroupBox1");
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // optSearch2
            // 
            resources.ApplyResources(this.optSearch2, "optSearch2");
            this.optSearch2.Name = "optSearch2";
            this.optSearch2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // optSearch1
            // 
            resources.ApplyResources(this.optSearch1, "optSearch1");
            this.optSearch1.Name = "optSearch1";
            this.optSearch1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // optSearch0
            // 
            resources.ApplyResources(this.optSearch0, "optSearch0");
            this.optSearch0.Checked = true;
            this.optSearch0.Name = "optSearch0";
            this.optSearch0.TabStop = true;
            this.optSearch0.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // frmSelectRecords
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.grpSelect);
            this.Controls.Add(this.cmdDupes);
            this.Controls.Add(this.cmdReset);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectRecords";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmSelectRecords_Activated);
            this.Load += new System.EventHandler(this.frmSelectRecords_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpSelect)).EndInit();
            this.grpSelect.ResumeLayout(false);
            this.grpSelect.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private void frmSelectRecords_Load(object sender, System.EventArgs e)
		{
			bOK = false;
			bDoublettes = false;
			EnableControls();
		}

		private void frmSelectRecords_Activated(object sender, System.EventArgs e)
		{
			// Refocuses the all-fields box on every activation, but only while it is enabled. It
			// is always enabled, because EnableControls only ever toggles the four single-field
			// boxes.
			if (txtAllFields.Enabled)
			{
				if (txtAllFields.Text != "")
					txtAllFields.SelectAll();
				txtAllFields.Focus();
			}
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			bDoublettes = false;
			bOK = true;
			this.Close();
		}

		private void cmdDupes_Click(object sender, System.EventArgs e)
		{
			bDoublettes = true;
			bOK = true;
			this.Close();
		}

		/// <summary>
		/// With all-fields text, ORs one condition for every column whose DataTypeCode is String.
		/// Otherwise it ANDs conditions for the filled single fields only. With nothing entered,
		/// the returned condition holds no sub-conditions.
		/// </summary>
		public Janus.Windows.GridEX.GridEXFilterCondition GetFilterCondition(Janus.Windows.GridEX.GridEX GRD)
		{
			Janus.Windows.GridEX.GridEXFilterCondition GRDFC=null;
			Janus.Windows.GridEX.ConditionOperator Op;

			if (optSearch0.Checked)
				Op = Janus.Windows.GridEX.ConditionOperator.Contains;
			else if (optSearch1.Checked)
				Op = Janus.Windows.GridEX.ConditionOperator.BeginsWith;
			else 
				Op = Janus.Windows.GridEX.ConditionOperator.Equal;

			GRDFC = new Janus.Windows.GridEX.GridEXFilterCondition();

			if (txtAllFields.Text.Length > 0)
			{
				Janus.Windows.GridEX.LogicalOperator LogOp = Janus.Windows.GridEX.LogicalOperator.Or;
				foreach (Janus.Windows.GridEX.GridEXColumn GRDCol in GRD.RootTable.Columns)
				{
					if (GRDCol.DataTypeCode==TypeCode.String)
						GRDFC.AddCondition(LogOp, new Janus.Windows.GridEX.GridEXFilterCondition(GRDCol, Op, txtAllFields.Text));
				}
			}
			else
			{
				Janus.Windows.GridEX.LogicalOperator LogOp = Janus.Windows.GridEX.LogicalOperator.And;
				if (txtName.Text!="")
					GRDFC.AddCondition(LogOp, new Janus.Windows.GridEX.GridEXFilterCondition(GRD.RootTable.Columns["LastName"], Op, txtName.Text));
				if (txtVorname.Text!="")
					GRDFC.AddCondition(LogOp, new Janus.Windows.GridEX.GridEXFilterCondition(GRD.RootTable.Columns["FirstName"], Op, txtVorname.Text));
                if (txtFirma.Text != "")
                    GRDFC.AddCondition(LogOp, new Janus.Windows.GridEX.GridEXFilterCondition(GRD.RootTable.Columns["Business_Company"], Op, txtFirma.Text));
				if (txtEMail.Text!="")
					GRDFC.AddCondition(LogOp, new Janus.Windows.GridEX.GridEXFilterCondition(GRD.RootTable.Columns["Email"], Op, txtEMail.Text));
			}
			return GRDFC;
		}//public Janus.Windows.GridEX.GridEXFilterCondition GetFilterCondition

		public void ApplyFilter(Janus.Windows.GridEX.GridEX GRD)
		{
			Janus.Windows.GridEX.GridEXFilterCondition GRDFC = GetFilterCondition(GRD);
			GRD.RootTable.ApplyFilter(GRDFC);
		}

		/// <summary>
		/// Skips an empty value, and puts strBool in front only when S already holds a term.
		/// Example with optSearch1 and S "(LastName LIKE 'a%')": adding FirstName with " AND "
		/// yields "(LastName LIKE 'a%') AND (FirstName LIKE 'b%')", where a and b stand for the
		/// values as returned by DoubleQuotes.
		/// </summary>
		private void AddSQLField(ref string S, string strBool, string Field, string val)
		{
			if (val!="")
			{
				if (S!="")
					S=S+strBool;
				if (optSearch0.Checked)
					S=S+"("+Field+" LIKE '%"+ KS.Common.Strings.DoubleQuotes(val) + "%')";
				else if (optSearch1.Checked)
					S=S+"("+Field+" LIKE '"+ KS.Common.Strings.DoubleQuotes(val) + "%')";
				else
					S=S+"("+Field+"='"+ KS.Common.Strings.DoubleQuotes(val) + "')";
			}
		}

		/// <summary>
		/// Returns a condition without the WHERE keyword, or an empty string when no text was
		/// entered and duplicates were not requested. The all-fields search also covers
		/// DisplayName, which the single fields do not.
		/// </summary>
		public string GetSQL()
		{
			string S="";
			if (txtAllFields.Text != "")
			{
				string strBool=" OR ";
				AddSQLField(ref S, strBool, "LastName", txtAllFields.Text);
				AddSQLField(ref S, strBool, "FirstName", txtAllFields.Text);
				AddSQLField(ref S, strBool, "Business_Company", txtAllFields.Text);
				AddSQLField(ref S, strBool, "EMail", txtAllFields.Text);
				AddSQLField(ref S, strBool, "DisplayName", txtAllFields.Text);
			}
			else
			{
				string strBool=" AND ";
				AddSQLField(ref S, strBool, "LastName", txtName.Text);
				AddSQLField(ref S, strBool, "FirstName", txtVorname.Text);
				AddSQLField(ref S, strBool, "Business_Company", txtFirma.Text);
                AddSQLField(ref S, strBool, "EMail", txtEMail.Text);
			}
			// Wrapping the group in parentheses keeps the duplicate clause applied to the whole OR
			// group. Without it, AND would bind tighter and attach the clause to the last OR term
			// only.
			if (S!="")
				S="(" + S + ")";

			if (bDoublettes)
			{
				if (S!="")
					S += " AND ";
				// Keeps only rows whose EMail occurs more than once in Adressen.
				S += "(Adressen.EMail In (SELECT Adressen.EMail FROM Adressen GROUP BY Adressen.EMail HAVING (Count(Adressen.EMail)>1)))";
			}

			return S;
		}

		private void cmdReset_Click(object sender, System.EventArgs e)
		{
			// Chained assignment clears all five boxes. EnableControls is then called directly, so
			// the single fields are re-enabled whether or not a TextChanged event fires.
			txtAllFields.Text=txtName.Text=txtVorname.Text=txtFirma.Text=txtEMail.Text = "";
			optSearch0.Checked = true;
			EnableControls();
		}

		private void txtAllFields_TextChanged(object sender, System.EventArgs e)
		{
			EnableControls();
		}

		private void EnableControls()
		{
			// Disabling leaves the single-field text in place. Both builders ignore that text
			// anyway while the all-fields box is non-empty.
			bool bEnable = (txtAllFields.Text.Length == 0);
			txtEMail.Enabled = bEnable;
			txtFirma.Enabled = bEnable;
			txtName.Enabled = bEnable;
			txtVorname.Enabled = bEnable;
		}


	}
}
