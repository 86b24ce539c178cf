using Janus.Windows.UI;
using KS.Common;
using KS.VisualStyles;
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BulkMailer
{
    public class frmSalutations : VistaWindow
    {
        // Members
        private System.ComponentModel.Container components;
        internal Janus.Windows.EditControls.UIButton cmdHelp;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdDefault;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label11;
        internal ListBox lstFields;

        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_U_1;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_U_2;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_U_3;
        internal Janus.Windows.EditControls.UIGroupBox gpUnknown;
        internal Janus.Windows.EditControls.UIGroupBox gpMale;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_M_3;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_M_2;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_M_1;
        internal Janus.Windows.EditControls.UIGroupBox gpFemale;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_W_3;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_W_2;
        internal BulkMailer.Controls.TextBox.DragDropTextBox fld_W_1;
        internal System.Windows.Forms.Label lbl_U_3;
        internal System.Windows.Forms.Label lbl_U_2;
        internal System.Windows.Forms.Label lbl_U_1;
        internal System.Windows.Forms.Label lbl_M_3;
        internal System.Windows.Forms.Label lbl_M_2;
        internal System.Windows.Forms.Label lbl_M_1;
        internal System.Windows.Forms.Label lbl_W_3;
        internal System.Windows.Forms.Label lbl_W_2;
        internal System.Windows.Forms.Label lbl_W_1;

        // Methods
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.RemoveStyles();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSalutations));
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdDefault = new Janus.Windows.EditControls.UIButton();
            this.Label1 = new Label();
            this.gpUnknown = new Janus.Windows.EditControls.UIGroupBox();
            this.fld_U_3 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.fld_U_2 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.fld_U_1 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.lbl_U_3 = new Label();
            this.lbl_U_2 = new Label();
            this.lbl_U_1 = new Label();
            this.gpMale = new Janus.Windows.EditControls.UIGroupBox();
            this.fld_M_3 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.fld_M_2 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.fld_M_1 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.lbl_M_3 = new Label();
            this.lbl_M_2 = new Label();
            this.lbl_M_1 = new Label();
            this.gpFemale = new Janus.Windows.EditControls.UIGroupBox();
            this.fld_W_3 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.fld_W_2 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.fld_W_1 = new BulkMailer.Controls.TextBox.DragDropTextBox();
            this.lbl_W_3 = new Label();
            this.lbl_W_2 = new Label();
            this.lbl_W_1 = new Label();
            this.lstFields = new ListBox();
            this.Label11 = new Label();
            this.gpUnknown.BeginInit();
            this.gpUnknown.SuspendLayout();
            this.gpMale.BeginInit();
            this.gpMale.SuspendLayout();
            this.gpFemale.BeginInit();
            this.gpFemale.SuspendLayout();
            base.SuspendLayout();
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.VisualStyle = VisualStyle.Office2007;
            this.cmdHelp.Click += new EventHandler(this.cmdHelp_Click);
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.VisualStyle = VisualStyle.Office2007;
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.VisualStyle = VisualStyle.Office2007;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            resources.ApplyResources(this.cmdDefault, "cmdDefault");
            this.cmdDefault.Name = "cmdDefault";
            this.cmdDefault.VisualStyle = VisualStyle.Office2007;
            this.cmdDefault.Click += new EventHandler(this.cmdDefault_Click);
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            this.Label1.UseMnemonic = false;
            this.gpUnknown.Controls.Add(this.fld_U_3);
            this.gpUnknown.Controls.Add(this.fld_U_2);
            this.gpUnknown.Controls.Add(this.fld_U_1);
            this.gpUnknown.Controls.Add(this.lbl_U_3);
            this.gpUnknown.Controls.Add(this.lbl_U_2);
            this.gpUnknown.Controls.Add(this.lbl_U_1);
            resources.ApplyResources(this.gpUnknown, "gpUnknown");
            this.gpUnknown.Name = "gpUnknown";
            this.gpUnknown.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            this.fld_U_3.AllowDrop = true;
            resources.ApplyResources(this.fld_U_3, "fld_U_3");
            this.fld_U_3.MaxLength = 255;
            this.fld_U_3.Name = "fld_U_3";
            this.fld_U_3.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_U_3.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_U_3.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_U_3.DragEnter += new DragEventHandler(this.txt_DragEnter);
            this.fld_U_2.AllowDrop = true;
            resources.ApplyResources(this.fld_U_2, "fld_U_2");
            this.fld_U_2.MaxLength = 255;
            this.fld_U_2.Name = "fld_U_2";
            this.fld_U_2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_U_2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_U_2.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_U_2.DragEnter += new DragEventHandler(this.txt_DragEnter);
            this.fld_U_1.AllowDrop = true;
            resources.ApplyResources(this.fld_U_1, "fld_U_1");
            this.fld_U_1.MaxLength = 255;
            this.fld_U_1.Name = "fld_U_1";
            this.fld_U_1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_U_1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_U_1.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_U_1.DragEnter += new DragEventHandler(this.txt_DragEnter);
            resources.ApplyResources(this.lbl_U_3, "lbl_U_3");
            this.lbl_U_3.Name = "lbl_U_3";
            resources.ApplyResources(this.lbl_U_2, "lbl_U_2");
            this.lbl_U_2.Name = "lbl_U_2";
            resources.ApplyResources(this.lbl_U_1, "lbl_U_1");
            this.lbl_U_1.Name = "lbl_U_1";
            this.gpMale.Controls.Add(this.fld_M_3);
            this.gpMale.Controls.Add(this.fld_M_2);
            this.gpMale.Controls.Add(this.fld_M_1);
            this.gpMale.Controls.Add(this.lbl_M_3);
            this.gpMale.Controls.Add(this.lbl_M_2);
            this.gpMale.Controls.Add(this.lbl_M_1);
            resources.ApplyResources(this.gpMale, "gpMale");
            this.gpMale.Name = "gpMale";
            this.gpMale.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            this.fld_M_3.AllowDrop = true;
            resources.ApplyResources(this.fld_M_3, "fld_M_3");
            this.fld_M_3.MaxLength = 255;
            this.fld_M_3.Name = "fld_M_3";
            this.fld_M_3.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_M_3.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_M_3.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_M_3.DragEnter += new DragEventHandler(this.txt_DragEnter);
            this.fld_M_2.AllowDrop = true;
            resources.ApplyResources(this.fld_M_2, "fld_M_2");
            this.fld_M_2.MaxLength = 255;
            this.fld_M_2.Name = "fld_M_2";
            this.fld_M_2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_M_2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_M_2.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_M_2.DragEnter += new DragEventHandler(this.txt_DragEnter);
            this.fld_M_1.AllowDrop = true;
            resources.ApplyResources(this.fld_M_1, "fld_M_1");
            this.fld_M_1.MaxLength = 255;
            this.fld_M_1.Name = "fld_M_1";
            this.fld_M_1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_M_1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_M_1.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_M_1.DragEnter += new DragEventHandler(this.txt_DragEnter);
            resources.ApplyResources(this.lbl_M_3, "lbl_M_3");
            this.lbl_M_3.Name = "lbl_M_3";
            resources.ApplyResources(this.lbl_M_2, "lbl_M_2");
            this.lbl_M_2.Name = "lbl_M_2";
            resources.ApplyResources(this.lbl_M_1, "lbl_M_1");
            this.lbl_M_1.Name = "lbl_M_1";
            this.gpFemale.Controls.Add(this.fld_W_3);
            this.gpFemale.Controls.Add(this.fld_W_2);
            this.gpFemale.Controls.Add(this.fld_W_1);
            this.gpFemale.Controls.Add(this.lbl_W_3);
            this.gpFemale.Controls.Add(this.lbl_W_2);
            this.gpFemale.Controls.Add(this.lbl_W_1);
            resources.ApplyResources(this.gpFemale, "gpFemale");
            this.gpFemale.Name = "gpFemale";
            this.gpFemale.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            this.fld_W_3.AllowDrop = true;
            resources.ApplyResources(this.fld_W_3, "fld_W_3");
            this.fld_W_3.MaxLength = 255;
            this.fld_W_3.Name = "fld_W_3";
            this.fld_W_3.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_W_3.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_W_3.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_W_3.DragEnter += new DragEventHandler(this.txt_DragEnter);
            this.fld_W_2.AllowDrop = true;
            resources.ApplyResources(this.fld_W_2, "fld_W_2");
            this.fld_W_2.MaxLength = 255;
            this.fld_W_2.Name = "fld_W_2";
            this.fld_W_2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_W_2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_W_2.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_W_2.DragEnter += new DragEventHandler(this.txt_DragEnter);
            this.fld_W_1.AllowDrop = true;
            resources.ApplyResources(this.fld_W_1, "fld_W_1");
            this.fld_W_1.MaxLength = 255;
            this.fld_W_1.Name = "fld_W_1";
            this.fld_W_1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.fld_W_1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            this.fld_W_1.DragDrop += new DragEventHandler(this.txt_DragDrop);
            this.fld_W_1.DragEnter += new DragEventHandler(this.txt_DragEnter);
            resources.ApplyResources(this.lbl_W_3, "lbl_W_3");
            this.lbl_W_3.Name = "lbl_W_3";
            resources.ApplyResources(this.lbl_W_2, "lbl_W_2");
            this.lbl_W_2.Name = "lbl_W_2";
            resources.ApplyResources(this.lbl_W_1, "lbl_W_1");
            this.lbl_W_1.Name = "lbl_W_1";
            this.lstFields.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.lstFields, "lstFields");
            this.lstFields.Name = "lstFields";
            this.lstFields.MouseDown += new MouseEventHandler(this.lstFields_MouseDown);
            resources.ApplyResources(this.Label11, "Label11");
            this.Label11.Name = "Label11";
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.lstFields);
            this.Controls.Add(this.gpFemale);
            this.Controls.Add(this.gpMale);
            this.Controls.Add(this.gpUnknown);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.cmdDefault);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.Label11);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = "frmSalutations";
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.frmSalutations_Load);
            base.Paint += new PaintEventHandler(this.frmSalutations_Paint);
            this.gpUnknown.EndInit();
            this.gpUnknown.ResumeLayout(false);
            this.gpUnknown.PerformLayout();
            this.gpMale.EndInit();
            this.gpMale.ResumeLayout(false);
            this.gpMale.PerformLayout();
            this.gpFemale.EndInit();
            this.gpFemale.ResumeLayout(false);
            this.gpFemale.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        // Methods
        
        public frmSalutations()
        {
            this.InitializeComponent();
        }

        private void frmSalutations_Load(object sender, EventArgs e)
        {
            this.lstFields.Size = new System.Drawing.Size(this.lstFields.Size.Width - 2, this.lstFields.Size.Height - 2);
            this.lstFields.Location = new System.Drawing.Point(this.lstFields.Location.X + 1, this.lstFields.Location.Y + 1);

            this.FillFields();
           
            this.GetAnreden();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (!SaveAnreden()) return;
            
            base.Close();
        }

        private void frmSalutations_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.SystemColors.ControlDark, 2.0f);
            g.DrawRectangle(p, new System.Drawing.Rectangle(this.lstFields.Location, this.lstFields.Size));

        }

        private void SetAnredeField(string Key, string Value)
        {
            switch (Key)
            {
                case "U1":

                    this.fld_U_1.Text = Value;
                    this.fld_U_1.Tag = Value;

                    break;
                case "U2":

                    this.fld_U_2.Text = Value;
                    this.fld_U_2.Tag = Value;

                    break;
                case "U3":

                    this.fld_U_3.Text = Value;
                    this.fld_U_3.Tag = Value;

                    break;
                case "W1":

                    this.fld_W_1.Text = Value;
                    this.fld_W_1.Tag = Value;

                    break;
                case "W2":

                    this.fld_W_2.Text = Value;
                    this.fld_W_2.Tag = Value;

                    break;
                case "W3":

                    this.fld_W_3.Text = Value;
                    this.fld_W_3.Tag = Value;

                    break;
                case "M1":

                    this.fld_M_1.Text = Value;
                    this.fld_M_1.Tag = Value;

                    break;
                case "M2":

                    this.fld_M_2.Text = Value;
                    this.fld_M_2.Tag = Value;

                    break;
                case "M3":

                    this.fld_M_3.Text = Value;
                    this.fld_M_3.Tag = Value;

                    break;
            }
        }
        private void GetAnreden()
        {
            string sSQL = "SELECT * FROM Anreden";
            OleDbDataReader dr = default(OleDbDataReader);
            try
            {
                dr = Program.AddressDB.ExecuteSQL(sSQL);
                while (dr.Read())
                {
                    SetAnredeField(KS.Common.ObjectExtensions.SafeString(dr["AKey"]), KS.Common.ObjectExtensions.SafeString(dr["Anrede"]));
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if ((dr != null))
                {
                    dr.Close();
                    dr.Dispose();
                }
            }
        }

        private void FillFields()
        {
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_DisplayName + "]");
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_Title + "]");
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_Firstname +"]" );
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_Secondname + "]");
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_Lastname + "]");
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_Nickname + "]");
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_Company + "]");
            lstFields.Items.Add("[" + BulkMailer.Properties.Resources.C_ADBF_EMail + "]");
        }

        private void cmdDefault_Click(object sender, EventArgs e)
        {
            this.fld_U_1.Text = modBulkMailerHelpers.GetDefaultAnrede("U1");
            this.fld_U_2.Text = modBulkMailerHelpers.GetDefaultAnrede("U2");
            this.fld_U_3.Text = modBulkMailerHelpers.GetDefaultAnrede("U3");

            this.fld_W_1.Text = modBulkMailerHelpers.GetDefaultAnrede("W1");
            this.fld_W_2.Text = modBulkMailerHelpers.GetDefaultAnrede("W2");
            this.fld_W_3.Text = modBulkMailerHelpers.GetDefaultAnrede("W3");

            this.fld_M_1.Text = modBulkMailerHelpers.GetDefaultAnrede("M1");
            this.fld_M_2.Text = modBulkMailerHelpers.GetDefaultAnrede("M2");
            this.fld_M_3.Text = modBulkMailerHelpers.GetDefaultAnrede("M3");
        }

        private void SaveField(string AKey, ref BulkMailer.Controls.TextBox.DragDropTextBox fld)
        {
            if (fld.Text == Convert.ToString(fld.Tag)) return;

            string sSQL = "Select ID from Anreden WHERE AKey=" + KS.Common.Strings.ConvertNullSQL(AKey);

            try
            {
                if (Program.AddressDB.ExecuteScalar(sSQL).SafeInt() == 0)
                {
                    sSQL = "insert into Anreden (AKey, Anrede) VALUES (" + KS.Common.Strings.ConvertNullSQL(AKey) + ", " + KS.Common.Strings.ConvertNullSQL(fld.Text.Trim()) +")";
                }
                else
                {
                    sSQL = "update Anreden Set Anrede=" + KS.Common.Strings.ConvertNullSQL(fld.Text) + " WHERE (AKey=" + KS.Common.Strings.ConvertNullSQL(AKey) + ")";
                }

                Program.AddressDB.ExecuteUpdateSQL(sSQL);

            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }
        private bool SaveAnreden()
        {
            try
            {
                SaveField("U1", ref this.fld_U_1);
                SaveField("U2", ref this.fld_U_2);
                SaveField("U3", ref this.fld_U_3);

                SaveField("W1", ref this.fld_W_1);
                SaveField("W2", ref this.fld_W_2);
                SaveField("W3", ref this.fld_W_3);

                SaveField("M1", ref this.fld_M_1);
                SaveField("M2", ref this.fld_M_2);
                SaveField("M3", ref this.fld_M_3);

                return true;
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            return false;
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_Anreden);
        }

        private void lstFields_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.lstFields.SelectedIndex >= 0)
            {
                try
                {
                    this.lstFields.DoDragDrop(this.lstFields.SelectedItem.ToString(), DragDropEffects.Copy);

                }
                catch (Exception)
                {
                }
            }
        }

        private void txt_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {

                string DataValue = e.Data.GetData(DataFormats.Text).SafeString();

                if (DataValue.StrLeft(1) == "[" && DataValue.StrRight(1) == "]")
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void txt_DragDrop(object sender, DragEventArgs e)
        {
            var txt = (BulkMailer.Controls.TextBox.DragDropTextBox)sender;
            if (txt.TextBox != null)
            {
                txt.TextBox.Paste(e.Data.GetData(DataFormats.Text).SafeString());
            }
            else
            {
                txt.SelectedText = e.Data.GetData(DataFormats.Text).SafeString();
            }
            txt.Focus();

        }
    }


}
