using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using BulkMailer.BL;
using KS.Common;
using Res = BulkMailer.Properties.Resources;

namespace BulkMailer
{
    /// <summary>
    /// Eingabemaske einer Adresse der internen Adressdatenbank: die Spalten der Tabelle Adressen,
    /// die Gruppe sowie die Verteiler und Interessen der Adresse. Edit(0) legt eine neue Adresse
    /// an. OK speichert alles in einer Transaktion (wie die Bearbeitung im Raster).
    /// </summary>
    public class frmAdressMaske : KS.VisualStyles.VistaWindow
    {
        public bool bOK = false;
        public bool bNew = false;
        public bool RecordSaved = false;
        public string PrefilledEmail = "";
        private int pID = 0;

        /// <summary>
        /// Textspalten von Adressen mit ihrer Beschriftung, je Registerkarte.
        /// </summary>
        private static readonly string[][] FeldSeiten =
        {
            new[] { "Title", "FirstName", "SecondName", "LastName", "NickName", "DisplayName", "EMail", "Birthday", "Wedding_Day" },
            new[] { "Private_Street", "Private_PostalCode", "Private_City", "Private_State", "Private_Country", "Private_Phone", "Private_Fax", "Private_Mobile", "Private_Homepage" },
            new[] { "Business_Company", "Business_Title", "Business_Department", "Business_Office", "Business_Street", "Business_PostalCode", "Business_City",
                "Business_State", "Business_Country", "Business_Phone", "Business_Fax", "Business_Pager", "Business_IP_Phone", "Business_Homepage" },
            new[] { "User1", "User2", "User3", "User4", "User5", "Comment" }
        };
        /// <summary>
        /// Both names must also appear in FeldSeiten. SaveRecord stores them as DateTime or DBNull,
        /// not as text.
        /// </summary>
        private static readonly string[] DatumsFelder = { "Birthday", "Wedding_Day" };

        /// <summary>
        /// Eintrag einer Auswahlliste (Verteiler, Interesse).
        /// </summary>
        private class ListenEintrag
        {
            public int ID;
            public string Text;
            public override string ToString() { return Text; }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each key is an Address property name. Edit and SaveRecord read and write that property
        /// by reflection, so a key with no such property throws there.
        /// </summary>
        private Dictionary<string, Janus.Windows.GridEX.EditControls.EditBox> Felder = new Dictionary<string, Janus.Windows.GridEX.EditControls.EditBox>();
        internal TabControl TabMain;
        internal Janus.Windows.EditControls.UIComboBox cboGruppe;
        internal Janus.Windows.EditControls.UIComboBox cboGender;
        internal Janus.Windows.EditControls.UIComboBox cboPreference;
        internal CheckedListBox lstVerteiler;
        internal CheckedListBox lstInteressen;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdHelp;

        public frmAdressMaske()
        {
            InitializeComponent();
        }

        public int ID
        {
            get { return pID; }
        }

        /// <summary>
        /// Lädt die Adresse mit dieser ID in die Maske; 0 bereitet eine neue Adresse vor.
        /// </summary>
        public void Edit(int AddressID)
        {
            // All state is reset so one form instance can be loaded again for another address.
            pID = AddressID;
            bNew = AddressID == 0;
            bOK = false;
            RecordSaved = false;
            FillCombo(cboGruppe, "select ID, Gruppe from Gruppen order by ID");
            object[] Verteiler = null, Interessen = null;
            Address adr = new Address(Program.AddressDB);
            try
            {
                if (!bNew)
                {
                    if (!adr.GetAddress(AddressID))
                    {
                        Program.ErrMsgBox(Res.RecordNotFound);
                        // If the record is missing, the form falls back to a new address with ID
                        // 0, so OK inserts instead of updating.
                        bNew = true;
                        pID = 0;
                    }
                    else
                    {
                        Verteiler = new Distribution(Program.AddressDB).GetDistributions(AddressID);
                        Interessen = new Interest(Program.AddressDB).GetInterests(AddressID);
                    }
                }
                foreach (KeyValuePair<string, Janus.Windows.GridEX.EditControls.EditBox> f in Felder)
                {
                    // For a new address these are the values of a fresh Address. GetProperty
                    // returns null for an unknown name, and the exception lands in the catch
                    // below.
                    object v = typeof(Address).GetProperty(f.Key).GetValue(adr, null);
                    // Dates are shown in the current culture's short format. SaveRecord parses
                    // them back with the same culture.
                    f.Value.Text = v is DateTime ? ((DateTime)v).ToShortDateString() : v.SafeString();
                }
                if (bNew)
                    Felder["EMail"].Text = PrefilledEmail;
                // SelectValue picks the first entry when the stored value is not in the list.
                SelectValue(cboGruppe, adr.Gruppe);
                SelectValue(cboGender, adr.Gender);
                SelectValue(cboPreference, adr.Send_Internet_Encoding);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                adr.Dispose();
            }
            // Verteiler and Interessen are still null for a new address, so nothing is checked.
            FillList(lstVerteiler, "select ID, Verteiler from Verteiler order by Verteiler", Verteiler);
            FillList(lstInteressen, "select ID, Interesse from Interessen order by Interesse", Interessen);
            // The caption shows the e-mail of the loaded address.
            Text = bNew ? "New address" : Felder["EMail"].Text;
        }

