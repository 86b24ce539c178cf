/*
 * Builds personalised message text by replacing bracketed placeholders in a template with values
 * from an address DataRow. In internal mode a salutation is first picked from the Anreden table,
 * using the recipient type and a form-of-address level looked up per group in Gruppen.
 * Display-name placeholders in both the salutation and the template are then mapped to address
 * columns through FieldHash. In external mode the bracket text is used directly as a column name.
 * BuildMaps runs in the constructor, but the salutation lookups stay empty until initVaras runs,
 * either directly or through SetIntern(true).
 */
using System;
using System.Data;
using System.Data.OleDb;
using KS.Common;
using System.Collections.Generic;
namespace BulkMailer
{

    public class clsAnrede : DisposableObject
    {
        //Das dflt-Feld [xxx] wird je nach Kulture auf Grund der Sprache mit
        //allen Englischen, Deutschen, Schweizer Feldnamen verglichen

        const string C_FIELD_LEFT = "[";
        const string C_FIELD_RIGHT = "]";

        /// <summary>
        /// Raw query results of initVaras, disposed in CleanupManagedResources.
        /// </summary>
        System.Data.DataSet dsAnreden = new DataSet();
        System.Data.DataSet dsGruppen = new DataSet();

        System.Data.DataRow[] drAnreden;
        System.Data.DataRow[] drGruppen;

        /// <summary>
        /// Chooses the GetNachricht mode: true maps display names and expands the salutation, false
        /// uses the bracket text as raw column names.
        /// </summary>
        bool bIntern = true;

        /// <summary>
        /// Upper-cased display name of a field, in the current UI language and also in English when
        /// the UI is not English, mapped to the address column it stands for.
        /// </summary>
        Dictionary<string, string> FieldHash = new Dictionary<string, string>();
        /// <summary>
        /// Salutation texts keyed by the two-character code built in FindAnrede, for example "W2".
        /// </summary>
        Dictionary<string, string> AnredenHash = new Dictionary<string, string>();
        /// <summary>
        /// Group key mapped to its form-of-address level, taken from the first and third columns of
        /// Gruppen.
        /// </summary>
        Dictionary<int, int> GruppenHash = new Dictionary<int, int>();


        /// <summary>
        /// Reads the same resource strings as Properties.Resources, but with an explicit culture,
        /// so English field names are available whatever the UI culture is.
        /// </summary>
        private System.Resources.ResourceManager m_RM2 = new System.Resources.ResourceManager("BulkMailer.Properties.Resources", typeof(frmMain).Assembly);
        private System.Globalization.CultureInfo m_CIE = new System.Globalization.CultureInfo("en");

