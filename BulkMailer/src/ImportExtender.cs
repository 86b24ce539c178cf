/*
 * Fills the import dialog's field mapping once a data source has been opened. It chooses, by the
 * source type given at construction, between a fixed built-in mapping and the dialog's default
 * mapping file. AfterDatabaseOpen is the only public entry and calls one of four private loaders.
 * Each loader pairs field names with source column names through the dialog's ImportFields, then
 * calls SetCombosByImportMap so the dialog's combo boxes show the new pairs. The dialog and the
 * source type are set once in the constructor and are only read afterwards. For the four built-in
 * mappings the load and save mapping buttons are turned off; for every other type they are turned
 * on.
 */
using System.Collections.Generic;
using KS.DBImport;

namespace BulkMailer
{
    /// Die Klasse ImportExtender Stellt eine Erweiterung
    /// des ImportDialogs dar:
    /// Lädt ein Mapping für bestimmte Datenquellen, wie z. B
    /// Outlook-Pesrönliche Ordner, Windows-Kontakte
    /// oder andere BulkMailer-Installationen
    class ImportExtender
    {
        // Der Import-Dialog, auf den die Erweiterung zugreift
        private ImportDialog pImportForm;

        /// Stellt den Konstruktor der Klasse ImportExtender dar
        public ImportExtender(ImportDialog ImportForm, UniversalDB.DBFTypes DBFType)
        {
            // Both values are stored as given; nothing is loaded or changed on the dialog until
            // AfterDatabaseOpen is called.
            pImportForm = ImportForm;
            pDBFType = DBFType;
        }

        /// Enthält den Datenquelle-Typ
        private UniversalDB.DBFTypes pDBFType;

