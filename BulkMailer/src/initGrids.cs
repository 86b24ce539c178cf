/*
 * Sets up the columns of three Janus GridEX grids on the main form: the outbox grid, the exclusion
 * grid and the address grid. For each column it sets whether it shows, its caption, width, edit
 * mode and left-to-right Position. Each Init method reads the grid through Program.fMainForm and
 * returns at once if no table is bound, so it only does its work once data has been bound.
 * InitGRDAdressen also adds the Verteiler and Interessen columns and a format condition. It then
 * calls FillValueListAdressenGruppen, which fills three dropdown value lists from the AddressLists
 * DataSet and can be called again by itself to refresh them.
 */
using System;
using Janus.Windows.GridEX;
using System.Data;
using System.Drawing;

namespace BulkMailer
{
	/// <summary>
	/// Holds only static methods and no fields; all the state it reads and changes belongs to the
	/// grids and image list on Program.fMainForm.
	/// </summary>
	internal sealed class initGrids
	{

        /// <summary>
        /// Die Spalten des Ausgang-Gridss bearbeiten.
        /// </summary>
        public static void InitGRDOutbox()
        {

            // With no bound table there are no data columns to look up, so nothing is configured;
            // calling the method again after binding does the work.
            if (Program.fMainForm.ucOutbox1.grdOutbox.GRD.Tables.Count == 0)
            {
                return;
            }

            // Columns are looked up by key in the root table; every key outside the two try blocks
            // is expected to exist in the bound outbox data.
            GridEXTable c = Program.fMainForm.ucOutbox1.grdOutbox.GRD.RootTable;
            GridEXColumn col;

            col = c.Columns["ID"];
            col.Visible = false;
            col.EditType = EditType.NoEdit;
            col.TextAlignment = TextAlignment.Center;
            col.Width = 50;
            // Positions 0 to 14 set the column order; a hidden column such as ID still takes up
            // its slot in the numbering.
            col.Position = 0;

            col = c.Columns["HasAttachments"];
            col.Visible = true;
            col.Caption = "";
            // The cell value is drawn as an image and the empty caption leaves only the header
            // icon, which is image 8 of the main form's toolbar image list, so that list needs at
            // least nine images.
            col.ColumnType = ColumnType.Image;
            col.AllowSize = true;
            col.HeaderImage = Program.fMainForm.imlToolbar.Images[8];
            col.EditType = EditType.NoEdit;
            col.HeaderStyle.TextAlignment = TextAlignment.Near;
            col.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
            col.CellStyle.ImageVerticalAlignment = ImageVerticalAlignment.Center;
            col.Width = 24;
            col.Position = 1;

            col = c.Columns["BCCCount"];
            col.Visible = true;
            col.Caption = "BCC";
            col.EditType = EditType.NoEdit;
            col.TextAlignment = TextAlignment.Center;
            col.Width = 36;
            col.AllowSize = true;
            col.Position = 2;

            col = c.Columns["Mailing"];
            col.Visible = true;
            col.Caption = "Mailing";
            col.EditType = EditType.TextBox;
            col.Width = 100;
            col.Position = 3;

            // Any exception here is ignored, so the rest of the layout still applies when the
            // bound data has no MailingID column; this column gets no Position and keeps wherever
            // the grid placed it.
            try
            {
                col = c.Columns["MailingID"];
                col.Visible = false;
                col.Caption = "MailingID";
                col.EditType = EditType.TextBox;
                col.Width = 100;
            }
            catch (Exception)
            {
            }

            col = c.Columns["Name"];
            col.Visible = true;
            col.Caption = BulkMailer.Properties.Resources.IG1;
            col.EditType = EditType.TextBox;
            col.Width = 164;
            col.Position = 4;

            col = c.Columns["Email"];
            col.Visible = true;
            col.Caption = BulkMailer.Properties.Resources.C_ADBF_EMail;
            col.EditType = EditType.TextBox;
            col.Width = 242;
            col.Position = 5;

            col = c.Columns["SendCount"];
            col.Visible = true;
            col.Caption = BulkMailer.Properties.Resources.IG2;
            col.EditType = EditType.TextBox;
            col.TextAlignment = TextAlignment.Center;
            col.Width = 60;
            col.Position = 6;

            col = c.Columns["LastError"];
            col.Visible = true;
            col.Caption = BulkMailer.Properties.Resources.IG3;
            col.EditType = EditType.TextBox;
            col.Width = 90;
            col.Position = 7;

            col = c.Columns["LastSent"];
            col.Visible = true;
            col.Caption = BulkMailer.Properties.Resources.IG4;
            col.EditType = EditType.TextBox;
            col.Width = 90;
            col.Position = 8;

            col = c.Columns["EmailDomain"];
            col.Visible = true;
            col.Caption = "Domain";
            col.EditType = EditType.TextBox;
            col.Width = 120;
            col.Position = 9;

            col = c.Columns["Betreff"];
            col.Visible = false;
            col.Caption = BulkMailer.Properties.Resources.IG5;
            col.EditType = EditType.TextBox;
            col.Width = 120;
            col.Position = 10;

            col = c.Columns["MessageType"];
            col.Visible = false;
            col.Caption = BulkMailer.Properties.Resources.IG6;
            col.EditType = EditType.NoEdit;
            col.Width = 50;
            col.Position = 11;

            col = c.Columns["BCC"];
            col.Visible = false;
            col.Caption = "BCC Text";
            col.EditType = EditType.NoEdit;
            col.Width = 50;
            col.Position = 12;

            col = c.Columns["BodyFilePath"];
            col.Visible = false;
            col.Caption = "BodyFilePath";
            col.EditType = EditType.NoEdit;
            col.Width = 50;
            col.Position = 13;

            // Same tolerance as for MailingID: if PlaintextFilePath is missing or fails, the catch
            // skips it and the following columns are still set.
            try
            {
                col = c.Columns["PlaintextFilePath"];
                col.Visible = false;
                col.Caption = "PlaintextFilePath";
                col.EditType = EditType.NoEdit;
                col.Width = 50;
                col.Position = 14;
            }
            catch (Exception)
            {
            }
            
            // sent and TempGUID are hidden and given no Position, so they follow the positioned
            // columns in the grid's own order.
            col = c.Columns["sent"];
            col.Visible = false;
            col.Caption = BulkMailer.Properties.Resources.IG7;
            col.EditType = EditType.NoEdit;
            col.Width = 50;

            col = c.Columns["TempGUID"];
            col.Visible = false;
            col.Caption = "TempGUID";
            col.EditType = EditType.NoEdit;
            col.Width = 50;

        }