        private static void SelectValue(Janus.Windows.EditControls.UIComboBox cbo, int Value)
        {
            for (int i = 0; i < cbo.Items.Count; i++)
            {
                if (cbo.Items[i].Value.SafeInt(-1) == Value)
                {
                    cbo.SelectedIndex = i;
                    return;
                }
            }
            if (cbo.Items.Count > 0)
                cbo.SelectedIndex = 0;
        }

        private static int SelectedValue(Janus.Windows.EditControls.UIComboBox cbo)
        {
            // No selection yields 0. SaveRecord turns a group of 0 into 1.
            return cbo.SelectedItem == null ? 0 : cbo.SelectedItem.Value.SafeInt();
        }

        private static void FillCombo(Janus.Windows.EditControls.UIComboBox cbo, string SQL)
        {
            cbo.Items.Clear();
            OleDbDataReader dr = null;
            try
            {
                dr = Program.AddressDB.ExecuteSQL(SQL);
                while (dr.Read())
                    cbo.Items.Add(dr[1].SafeString(), dr[0].SafeInt());
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        private static void FillList(CheckedListBox lst, string SQL, object[] Checked)
        {
            lst.Items.Clear();
            OleDbDataReader dr = null;
            try
            {
                dr = Program.AddressDB.ExecuteSQL(SQL);
                while (dr.Read())
                {
                    ListenEintrag e = new ListenEintrag { ID = dr[0].SafeInt(), Text = dr[1].SafeString() };
                    // Array.IndexOf compares with Equals, so the checked IDs must be boxed ints
                    // like e.ID. A boxed long or string with the same number would not match.
                    lst.Items.Add(e, Checked != null && Array.IndexOf(Checked, e.ID) >= 0);
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
        }

        private static object[] CheckedIDs(CheckedListBox lst)
        {
            List<object> IDs = new List<object>();
            foreach (ListenEintrag e in lst.CheckedItems)
                IDs.Add(e.ID);
            // The IDs are boxed ints, the same form FillList expects for its Checked array.
            return IDs.ToArray();
        }

        /// <summary>
        /// Prüft die Eingaben und speichert Adresse, Verteiler und Interessen in einer Transaktion.
        /// Bei einem Fehler wird alles zurückgenommen und false geliefert.
        /// </summary>
        internal bool SaveRecord()
        {
            string EMail = Felder["EMail"].Text.Trim();
            if (!EMail.IsValidEmail())
            {
                Program.ErrMsgBox("Please enter a valid e-mail address.");
                TabMain.SelectedIndex = 0;
                Felder["EMail"].Focus();
                return false;
            }
            Dictionary<string, object> Datum = new Dictionary<string, object>();
            foreach (string F in DatumsFelder)
            {
                string S = Felder[F].Text.Trim();
                DateTime d;
                // An empty date is allowed and is stored as DBNull.
                if (S != "" && !DateTime.TryParse(S, out d))
                {
                    Program.ErrMsgBox("Please enter a valid date.");
                    TabMain.SelectedIndex = 0;
                    Felder[F].Focus();
                    return false;
                }
                // TryParse above succeeded with the same culture, so Parse here does not throw.
                Datum[F] = S == "" ? (object)DBNull.Value : DateTime.Parse(S);
            }

            Address adr = new Address(Program.AddressDB);
            try
            {
                // The transaction starts before any write. The address, its distributions and its
                // interests are committed together or not at all.
                Program.AddressDB.BeginTransaction();
                foreach (KeyValuePair<string, Janus.Windows.GridEX.EditControls.EditBox> f in Felder)
                {
                    System.Reflection.PropertyInfo p = typeof(Address).GetProperty(f.Key);
                    // Date fields get the DateTime or DBNull from above, all others the trimmed
                    // text.
                    p.SetValue(adr, Datum.ContainsKey(f.Key) ? Datum[f.Key] : f.Value.Text.Trim(), null);
                }
                adr.EMail = EMail;
                // A group of 0 (no selection or an empty group list) is saved as group 1.
                adr.Gruppe = SelectedValue(cboGruppe) == 0 ? 1 : SelectedValue(cboGruppe);
                adr.Gender = SelectedValue(cboGender);
                adr.Send_Internet_Encoding = SelectedValue(cboPreference);
                if (bNew)
                {
                    adr.Auswahl = false;
                    adr.Status = false;
                    // pID takes the new ID here, so the distributions and interests below are
                    // linked to the inserted row.
                    pID = adr.InsertAddress();
                }
                else
                {
                    adr.UpdateAddress(pID);
                }
                new Distribution(Program.AddressDB).SaveDistributions(pID, CheckedIDs(lstVerteiler));
                new Interest(Program.AddressDB).SaveInterests(pID, CheckedIDs(lstInteressen));
                Program.AddressDB.CommitTransaction();
            }
            catch (Exception ex)
            {
                Program.AddressDB.RollbackTransaction();
                // The insert was rolled back, so pID returns to 0. A retry then inserts again
                // rather than updating an ID that no longer exists.
                if (bNew)
                    pID = 0;
                Program.ErrMsgBox(ex.Message);
                return false;
            }
            finally
            {
                adr.Dispose();
            }
            return true;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // On failure the form stays open with the input unchanged.
            if (!SaveRecord())
                return;
            RecordSaved = true;
            bOK = true;
            Close();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_AdressMaske);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveStyles();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static string Beschriftung(string Feld)
        {
            switch (Feld)
            {
                case "Title": return Res.C_ADBF_Title;
                case "FirstName": return Res.C_ADBF_Firstname;
                case "SecondName": return Res.C_ADBF_Secondname;
                case "LastName": return Res.C_ADBF_Lastname;
                case "NickName": return Res.C_ADBF_Nickname;
                case "DisplayName": return Res.C_ADBF_DisplayName;
                case "EMail": return Res.C_ADBF_EMail;
                case "Birthday": return Res.C_ADBF_Birthday;
                case "Wedding_Day": return Res.C_ADBF_Anniversary;
                case "Private_Street": return Res.C_ADBF_P_Street;
                case "Private_PostalCode": return Res.C_ADBF_P_ZIP;
                case "Private_City": return Res.C_ADBF_P_City;
                case "Private_State": return Res.C_ADBF_P_State;
                case "Private_Country": return Res.C_ADBF_P_Country;
                case "Private_Phone": return Res.C_ADBF_P_Phone;
                case "Private_Fax": return Res.C_ADBF_P_Fax;
                case "Private_Mobile": return Res.C_ADBF_P_Mobile;
                case "Private_Homepage": return Res.C_ADBF_P_Homepage;
                case "Business_Company": return Res.C_ADBF_Company;
                case "Business_Title": return Res.C_ADBF_B_Title;
                case "Business_Department": return Res.C_ADBF_B_Department;
                case "Business_Office": return Res.C_ADBF_B_Office;
                case "Business_Street": return Res.C_ADBF_B_Street;
                case "Business_PostalCode": return Res.C_ADBF_B_ZIP;
                case "Business_City": return Res.C_ADBF_B_City;
                case "Business_State": return Res.C_ADBF_B_State;
                case "Business_Country": return Res.C_ADBF_B_Country;
                case "Business_Phone": return Res.C_ADBF_B_Phone;
                case "Business_Fax": return Res.C_ADBF_B_Fax;
                case "Business_Pager": return Res.C_ADBF_B_Pager;
                case "Business_IP_Phone": return Res.C_ADBF_B_IPPhone;
                case "Business_Homepage": return Res.C_ADBF_B_Homepage;
                case "User1": return Res.C_ADBF_User1;
                case "User2": return Res.C_ADBF_User2;
                case "User3": return Res.C_ADBF_User3;
                case "User4": return Res.C_ADBF_User4;
                case "User5": return Res.C_ADBF_User5;
                case "Comment": return Res.C_ADBF_Comment;
            }
            return Feld;
        }

        /// <summary>
        /// Legt Beschriftung und Steuerelement einer Zeile auf der Seite an.
        /// </summary>
        private static void AddZeile(Control Page, string Caption, Control c, ref int Top, int Height)
        {
            Label l = new Label();
            l.Location = new System.Drawing.Point(8, Top + 3);
            l.Size = new System.Drawing.Size(130, 18);
            l.Text = Caption;
            c.Location = new System.Drawing.Point(140, Top);
            c.Size = new System.Drawing.Size(300, Height);
            // TabIndex is the count before adding, so the controls get 1, 3, 5 … after their
            // labels and keep adding order.
            c.TabIndex = Page.Controls.Count;
            Page.Controls.Add(l);
            Page.Controls.Add(c);
            // The row height plus a 6 pixel gap. For example, Top 10 with height 21 gives 37 for
            // the next row.
            Top += Height + 6;
        }

        private void InitializeComponent()
        {
            this.TabMain = new System.Windows.Forms.TabControl();
            this.cboGruppe = new Janus.Windows.EditControls.UIComboBox();
            this.cboGender = new Janus.Windows.EditControls.UIComboBox();
            this.cboPreference = new Janus.Windows.EditControls.UIComboBox();
            this.lstVerteiler = new System.Windows.Forms.CheckedListBox();
            this.lstInteressen = new System.Windows.Forms.CheckedListBox();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.TabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabMain: Allgemein, Privat, Geschäftlich, Weitere, Verteiler/Interessen
            // 
            string[] Seiten = { "General", "Private", "Business", "More", Res.C_STR_Distribution + " / " + Res.C_STR_Interests };
            for (int s = 0; s < Seiten.Length; s++)
            {
                TabPage Page = new TabPage(Seiten[s]);
                Page.AutoScroll = true;
                Page.Name = "Page" + s;
                this.TabMain.TabPages.Add(Page);
                int Top = 10;
                if (s < FeldSeiten.Length)
                {
                    foreach (string F in FeldSeiten[s])
                    {
                        Janus.Windows.GridEX.EditControls.EditBox txt = new Janus.Windows.GridEX.EditControls.EditBox();
                        txt.Name = "txt" + F;
                        txt.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
                        bool Memo = F == "User5" || F == "Comment";
                        if (Memo)
                        {
                            txt.Multiline = true;
                            txt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                        }
                        else
                        {
                            txt.MaxLength = F == "Title" ? 50 : 255;
                        }
                        Felder.Add(F, txt);
                        AddZeile(Page, Beschriftung(F), txt, ref Top, Memo ? 60 : 21);
                    }
                }
                if (s == 0)
                {
                    Janus.Windows.EditControls.UIComboBox[] cbo = { cboGruppe, cboGender, cboPreference };
                    string[] Texte = { Res.C_STR_Gruppe, Res.C_STR_Geschlecht, Res.C_STR_Preference };
                    for (int i = 0; i < cbo.Length; i++)
                    {
                        cbo[i].ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
                        cbo[i].VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
                        AddZeile(Page, Texte[i], cbo[i], ref Top, 21);
                    }
                }
                else if (s == Seiten.Length - 1)
                {
                    this.lstVerteiler.CheckOnClick = true;
                    this.lstInteressen.CheckOnClick = true;
                    AddZeile(Page, Res.C_STR_Distribution, this.lstVerteiler, ref Top, 150);
                    AddZeile(Page, Res.C_STR_Interests, this.lstInteressen, ref Top, 150);
                }
            }
            this.cboGruppe.Name = "cboGruppe";
            this.cboGender.Name = "cboGender";
            this.cboPreference.Name = "cboPreference";
            this.lstVerteiler.Name = "lstVerteiler";
            this.lstInteressen.Name = "lstInteressen";
            // Werte wie in der Adressliste (initGrids): Geschlecht 0/2/1, Bevorzugung 0/2/1
            this.cboGender.Items.Add(Res.C_STR_Unbekannt, (int)Genders.unknown);
            this.cboGender.Items.Add(Res.C_STR_Herr, (int)Genders.male);
            this.cboGender.Items.Add(Res.C_STR_Frau, (int)Genders.female);
            this.cboPreference.Items.Add(Res.AMS1, 0);
            this.cboPreference.Items.Add(Res.AMS2, 2);
            this.cboPreference.Items.Add(Res.AMS3, 1);
            this.TabMain.Location = new System.Drawing.Point(8, 8);
            this.TabMain.Name = "TabMain";
            this.TabMain.Size = new System.Drawing.Size(476, 400);
            this.TabMain.TabIndex = 0;
            // 
            // cmdOK, cmdCancel, cmdHelp
            // 
            Janus.Windows.EditControls.UIButton[] Buttons = { cmdOK, cmdCancel, cmdHelp };
            string[] Texts = { "OK", "Cancel", "Help" };
            for (int i = 0; i < Buttons.Length; i++)
            {
                Buttons[i].Location = new System.Drawing.Point(230 + i * 86, 416);
                Buttons[i].Name = "cmd" + Texts[i];
                Buttons[i].Size = new System.Drawing.Size(80, 24);
                Buttons[i].TabIndex = 1 + i;
                Buttons[i].Text = Texts[i];
                Buttons[i].VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            }
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // frmAdressMaske
            // 
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(492, 450);
            this.Controls.Add(this.TabMain);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAdressMaske";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.TabMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