        /// <summary>
        /// Die Methode AfterDatabaseOpen Stellt eine Methode dar,
        /// die nach dem Öffnen der Datenquelle augeführt wird, um
        /// je nach Datenquelle ein Mapping zu laden
        /// </summary>
        public void AfterDatabaseOpen()
        {
            // Each built-in branch loads its mapping first and only then clears bSaveCustomMapping
            // and disables both mapping buttons. Example: a DBFWindowsContacts source runs
            // LoadWindowsContactsMapping and then leaves both buttons disabled, so the user cannot
            // load or save a different mapping through them.
            switch (pDBFType)
            {
                case UniversalDB.DBFTypes.DBFTypeOutlook:
                    LoadOutlookMapping();
                    // Speichern und Ladebuttons deaktivieren
                    pImportForm.bSaveCustomMapping = false;
                    pImportForm.cmdLoadMapping.Enabled = false;
                    pImportForm.cmdSaveMapping.Enabled = false;

                    break;

                case UniversalDB.DBFTypes.DBFWindowsContacts:
                    LoadWindowsContactsMapping();
                    // Speichern und Ladebuttons deaktivieren
                    pImportForm.bSaveCustomMapping = false;
                    pImportForm.cmdLoadMapping.Enabled = false;
                    pImportForm.cmdSaveMapping.Enabled = false;

                    break;

                // A BulkMailer 3 source gets the same-name mapping with four overrides, again with
                // the mapping buttons off.
                case UniversalDB.DBFTypes.DBFBulkMailer3:
                    LoadBulkMailer3Mapping();
                    // Speichern und Ladebuttons deaktivieren
                    pImportForm.bSaveCustomMapping = false;
                    pImportForm.cmdLoadMapping.Enabled = false;
                    pImportForm.cmdSaveMapping.Enabled = false;

                    break;

                case UniversalDB.DBFTypes.DBFSharePoint:
                    LoadSharePointMapping();
                    // Speichern und Ladebuttons deaktivieren
                    pImportForm.bSaveCustomMapping = false;
                    pImportForm.cmdLoadMapping.Enabled = false;
                    pImportForm.cmdSaveMapping.Enabled = false;

                    break;
                // Every type without its own case, such as text, Access, Excel or SQL Server
                // sources, falls back to the dialog's default mapping file. Here the flag and both
                // buttons are switched on, and this happens on every call that takes this branch.
                default:
                    pImportForm.LoadMapping(pImportForm.DefaultMappingFilename, false);
                    // Speichern und Ladebuttons aktivieren
                    pImportForm.bSaveCustomMapping = true;
                    pImportForm.cmdLoadMapping.Enabled = true;
                    pImportForm.cmdSaveMapping.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Die Methode LoadOutlookMapping führt das Standardmapping
        /// zwischen Outlook-Spalten-Namen und BulkMailer-DB-Spaltennamen aus.
        /// </summary>
        private void LoadOutlookMapping()
        {
            // The first argument is the BulkMailer field name and the second the Outlook column
            // name, as the Outlook property names on the right show. Example: Private_Mobile is
            // paired with MobileTelephoneNumber.
            pImportForm.ImportFields.AssignField("EMail", "Email");
            pImportForm.ImportFields.AssignField("Title", "Title");
            pImportForm.ImportFields.AssignField("FirstName", "FirstName");
            pImportForm.ImportFields.AssignField("SecondName", "MiddleName");
            pImportForm.ImportFields.AssignField("LastName", "LastName");
            pImportForm.ImportFields.AssignField("NickName", "NickName");
            pImportForm.ImportFields.AssignField("DisplayName", "DisplayName");

            // Home address, phone and web fields use the Private_ prefix and business ones the
            // Business_ prefix; on the Outlook side they match the Home... and Business...
            // property names.
            pImportForm.ImportFields.AssignField("Private_Country", "HomeAddressCountry");
            pImportForm.ImportFields.AssignField("Private_State", "HomeAddressState");
            pImportForm.ImportFields.AssignField("Private_PostalCode", "HomeAddressPostalCode");
            pImportForm.ImportFields.AssignField("Private_City", "HomeAddressCity");
            pImportForm.ImportFields.AssignField("Private_Street", "HomeAddressStreet");
            pImportForm.ImportFields.AssignField("Private_Phone", "HomeTelephoneNumber");
            pImportForm.ImportFields.AssignField("Private_Fax", "HomeFaxNumber");
            pImportForm.ImportFields.AssignField("Private_Mobile", "MobileTelephoneNumber");
            pImportForm.ImportFields.AssignField("Private_Homepage", "PersonalHomePage");
            pImportForm.ImportFields.AssignField("Business_Company", "CompanyName");
            pImportForm.ImportFields.AssignField("Business_Title", "JobTitle");
            pImportForm.ImportFields.AssignField("Business_Department", "Department");
            pImportForm.ImportFields.AssignField("Business_Office", "OfficeLocation");
            pImportForm.ImportFields.AssignField("Business_Country", "BusinessAddressCountry");
            pImportForm.ImportFields.AssignField("Business_State", "BusinessAddressState");
            pImportForm.ImportFields.AssignField("Business_PostalCode", "BusinessAddressPostalCode");
            pImportForm.ImportFields.AssignField("Business_City", "BusinessAddressCity");
            pImportForm.ImportFields.AssignField("Business_Street", "BusinessAddressStreet");
            pImportForm.ImportFields.AssignField("Business_Phone", "BusinessTelephoneNumber");
            pImportForm.ImportFields.AssignField("Business_Fax", "BusinessFaxNumber");
            pImportForm.ImportFields.AssignField("Business_Pager", "PagerNumber");
            pImportForm.ImportFields.AssignField("Business_Homepage", "BusinessHomePage");

            // Wedding_Day takes Anniversary, Gruppe takes the Folder column and Interessen takes
            // Categories; these are the pairs whose names differ most between the two sides.
            pImportForm.ImportFields.AssignField("Birthday", "Birthday");
            pImportForm.ImportFields.AssignField("Wedding_Day", "Anniversary");
            pImportForm.ImportFields.AssignField("User1", "User1");
            pImportForm.ImportFields.AssignField("User2", "User2");
            pImportForm.ImportFields.AssignField("User3", "User3");
            pImportForm.ImportFields.AssignField("User4", "User4");
            pImportForm.ImportFields.AssignField("Gender", "Gender");
            pImportForm.ImportFields.AssignField("Gruppe", "Folder");
            pImportForm.ImportFields.AssignField("Interessen", "Categories");
            // Record_Created and Record_Changed take the source record's creation and last
            // modification times.
            pImportForm.ImportFields.AssignField("Record_Created", "CreationTime");
            pImportForm.ImportFields.AssignField("Record_Changed", "LastModificationTime");

            // Called after the last assignment, so the combo boxes are set from the complete
            // mapping rather than a partial one.
            pImportForm.SetCombosByImportMap();
        }

        /// <summary>
        /// Die Methode LoadWindowsContactsMapping führt das Standardmapping
        /// zwischen Windows Contacts-Spalten-Namen und BulkMailer-DB-Spaltennamen aus.
        /// </summary>
        private void LoadWindowsContactsMapping()
        {
            // Mirrors the Outlook mapping for names, addresses and phones, with the same column
            // names on the source side.
            pImportForm.ImportFields.AssignField("EMail", "Email");
            pImportForm.ImportFields.AssignField("Title", "Title");
            pImportForm.ImportFields.AssignField("FirstName", "FirstName");
            pImportForm.ImportFields.AssignField("SecondName", "MiddleName");
            pImportForm.ImportFields.AssignField("LastName", "LastName");
            pImportForm.ImportFields.AssignField("NickName", "NickName");
            pImportForm.ImportFields.AssignField("DisplayName", "DisplayName");

            pImportForm.ImportFields.AssignField("Private_Country", "HomeAddressCountry");
            pImportForm.ImportFields.AssignField("Private_State", "HomeAddressState");
            pImportForm.ImportFields.AssignField("Private_PostalCode", "HomeAddressPostalCode");
            pImportForm.ImportFields.AssignField("Private_City", "HomeAddressCity");
            pImportForm.ImportFields.AssignField("Private_Street", "HomeAddressStreet");
            pImportForm.ImportFields.AssignField("Private_Phone", "HomeTelephoneNumber");
            pImportForm.ImportFields.AssignField("Private_Fax", "HomeFaxNumber");
            pImportForm.ImportFields.AssignField("Private_Mobile", "MobileTelephoneNumber");
            pImportForm.ImportFields.AssignField("Private_Homepage", "PersonalHomePage");
            pImportForm.ImportFields.AssignField("Business_Company", "CompanyName");
            pImportForm.ImportFields.AssignField("Business_Title", "JobTitle");
            pImportForm.ImportFields.AssignField("Business_Department", "Department");
            pImportForm.ImportFields.AssignField("Business_Office", "OfficeLocation");
            pImportForm.ImportFields.AssignField("Business_Country", "BusinessAddressCountry");
            pImportForm.ImportFields.AssignField("Business_State", "BusinessAddressState");
            pImportForm.ImportFields.AssignField("Business_PostalCode", "BusinessAddressPostalCode");
            pImportForm.ImportFields.AssignField("Business_City", "BusinessAddressCity");
            pImportForm.ImportFields.AssignField("Business_Street", "BusinessAddressStreet");
            pImportForm.ImportFields.AssignField("Business_Phone", "BusinessTelephoneNumber");
            pImportForm.ImportFields.AssignField("Business_Fax", "BusinessFaxNumber");
            pImportForm.ImportFields.AssignField("Business_Pager", "PagerNumber");
            pImportForm.ImportFields.AssignField("Business_Homepage", "BusinessHomePage");

            // Unlike the Outlook mapping, this one pairs Comment, and it has no User1 to User4,
            // Interessen or Record_Changed entries, so those fields get no assignment here.
            pImportForm.ImportFields.AssignField("Birthday", "Birthday");
            pImportForm.ImportFields.AssignField("Wedding_Day", "Anniversary");
            pImportForm.ImportFields.AssignField("Comment", "Comment");
            pImportForm.ImportFields.AssignField("Gender", "Gender");
            pImportForm.ImportFields.AssignField("Gruppe", "Folder");
            pImportForm.ImportFields.AssignField("Record_Created", "CreationTime");

            // As in the other loaders, the combos are refreshed once, after all pairs are set.
            pImportForm.SetCombosByImportMap();
        }

        /// <summary>
        /// Die Methode LoadBulkMailer3Mapping führt das Standardmapping
        /// zwischen BulkMailer-3-Spalten-Namen und BulkMailer-DB-Spaltennamen aus.
        /// </summary>
        private void LoadBulkMailer3Mapping()
        {
            // Pairs every entry in ImportFields with a source column of the identical name.
            // Example: an entry named LastName is assigned the column LastName.
            foreach (ImportFieldEntry col in pImportForm.ImportFields)
            {
                pImportForm.ImportFields.AssignField(col.Fieldname, col.Fieldname);
            }
            // These four calls run after the loop, so for Gender, Gruppe, Verteiler and Interessen
            // the columns named here are assigned last. Gruppe, for instance, ends with GroupStr,
            // while Gender repeats the same-name pair.
            pImportForm.ImportFields.AssignField("Gender", "Gender");
            pImportForm.ImportFields.AssignField("Gruppe", "GroupStr");
            pImportForm.ImportFields.AssignField("Verteiler", "Distributions");
            pImportForm.ImportFields.AssignField("Interessen", "Interests");

            pImportForm.SetCombosByImportMap();
        }

        /// <summary>
        /// Die Methode LoadSharePointMapping führt das Standardmapping
        /// zwischen SharePoint-Spalten-Namen und BulkMailer-DB-Spaltennamen aus.
        /// </summary>
        private void LoadSharePointMapping()
        {
            // The SharePoint source offers fewer columns with other names, so only eighteen fields
            // are paired. Example: Business_PostalCode takes WorkZip and Private_Mobile takes
            // CellPhone.
            pImportForm.ImportFields.AssignField("EMail", "Email");
            // Gruppe is paired with the List column, where the Outlook and Windows Contacts
            // mappings use Folder.
            pImportForm.ImportFields.AssignField("Gruppe", "List");
            pImportForm.ImportFields.AssignField("FirstName", "FirstName");
            pImportForm.ImportFields.AssignField("LastName", "LastName");
            pImportForm.ImportFields.AssignField("DisplayName", "DisplayName");
            pImportForm.ImportFields.AssignField("Business_Company", "Company");
            pImportForm.ImportFields.AssignField("Business_Title", "JobTitle");
            pImportForm.ImportFields.AssignField("Business_Phone", "WorkPhone");
            pImportForm.ImportFields.AssignField("Private_Phone", "HomePhone");
            pImportForm.ImportFields.AssignField("Private_Mobile", "CellPhone");
            pImportForm.ImportFields.AssignField("Business_Fax", "WorkFax");
            pImportForm.ImportFields.AssignField("Business_Street", "WorkAddress");
            pImportForm.ImportFields.AssignField("Business_City", "WorkCity");
            pImportForm.ImportFields.AssignField("Business_State", "WorkState");
            pImportForm.ImportFields.AssignField("Business_PostalCode", "WorkZip");
            pImportForm.ImportFields.AssignField("Business_Country", "WorkCountry");
            pImportForm.ImportFields.AssignField("Business_Homepage", "WebPage");
            // On the SharePoint side the column is Comments, plural, while the BulkMailer field is
            // Comment.
            pImportForm.ImportFields.AssignField("Comment", "Comments");

            pImportForm.SetCombosByImportMap();
        }
    }
}