		/// <summary>
		/// Die Spalten des Ausgeschlossen-Gridss bearbeiten.
		/// </summary>
        public static void InitGRDExclude()
        {

            // Same guard as the outbox: no bound table means nothing to configure.
            if (Program.fMainForm.ucExclude1.grdExclude.GRD.Tables.Count == 0)
            {
                return;
            }

            GridEXTable c = Program.fMainForm.ucExclude1.grdExclude.GRD.RootTable;
            GridEXColumn col;

            col = c.Columns["ID"];
            col.Visible = false;
            col.EditType = EditType.NoEdit;
            col.TextAlignment = TextAlignment.Center;
            col.Width = 50;
            col.Position = 0;

            // No EditType is set on Email or Reason, so these two keep the grid's default editing,
            // while ID, created and BounceCount are NoEdit.
            col = c.Columns["Email"];
            col.Caption = BulkMailer.Properties.Resources.IG8;
            col.Width = 280;
            col.Position = 1;
            
            col = c.Columns["created"];
            col.Caption = BulkMailer.Properties.Resources.IG9;
            col.EditType = EditType.NoEdit;
            col.Width = 80;
            col.Position = 2;
            
            col = c.Columns["Reason"];
            col.Caption = BulkMailer.Properties.Resources.IG10;
            col.Width = 140;
            col.Position = 3;
            
            col = c.Columns["BounceCount"];
            col.Caption = "Bounces";
            col.TextAlignment = TextAlignment.Center;
            col.EditType = EditType.NoEdit;
            col.Width = 60;
            col.Position = 4;
        }