        public clsAnrede()
        {
            BuildMaps();
        }
        /// <summary>
        /// Switching to internal mode reloads both lookup tables; switching to external mode keeps
        /// whatever was loaded before.
        /// </summary>
        public void SetIntern(bool Intern)
        {
            bIntern = Intern;
            if (bIntern)
            {
                this.initVaras();
            }
        }
        bool IsEnglish
        {
            get
            {return System.Globalization.CultureInfo.CurrentUICulture.Name.StartsWith("en");}
        }
        bool IsGerman
        {
            get
            { return System.Globalization.CultureInfo.CurrentUICulture.Name.StartsWith("de"); }
        }
        /// <summary>
        /// The first mapping for a key wins. Later duplicates, such as an English label equal to
        /// the localized one, are skipped instead of throwing as Dictionary.Add would.
        /// </summary>
        void AddToFieldHash(string key, string value)
        {
            if (!FieldHash.ContainsKey(key))
            {
                FieldHash.Add(key,value);
            }
        }
        /// <summary>
        /// Rebuilds FieldHash from scratch. Localized labels are added first, so when a localized
        /// and an English label collide, the localized meaning is kept. The generic Street, ZIP,
        /// City and Country entries are resolved to private or business columns later, in
        /// MapDisplay2Field.
        /// </summary>
        void BuildMaps()
        {
            FieldHash.Clear();
            FieldHash.Add("ID".ToUpper(),"ID");

            AddToFieldHash(Properties.Resources.C_ADBF_Street.ToUpper(), "Street");
            AddToFieldHash(Properties.Resources.C_ADBF_ZIP.ToUpper(), "ZIP");
            AddToFieldHash(Properties.Resources.C_ADBF_City.ToUpper(), "City");
            AddToFieldHash(Properties.Resources.C_ADBF_Country.ToUpper(), "Country");

            AddToFieldHash(Properties.Resources.C_ADBF_EMail.ToUpper(), "EMail");
            AddToFieldHash(Properties.Resources.C_ADBF_DisplayName.ToUpper(), "DisplayName");
            AddToFieldHash(Properties.Resources.C_ADBF_Title.ToUpper(), "Title");
            AddToFieldHash(Properties.Resources.C_ADBF_Firstname.ToUpper(), "FirstName");
            AddToFieldHash(Properties.Resources.C_ADBF_Secondname.ToUpper(), "SecondName");
            AddToFieldHash(Properties.Resources.C_ADBF_Lastname.ToUpper(), "LastName");
            AddToFieldHash(Properties.Resources.C_ADBF_Nickname.ToUpper(), "NickName");
            AddToFieldHash(Properties.Resources.C_ADBF_Company.ToUpper(), "Business_Company");



            AddToFieldHash(Properties.Resources.C_ADBF_P_Country.ToUpper(), "Private_Country");
            AddToFieldHash(Properties.Resources.C_ADBF_P_State.ToUpper(), "Private_State");
            AddToFieldHash(Properties.Resources.C_ADBF_P_ZIP.ToUpper(), "Private_PostalCode");
            AddToFieldHash(Properties.Resources.C_ADBF_P_City.ToUpper(), "Private_City");
            AddToFieldHash(Properties.Resources.C_ADBF_P_Street.ToUpper(), "Private_Street");
            AddToFieldHash(Properties.Resources.C_ADBF_P_Phone.ToUpper(), "Private_Phone");
            AddToFieldHash(Properties.Resources.C_ADBF_P_Fax.ToUpper(), "Private_Fax");
            AddToFieldHash(Properties.Resources.C_ADBF_P_Mobile.ToUpper(), "Private_Mobile");
            AddToFieldHash(Properties.Resources.C_ADBF_P_Homepage.ToUpper(), "Private_Homepage");

            AddToFieldHash(Properties.Resources.C_ADBF_B_Title.ToUpper(), "Business_Title");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Department.ToUpper(), "Business_Department");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Office.ToUpper(), "Business_Office");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Country.ToUpper(), "Business_Country");
            AddToFieldHash(Properties.Resources.C_ADBF_B_State.ToUpper(), "Business_State");
            AddToFieldHash(Properties.Resources.C_ADBF_B_ZIP.ToUpper(), "Business_PostalCode");
            AddToFieldHash(Properties.Resources.C_ADBF_B_City.ToUpper(), "Business_City");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Street.ToUpper(), "Business_Street");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Phone.ToUpper(), "Business_Phone");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Fax.ToUpper(), "Business_Fax");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Pager.ToUpper(), "Business_Pager");
            AddToFieldHash(Properties.Resources.C_ADBF_B_IPPhone.ToUpper(), "Business_IP_Phone");
            AddToFieldHash(Properties.Resources.C_ADBF_B_Homepage.ToUpper(), "Business_Homepage");

            AddToFieldHash(Properties.Resources.C_ADBF_User1.ToUpper(), "User1");
            AddToFieldHash(Properties.Resources.C_ADBF_User2.ToUpper(), "User2");
            AddToFieldHash(Properties.Resources.C_ADBF_User3.ToUpper(), "User3");
            AddToFieldHash(Properties.Resources.C_ADBF_User4.ToUpper(), "User4");
            AddToFieldHash(Properties.Resources.C_ADBF_User5.ToUpper(), "User5");
            AddToFieldHash(Properties.Resources.C_ADBF_Comment.ToUpper(), "Comment");
            AddToFieldHash(Properties.Resources.C_ADBF_Birthday.ToUpper(), "Birthday");

            // Under a non-English UI, templates may still use the English bracket names, so those
            // are added as aliases for the same columns.
            if (!IsEnglish)
            {
                //Now Add the Invariant Culture EN Fields
                AddToFieldHash(m_RM2.GetString("C_ADBF_Street", m_CIE).ToUpper(), "Street");
                AddToFieldHash(m_RM2.GetString("C_ADBF_ZIP", m_CIE).ToUpper(), "ZIP");
                AddToFieldHash(m_RM2.GetString("C_ADBF_City", m_CIE).ToUpper(), "City");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Country", m_CIE).ToUpper(), "Country");

                AddToFieldHash(m_RM2.GetString("C_ADBF_EMail", m_CIE).ToUpper(), "EMail");
                AddToFieldHash(m_RM2.GetString("C_ADBF_DisplayName", m_CIE).ToUpper(), "DisplayName");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Title", m_CIE).ToUpper(), "Title");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Firstname", m_CIE).ToUpper(), "FirstName");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Secondname", m_CIE).ToUpper(), "SecondName");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Lastname", m_CIE).ToUpper(), "LastName");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Nickname", m_CIE).ToUpper(), "NickName");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Company", m_CIE).ToUpper(), "Business_Company");



                AddToFieldHash(m_RM2.GetString("C_ADBF_P_Country", m_CIE).ToUpper(), "Private_Country");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_State", m_CIE).ToUpper(), "Private_State");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_ZIP", m_CIE).ToUpper(), "Private_PostalCode");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_City", m_CIE).ToUpper(), "Private_City");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_Street", m_CIE).ToUpper(), "Private_Street");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_Phone", m_CIE).ToUpper(), "Private_Phone");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_Fax", m_CIE).ToUpper(), "Private_Fax");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_Mobile", m_CIE).ToUpper(), "Private_Mobile");
                AddToFieldHash(m_RM2.GetString("C_ADBF_P_Homepage", m_CIE).ToUpper(), "Private_Homepage");

                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Title", m_CIE).ToUpper(), "Business_Title");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Department", m_CIE).ToUpper(), "Business_Department");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Office", m_CIE).ToUpper(), "Business_Office");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Country", m_CIE).ToUpper(), "Business_Country");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_State", m_CIE).ToUpper(), "Business_State");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_ZIP", m_CIE).ToUpper(), "Business_PostalCode");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_City", m_CIE).ToUpper(), "Business_City");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Street", m_CIE).ToUpper(), "Business_Street");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Phone", m_CIE).ToUpper(), "Business_Phone");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Fax", m_CIE).ToUpper(), "Business_Fax");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Pager", m_CIE).ToUpper(), "Business_Pager");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_IPPhone", m_CIE).ToUpper(), "Business_IP_Phone");
                AddToFieldHash(m_RM2.GetString("C_ADBF_B_Homepage", m_CIE).ToUpper(), "Business_Homepage");

                AddToFieldHash(m_RM2.GetString("C_ADBF_User1", m_CIE).ToUpper(), "User1");
                AddToFieldHash(m_RM2.GetString("C_ADBF_User2", m_CIE).ToUpper(), "User2");
                AddToFieldHash(m_RM2.GetString("C_ADBF_User3", m_CIE).ToUpper(), "User3");
                AddToFieldHash(m_RM2.GetString("C_ADBF_User4", m_CIE).ToUpper(), "User4");
                AddToFieldHash(m_RM2.GetString("C_ADBF_User5", m_CIE).ToUpper(), "User5");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Comment", m_CIE).ToUpper(), "Comment");
                AddToFieldHash(m_RM2.GetString("C_ADBF_Birthday", m_CIE).ToUpper(), "Birthday");
            }
        }
        /// <summary>
        /// Loads Anreden and Gruppen over the shared address database connection and rebuilds both
        /// maps. A failure is shown in a message box and leaves the maps only partly filled. Causes
        /// include a duplicate AKey, because Dictionary.Add throws, or a Gruppen column that is not
        /// a boxed Int32, because the cast throws. Both adapters are disposed in the finally block
        /// either way.
        /// </summary>
        public void initVaras()
        {
            OleDbDataAdapter aa = null;
            OleDbDataAdapter ab = null;

            try
            {
                dsAnreden.Clear();
                dsGruppen.Clear();

                aa = new OleDbDataAdapter(new OleDbCommand("SELECT AKey, Anrede  FROM Anreden", Program.AddressDB.DBConn));
                aa.Fill(dsAnreden);
                ab = new OleDbDataAdapter(new OleDbCommand("SELECT * FROM Gruppen", Program.AddressDB.DBConn));
                ab.Fill(dsGruppen);

                drAnreden = dsAnreden.Tables[0].Select();
                drGruppen = dsGruppen.Tables[0].Select();

                AnredenHash.Clear();
                foreach(System.Data.DataRow r in drAnreden)
                {
                    AnredenHash.Add(r[0].ToString(),r[1].ToString());
                }
                GruppenHash.Clear();

                foreach (System.Data.DataRow r in drGruppen)
                {
                    // Column 0 is the group key and column 2 its level; both must hold Int32
                    // values for the casts to succeed.
                    GruppenHash.Add((int)r[0], (int)r[2]);

                }
            }
            catch (Exception e)
            {
                Program.ErrMsgBox(e.Message);

            }
            finally
            {
                if (aa != null) aa.Dispose();
                if (ab != null) ab.Dispose();

            }
        }

        /// <summary>
        /// Builds a two-character key from the type (0 gives U, 1 gives W, 2 gives M) and the level
        /// (1 to 3), then looks it up. Typ 1 with AnredeArt 2 gives "W2". An out-of-range value on
        /// either side leaves a shorter key: Typ 5 with level 2 gives "2", and an empty string is
        /// returned. An empty string is also returned when the key is not in the table.
        /// </summary>
        public string FindAnrede(int Typ, int AnredeArt)
        {
            string S = "";

            switch (Typ)
            {
                case 0:
                    S = "U";
                    break;
                case 1:
                    S = "W";
                    break;
                case 2:
                    S = "M";
                    break;
            }

            switch (AnredeArt)
            {
                case 1:
                    S = S + "1";
                    break;
                case 2:
                    S = S + "2";
                    break;
                case 3:
                    S = S + "3";
                    break;
            }

            if (S.Length != 2)
            {
                //Nichts gefunden
                return "";
            }

            if (AnredenHash.ContainsKey(S))
            {
                return AnredenHash[S];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// An unknown group yields level 0, for which FindAnrede finds no key and returns an empty
        /// salutation.
        /// </summary>
        public int FindAnredeArt(int Gruppe)
        {
            if (GruppenHash.ContainsKey(Gruppe))

            {
                return GruppenHash[Gruppe];
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Turns an upper-cased display name into a column name. The four generic address fields
        /// use the business column when DefaultAddressIndex is 2 and the private column otherwise,
        /// so the street label gives Business_Street for 2 and Private_Street for 0. An unknown
        /// name returns an empty string, and ReplaceAllIntern then leaves that placeholder in
        /// place.
        /// </summary>
        private string MapDisplay2Field(string DisplayField, int DefaultAddressIndex)
        {
            if (FieldHash.ContainsKey(DisplayField))
            {
                string S= FieldHash[DisplayField];
                switch (S)
                {
                    case "Street":
                        if (DefaultAddressIndex == 2)
                        {
                            return "Business_Street";
                        }
                        else
                        {
                            return "Private_Street";
                        }
                    case "Country":
                        if (DefaultAddressIndex == 2)
                        {
                            return "Business_Country";
                        }
                        else
                        {
                            return "Private_Country";
                        }
                    case "ZIP":
                        if (DefaultAddressIndex == 2)
                        {
                            return "Business_PostalCode";
                        }
                        else
                        {
                            return "Private_PostalCode";
                        }
                    case "City":
                        if (DefaultAddressIndex == 2)
                        {
                            return "Business_City";
                        }
                        else
                        {
                            return "Private_City";
                        }
                    default:
                        return S;
                }
            }
            //Nichts gefunden
            return "";
        }


        private string GetAnredeStr(int Gruppe, int Typ)
        {
            //AnredeArt muss anhand der Gruppe in der Funktion bestimmt werden
            int AnredeArt = this.FindAnredeArt(Gruppe);

            return FindAnrede(Typ, AnredeArt);
        }


        /// <summary>
        /// Scans with 1-based InStr positions: i is the position of '[' and j of the next ']', so
        /// the 0-based Substring(i, j - i - 1) is exactly the text between them. For "Hi
        /// [Firstname]!", i is 4 and j is 14, giving "Firstname". The DefaultAddressIndex read
        /// below decides between private and business address columns.
        /// </summary>
        private string ReplaceAllIntern(string S, ref System.Data.DataRow dr)
        {
            int i;
            string FldN;

            int DefaultAddressIndex = dr["Default_Address_Index"].SafeInt();

            //Felder IN [] in der AnredeCombo (z.B. Firma, Vorname, Fax usw.)
            //mit denen der entsprechenden Werte im aktuellen Datensatz ersetzen
	
            i = Strings.InStr(S, C_FIELD_LEFT);
            while (i > 0)
            {
	
                string SearchField = "";
                int j = Strings.InStr(i + 1, S, C_FIELD_RIGHT);
                if (j > 0)
                {
                    // Upper-casing matches the FieldHash keys. An HTML &nbsp; inside the brackets,
                    // upper-cased to &NBSP;, is turned back into a space so that multi-word names
                    // still match.
                    SearchField = S.Substring(i, j - i - 1).ToUpper().Replace("&NBSP;", " ");
                    FldN = MapDisplay2Field(SearchField,DefaultAddressIndex);
                    if (FldN != "")
                    {
                        string NewVal = dr[FldN].SafeString();
                        // Removes the whole placeholder, brackets included, and splices in the row
                        // value.
                        S = Strings.StrLeft(S, i - 1) + NewVal + Strings.StrMid(S, j + 1);
                        // The next search then starts just past the inserted value, so brackets
                        // inside a field value are never expanded.
                        SearchField = NewVal;

                    }
                    else
                    {
                        // For an empty "[]" the search would restart at the same '[' forever, so i
                        // steps past it by one. For an unknown non-empty name, i plus the name
                        // length already lies past the '['.
                        if (SearchField.Length == 0)
                        {
                            i = i + 1;
                        }
                    }
                }
                else
                {
                    // A '[' with no later ']' ends the scan, and the rest of the string is left
                    // unchanged.
                    break;
                }
                i = Strings.InStr(i + SearchField.Length, S, C_FIELD_LEFT);
            }
	
            return S;
        }
        /// <summary>
        /// Returns the row value as a string when the table has that column. It returns null when
        /// the column is missing or the lookup throws; null tells ReplaceAllExtern to leave the
        /// placeholder.
        /// </summary>
        private object SafeDataRowValue(ref System.Data.DataRow dr, string Fieldname)
        {
            try
            {
                if ( dr.Table.Columns.Contains(Fieldname))

                {
                    return dr[Fieldname].SafeString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                //Diese Abfrage, ob das Feld vorhanden ist, muss man immer mit Error-Behandlung ausführen
                return null;

            }
        }
        /// <summary>
        /// Same scan and skipping rules as ReplaceAllIntern. The only differences are that the
        /// bracket text is used as a column name with no display-name mapping, and there is no
        /// private or business choice.
        /// </summary>
        private string ReplaceAllExtern(string S, ref System.Data.DataRow dr)
        {
            int i;
            object Val;

            i = Strings.InStr(1, S, C_FIELD_LEFT);

            while (i> 0)
            {
                string SearchField = "";
                int j = Strings.InStr(i + 1, S, C_FIELD_RIGHT);
                if (j > 0)
                {
                    SearchField = S.Substring(i, j - i - 1).ToUpper();
                    SearchField = SearchField.Replace("&NBSP;", " ");

                    Val = SafeDataRowValue(ref dr, SearchField);

                    if (Val != null)
                    {
                        SearchField = Val.SafeString();
                        S = Strings.StrLeft(S, i - 1) + Val.SafeString() + Strings.StrMid(S, j + 1);

                    }
                    else
                    {

                        if (SearchField.Length == 0)
                        {
                            i = i + 1;
                        }
                    }

                }
                else
                {
                    break;
                }

                i = Strings.InStr(i + SearchField.Length, S, C_FIELD_LEFT);
            }
            return S;
        }

        /// <summary>
        /// Produces the final text for one recipient. In internal mode the salutation for the group
        /// and type has its own placeholders filled from the row first. It then replaces the
        /// localized salutation placeholder, and also [Salutation] under a non-English UI. Only
        /// after that are the remaining placeholders of the whole text filled. External mode
        /// returns an empty string when dr is null.
        /// </summary>
        public string GetNachricht(string S, int Gruppe, int Typ, ref System.Data.DataRow dr)
        {
            string NStr;

            if (bIntern)
            {
                string NStr2 = this.GetAnredeStr(Gruppe, Typ);

                NStr2 = this.ReplaceAllIntern(NStr2, ref dr);
                // A single Replace pass turns each pair of spaces into one, so "Dear  Smith" (left
                // by an empty title) becomes "Dear Smith", but three spaces only shrink to two.
                NStr2 = NStr2.Replace("  ", " ").Trim();

                NStr = Strings.ReplaceNoCase(S, "[" + Properties.Resources.C_ADBF_Salutation + "]", NStr2);
                if (!this.IsEnglish)
                {
                    NStr = Strings.ReplaceNoCase(NStr, "[Salutation]", NStr2);
                }
                // The salutation has to be spliced in before this pass, because its bracket name
                // is not a key in FieldHash and would otherwise be left in place.
                NStr = ReplaceAllIntern(NStr, ref dr);
            }
            else
            {
                if (dr == null) return "";
                NStr = ReplaceAllExtern(S, ref dr);

            }
            return NStr;
        }


        /// <summary>
        /// Builds a salutation from name values passed in rather than from a DataRow. Only these
        /// six placeholders are replaced, case-insensitively, under their localized names and, for
        /// a non-English UI, their English names; any other placeholder remains. Spaces are
        /// collapsed once and the result is trimmed.
        /// </summary>
        public string GetAnrede(int Gruppe, int Typ, string DisplayName,
            string Title, string FirstName, string SecondName,
            string LastName, string Company)
        {
            //building the "Anrede"
            string NStr = this.GetAnredeStr(Gruppe, Typ);



            NStr = Strings.ReplaceNoCase(NStr, "[" + Properties.Resources.C_ADBF_DisplayName + "]", DisplayName);

            NStr = Strings.ReplaceNoCase(NStr, "[" + Properties.Resources.C_ADBF_Title + "]", Title);
            NStr = Strings.ReplaceNoCase(NStr, "[" + Properties.Resources.C_ADBF_Firstname + "]", FirstName);
            NStr = Strings.ReplaceNoCase(NStr, "[" + Properties.Resources.C_ADBF_Secondname + "]", SecondName);
            NStr = Strings.ReplaceNoCase(NStr, "[" + Properties.Resources.C_ADBF_Lastname + "]", LastName);
            NStr = Strings.ReplaceNoCase(NStr, "[" + Properties.Resources.C_ADBF_Company + "]", Company);
            if (!this.IsEnglish)
            {
                NStr = Strings.ReplaceNoCase(NStr, "[" + m_RM2.GetString("C_ADBF_DisplayName", m_CIE) + "]", DisplayName);

                NStr = Strings.ReplaceNoCase(NStr, "[" + m_RM2.GetString("C_ADBF_Title", m_CIE) + "]", Title);
                NStr = Strings.ReplaceNoCase(NStr, "[" + m_RM2.GetString("C_ADBF_Firstname", m_CIE) + "]", FirstName);
                NStr = Strings.ReplaceNoCase(NStr, "[" + m_RM2.GetString("C_ADBF_Secondname", m_CIE) + "]", SecondName);
                NStr = Strings.ReplaceNoCase(NStr, "[" + m_RM2.GetString("C_ADBF_Lastname", m_CIE) + "]", LastName);
                NStr = Strings.ReplaceNoCase(NStr, "[" + m_RM2.GetString("C_ADBF_Company", m_CIE) + "]", Company);
            }

            return NStr.Replace("  ", " ").Trim();

        }
        /// <summary>
        /// Releases the two DataSets when the DisposableObject base runs managed cleanup.
        /// </summary>
        protected override void CleanupManagedResources()
        {
            if (dsAnreden != null) dsAnreden.Dispose();
            if (dsGruppen != null) dsGruppen.Dispose();

        }

    }
}