		/// <summary>
		/// Die Spalten des Adressen-Gridss initialisieren.
		/// </summary>
		public static void InitGRDAdressen()
		{
            
			// Returns early when the address grid has no bound table; the format condition, the
			// value-list fill and SetSelectable are then skipped too.
			if(Program.fMainForm.ucAdressen1.grdAdressen.GRD.Tables.Count == 0)
			{
				return;
			}
            
			GridEXTable gt = Program.fMainForm.ucAdressen1.grdAdressen.GRD.RootTable;
			GridEXColumn c;

			c = gt.Columns["ID"];
			c.EditType = EditType.NoEdit;
			c.TextAlignment = TextAlignment.Center;
			c.Width = 50;
			c.Position = 0; // 51

			c = gt.Columns["DisplayName"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_DisplayName;
			c.Width = 120;
			c.Position = 1; // 52

			c = gt.Columns["Email"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_EMail;
			// Index 0 refers to an image in the image list the grid itself uses for headers.
			c.HeaderImageIndex = 0;
			c.Width = 180;
			c.Position = 2; // 56

			c = gt.Columns["Send_Internet_Encoding"];
			c.Caption = BulkMailer.Properties.Resources.C_STR_Preference;
			c.Width = 80;
			// The value list maps the stored integer to a caption; items are added in the order 0,
			// 2, 1, so the dropdown shows AMS1, then AMS2 for value 2, then AMS3 for value 1, and
			// ValueList[0] makes 0 the default.
			c.HasValueList = true; 
			c.ValueList.Add(new GridEXValueListItem(0, BulkMailer.Properties.Resources.AMS1));
			c.ValueList.Add(new GridEXValueListItem(2, BulkMailer.Properties.Resources.AMS2));
			c.ValueList.Add(new GridEXValueListItem(1, BulkMailer.Properties.Resources.AMS3));
			c.EditType = EditType.DropDownList;
			c.DefaultValue = c.ValueList[0].Value;
			// A cell cleared to an empty string is stored as 0, and LimitToList rejects any typed
			// text that is not one of the three entries.
			c.EmptyStringValue = 0;
			c.LimitToList = true;
			c.Position = 3; // 24

			// Gruppen
			c = gt.Columns["Gruppe"];
			// The value list for Gruppe stays empty here; FillValueListAdressenGruppen fills it
			// from the Gruppen table. A cleared cell is stored as 1, not 0.
			c.Caption = BulkMailer.Properties.Resources.C_STR_Gruppe;
			c.Width = 80;
			c.HasValueList = true;
			c.EditType = EditType.DropDownList;
			c.EmptyStringValue = 1;
			c.LimitToList = true;
			c.Position = 4; // 42

			// Verteiler multi (neu)
			c = new GridEXColumn();
			// New column created in code and added to the root table; MultipleValues lets one cell
			// hold several IDs, DataValueDisplaysText shows their value-list texts, and
			// CompareTarget Text makes comparisons use that displayed text.
			c.Key = "Verteiler";
			c.MultipleValues = true;
			c.EditType = EditType.Combo;
			c.Caption = BulkMailer.Properties.Resources.C_STR_DistributionMulti;
			c.Width = 160;
            c.HasValueList = true;
            c.DefaultGroupInterval = GroupInterval.Value;
            c.CompareTarget = ColumnCompareTarget.Text;
            c.BoundMode = ColumnBoundMode.DataValueDisplaysText;
			// Position is assigned after the column has been added to the collection; the value
			// list is filled from the Verteiler table later.
			gt.Columns.Add(c);
			c.Position = 5; // 43

			// Interessen multi
			c = new GridEXColumn();
			// Built the same way as Verteiler; its value list is filled from the Interessen table,
			// with Interesse as the display text.
			c.Key = "Interessen";
			c.MultipleValues = true;
			c.EditType = EditType.Combo;
			c.Caption = BulkMailer.Properties.Resources.C_STR_InterestsMulti;
			c.Width = 160;
			c.HasValueList = true;
            c.DefaultGroupInterval = GroupInterval.Value;
            c.CompareTarget = ColumnCompareTarget.Text;
            c.BoundMode = ColumnBoundMode.DataValueDisplaysText;
            gt.Columns.Add(c);
			c.Position = 6; // 44

			c = gt.Columns["Business_Company"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Company;
			c.Width = 120;
			c.Position = 7; // 31

			c = gt.Columns["Gender"];
			c.Caption = BulkMailer.Properties.Resources.C_STR_Geschlecht;
            c.Width = 80;
			c.HasValueList = true; 
			// The third argument of the Herr and Frau items picks an image index; value 0, the
			// unknown entry, is first and becomes the default.
			c.ValueList.Add(new GridEXValueListItem(0, BulkMailer.Properties.Resources.C_STR_Unbekannt));
			c.ValueList.Add(new GridEXValueListItem(2, BulkMailer.Properties.Resources.C_STR_Herr, 1));
			c.ValueList.Add(new GridEXValueListItem(1, BulkMailer.Properties.Resources.C_STR_Frau, 2));
			c.EditType = EditType.DropDownList;
			c.DefaultValue = c.ValueList[0].Value;
			// As with the encoding column, an empty entry is stored as 0 and only the three listed
			// values are accepted.
			c.EmptyStringValue = 0;
			c.LimitToList = true;
			c.Position = 8; // 33

			c = gt.Columns["Title"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Title;
			c.Width = 80;
			c.Position = 9; // 50

			c = gt.Columns["Firstname"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Firstname;
			c.Width = 100;
			c.Position = 10; // 3

			c = gt.Columns["Secondname"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Secondname;
			c.Width = 100;
			c.Position = 11; // 2

			c = gt.Columns["Lastname"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Lastname;
			c.Width = 100;
			c.Position = 12; // 4

			c = gt.Columns["Nickname"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Nickname;
			// From Nickname on, most columns are hidden but still get consecutive positions 13 to
			// 48, so a column the user shows later appears in this order; Record_Changed is the
			// only visible one in this block.
			c.Visible = false;
			c.Width = 100;
			c.Position = 13;

			c = gt.Columns["Comment"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Comment;
			c.Visible = false; // 29
			c.Position = 14;

			c = gt.Columns["Record_Created"];
			c.Caption = BulkMailer.Properties.Resources.C_STR_Created;
			c.EditType = EditType.NoEdit;
			c.Visible = false; // 25
			c.Position = 15;

			c = gt.Columns["Record_Changed"];
			c.Caption = BulkMailer.Properties.Resources.C_STR_Changed;
			c.EditType = EditType.NoEdit;
			c.Visible = true; // 26
			c.Position = 16;

			c = gt.Columns["Private_Country"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_Country;
			c.Visible = false; // 13
			c.Position = 17;

			c = gt.Columns["Private_State"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_State;
			c.Visible = false; // 8
			c.Position = 18;

			c = gt.Columns["Private_Street"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_Street;
			c.Visible = false; // 14
			c.Position = 19;

			c = gt.Columns["Private_PostalCode"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_ZIP;
			c.Visible = false; // 12
			c.Position = 20;

			c = gt.Columns["Private_City"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_City;
			c.Visible = false; // 5
			c.Position = 21;

			c = gt.Columns["Private_Phone"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_Phone;
			c.Visible = false; // 9
			c.Position = 22;

			c = gt.Columns["Private_Fax"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_Fax;
			c.Visible = false; // 7
			c.Position = 23;

			c = gt.Columns["Private_Mobile"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_Mobile;
			c.Visible = false; // 10
			c.Position = 24;

			c = gt.Columns["Private_Homepage"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_P_Homepage;
			c.Visible = false; // 6
			c.Position = 25;

			c = gt.Columns["Business_Title"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Title;
			c.Visible = false; // 32
			c.Position = 26;

			c = gt.Columns["Business_Department"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Department;
			c.Visible = false; // 16
			c.Position = 27;

			c = gt.Columns["Business_Office"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Office;
			c.Visible = false; // 28
			c.Position = 28;

			c = gt.Columns["Business_Country"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Country;
			c.Visible = false; // 17
			c.Position = 29;

			c = gt.Columns["Business_State"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_State;
			c.Visible = false; // 34
			c.Position = 30;

			c = gt.Columns["Business_Street"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Street;
			c.Visible = false; // 30
			c.Position = 31;

			c = gt.Columns["Business_PostalCode"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_ZIP;
			c.Visible = false; // 19
			c.Position = 32;

			c = gt.Columns["Business_City"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_City;
			c.Visible = false; // 11
			c.Position = 33;

			c = gt.Columns["Business_Phone"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Phone;
			c.Visible = false; // 21
			c.Position = 34;

			c = gt.Columns["Business_Fax"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Fax;
			c.Visible = false; // 15
			c.Position = 35;

			c = gt.Columns["Business_Pager"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Pager;
			c.Visible = false; // 20
			c.Position = 36;

			c = gt.Columns["Business_IP_Phone"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_IPPhone;
			c.Visible = false; // 18
			c.Position = 37;

			c = gt.Columns["Business_Homepage"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_B_Homepage;
			c.Visible = false; // 27
			c.Position = 38;

			c = gt.Columns["User1"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_User1;
			c.Visible = false; // 36
			c.Position = 39;

			c = gt.Columns["User2"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_User2;
			c.Visible = false; // 35
			c.Position = 40;

			c = gt.Columns["User3"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_User3;
			c.Visible = false; // 38
			c.Position = 41;

			c = gt.Columns["User4"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_User4;
			c.Visible = false; // 39
			c.Position = 42;

			c = gt.Columns["User5"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_User5;
			c.Visible = false; // 37
			c.Position = 43;

			c = gt.Columns["Birthday"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Birthday;
			c.Visible = false; // 22
			c.Position = 44;

			c = gt.Columns["Wedding_Day"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Anniversary;
			c.Visible = false; // 53
			c.Position = 45;

			c = gt.Columns["Default_Address_Index"];
			c.Caption = BulkMailer.Properties.Resources.C_STR_DefaultAddressIndex;
			c.Visible = false;
			c.Width = 100;
			c.HasValueList = true;
			// Value 0 has an empty caption and is the default, 1 shows "private" and 2 shows
			// "business"; empty input is stored as 0.
			c.ValueList.Add(new GridEXValueListItem(0, ""));
			c.ValueList.Add(new GridEXValueListItem(1, "private"));
			c.ValueList.Add(new GridEXValueListItem(2, "business"));
			c.EditType = EditType.DropDownList;
			c.DefaultValue = c.ValueList[0].Value;
			c.EmptyStringValue = 0;
			c.LimitToList = true;
			c.Position = 46; // 23

			c = gt.Columns["Auswahl"];
			c.Caption = BulkMailer.Properties.Resources.C_ADBF_Auswahl;
			// Auswahl and Status are hidden checkbox columns, and with ShowInFieldChooser false
			// the user cannot show them from the field chooser either; both default to false for
			// new rows.
			c.EditType = EditType.CheckBox;
			c.DefaultValue = false;
			c.Visible = false;
			c.ShowInFieldChooser = false;
			c.Position = 47; // 17

			c = gt.Columns["Status"];
			c.Caption = "Status";
			c.EditType = EditType.CheckBox;
			c.DefaultValue = false;
			c.Visible = false;
			c.ShowInFieldChooser = false;
			c.Position = 48; // 18

			// Alle mit unbekanntem Geschlecht markieren
			GridEXFormatCondition x = new GridEXFormatCondition(gt.Columns["Gender"], ConditionOperator.Equal, 0);
			// The condition compares the Gender cell with 0, the unknown entry of the Gender list,
			// and rows that match are drawn in brown once it is added to the root table's
			// FormatConditions.
			x.FormatStyle.ForeColor = Color.Brown;
			gt.FormatConditions.Add(x);

			// Die Wertelisten initialisieren
			FillValueListAdressenGruppen();

			// Auswahl, die in der Datenbank gespeichert wurde, in Wiederhol-Auswahl kopieren.
			Program.fMainForm.ucAdressen1.grdAdressen.SetSelectable();
		}


		/// <summary>
		/// Die Wertelisten des Adressen-Gridss mit den entsprechenden Werten fuellen.
		/// </summary>
		public static void FillValueListAdressenGruppen()
		{
            // Starts as null so the method can check whether a root table was found before
            // touching any columns.
            GridEXTable gridTable = null;
            DataSet WerteListenDaten;

            try
            {
                gridTable = Program.fMainForm.ucAdressen1.grdAdressen.GRD.RootTable;

                // Without a root table there are no columns whose lists could be filled, so the
                // method returns without changes.
                if (gridTable == null)
                {
                    return;
                }

                // Source of all three value lists; the Gruppe fill below reads the same DataSet
                // directly instead of through this variable.
                WerteListenDaten = Program.fMainForm.ucAdressen1.AddressLists.DS;

                GridEXColumn col;

                // If a column or table is missing here, the exception goes to the empty catch,
                // which ends the method quietly with the lists not yet reached left as they were.
                col = gridTable.Columns["Gruppe"];
                // Clearing first means repeated calls replace the entries instead of adding them a
                // second time.
                col.ValueList.Clear();
                // Each entry takes its value from the ID field and its text from the Gruppe field
                // of the Gruppen table's default view.
                col.ValueList.PopulateValueList(Program.fMainForm.ucAdressen1.AddressLists.DS.Tables["Gruppen"].DefaultView, "ID", "Gruppe");
                // The first group becomes the default for new rows; with an empty Gruppen table,
                // ValueList[0] fails, the catch ends the method, and Verteiler and Interessen stay
                // unfilled.
                col.DefaultValue = col.ValueList[0].Value;

                // Verteiler and Interessen exist only after InitGRDAdressen has added them, so a
                // call before that fails here and is caught.
                col = gridTable.Columns["Verteiler"];
                col.ValueList.Clear();
                col.ValueList.PopulateValueList(WerteListenDaten.Tables["Verteiler"].DefaultView, "ID", "Verteiler");
                
                col = gridTable.Columns["Interessen"];
                col.ValueList.Clear();
                // The table is named Interessen but the display field is Interesse, in the
                // singular; both names must match the DataSet exactly.
                col.ValueList.PopulateValueList(WerteListenDaten.Tables["Interessen"].DefaultView, "ID", "Interesse");
            }
            catch
            {
            }
		}

    }
}
