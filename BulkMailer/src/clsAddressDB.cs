/*
 * Creates new, empty Access database files for three stores: addresses, mailing projects and an
 * exclusion list. Each public method runs the same sequence. It sets the wait cursor, deletes any
 * file already at the path, builds tables, primary keys, secondary indexes and foreign keys
 * through an ADOX catalog, then releases the catalog. It then opens an ADODB connection on the
 * same file through GetDBConnectionString and runs plain SQL to write seed rows, defaults and a
 * version string. The three connection fields are opened and nulled within a single call. Failures
 * end in a message box instead of an exception, so callers are not told that creation failed.
 */
using ADOX;
using KS.Common;
using BulkMailer.Properties;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BulkMailer
{
    /// <summary>
    /// Carries no state between calls: the three connection fields are null except while one of the
    /// create methods is running.
    /// </summary>
    public class clsAddressDB
    {
        /// <summary>
        /// Nothing to initialise; each create method builds its own catalog and connection.
        /// </summary>
        public clsAddressDB()
        {
        }


        /// <summary>
        /// Datenbank Version
        /// </summary>
        private const string DBAdressenVersion1 = "Adressen 1.0.0";

        /// <summary>
        /// Datenbank Version
        /// </summary>
        private const string DBAdressenVersion3 = "Adressen 3.0.0";

        /// <summary>
        /// Datenbank Version
        /// </summary>
        private const string DBMailingsVersion1 = "Mailings 1.0.0";

        /// <summary>
        /// Datenbank Version
        /// </summary>
        private const string DBMailingsVersion3 = "Mailings 3.0.0";

        /// <summary>
        /// Adressen Datenbank Objekt
        /// </summary>
        private ADODB.Connection DBAddress;

        /// <summary>
        /// Mailings Datenbank Objekt
        /// </summary>
        private ADODB.Connection DBMailings;

        /// <summary>
        /// Exclude Datenbank Objekt
        /// </summary>
        private ADODB.Connection DBExclude;

        /// <summary>
        ///     Baut Connection String für die ADO-Datenbank zusammen
        /// </summary>
        /// <param name="Source">MDB Datei</param>
        private string GetDBConnectionString(string Source)
        {
            string strConnection;

            // The path is inserted as it is, without quoting. For example, Source "data.mdb" gives
            // "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=data.mdb;Persist Security
            // Info=False". The provider name matches the one passed to Catalog.Create, so the
            // ADODB connection opens the file the catalog just made.
            strConnection = "Provider=Microsoft.ACE.OLEDB.16.0;Data Source=" + Source + ";Persist Security Info=False";

            return strConnection;
        }

        /// <summary>
        /// Maskiert einen Text für die Verwendung in einem SQL-Literal
        /// </summary>
        /// <param name="value">Text</param>
        private static string EscapeSqlText(string value)
        {
            // Doubles every single quote so the text can sit between quotes in a SQL literal. For
            // example, O'Brien becomes O''Brien. Null is turned into an empty string, so the
            // caller always gets a usable literal body.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Erstellt eine neue Adressen-Datenbank
        /// </summary>
        /// <param name="FName">Datenbank-Dateiname</param>
        public void NewAddressDBV2(string FName)
        {
            try
            {
                Program.CursorWait();

                // An existing file at this path is deleted first, so Catalog.Create can write a
                // fresh file there. Any data it held is lost.
                if ((HelperFunctions.FileExists(FName)))
                {
                    File.Delete(FName);
                }

                ADOX.Catalog Catalog = new ADOX.Catalog();
                ADOX.Table NewTable;
                ADOX.Index NewIndex;
                // Creates the database file itself and binds the catalog to it. Tables appended
                // afterwards are written into this file.
                Catalog.Create(string.Format("Provider={0};Data Source={1};Jet OLEDB:Engine Type={2};", "Microsoft.ACE.OLEDB.16.0", FName, 5));

                // die Adressen Tabelle erstellen
                NewTable = new ADOX.Table();
                // Main address table. Its ID is the target of the foreign keys from
                // Adressen2Verteiler and Adressen2Interessen added further down.
                NewTable.Name = "Adressen";
                // ParentCatalog must be set before the column Properties collection is used.
                // AutoIncrement is a provider-specific property that ADOX can only reach through
                // the catalog's provider.
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                // Makes ID an AutoNumber. Inserts leave it out and the engine assigns the value.
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                // Title is limited to 50 characters. The other text columns of this table allow
                // 255.
                NewTable.Columns.Append("Title", DataTypeEnum.adVarWChar, 50);
                NewTable.Columns["Title"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("FirstName", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["FirstName"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("SecondName", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["SecondName"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("LastName", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["LastName"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("NickName", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["NickName"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("DisplayName", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["DisplayName"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("EMail", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["EMail"].Attributes = ColumnAttributesEnum.adColNullable;
                // Gruppe gets no adColNullable flag, so every address row needs a value. The
                // AdressenGruppen key below also requires that value to match an existing
                // Gruppen.ID.
                NewTable.Columns.Append("Gruppe", DataTypeEnum.adInteger);
                NewTable.Columns.Append("Private_Country", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_Country"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_State", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_State"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_PostalCode", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_PostalCode"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_City", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_City"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_Street", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_Street"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_Phone", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_Phone"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_Fax", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_Fax"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_Mobile", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_Mobile"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Private_Homepage", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Private_Homepage"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Company", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Company"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Title", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Title"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Department", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Department"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Office", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Office"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Country", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Country"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_State", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_State"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_PostalCode", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_PostalCode"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_City", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_City"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Street", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Street"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Phone", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Phone"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Fax", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Fax"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Pager", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Pager"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_IP_Phone", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_IP_Phone"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Business_Homepage", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Business_Homepage"].Attributes = ColumnAttributesEnum.adColNullable;
                // Comment and User5 are long text columns, so their content is not capped at 255
                // characters like the other text fields.
                NewTable.Columns.Append("Comment", DataTypeEnum.adLongVarWChar);
                NewTable.Columns["Comment"].Attributes = ColumnAttributesEnum.adColNullable;
                // Gender is stored as a single-precision number, not as text.
                NewTable.Columns.Append("Gender", DataTypeEnum.adSingle);
                NewTable.Columns["Gender"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Birthday", DataTypeEnum.adDate);
                NewTable.Columns["Birthday"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Wedding_Day", DataTypeEnum.adDate);
                NewTable.Columns["Wedding_Day"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Default_Address_Index", DataTypeEnum.adInteger);
                NewTable.Columns["Default_Address_Index"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Send_Internet_Encoding", DataTypeEnum.adInteger);
                NewTable.Columns["Send_Internet_Encoding"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("User1", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["User1"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("User2", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["User2"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("User3", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["User3"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("User4", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["User4"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("User5", DataTypeEnum.adLongVarWChar);
                NewTable.Columns["User5"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Record_Changed", DataTypeEnum.adDate);
                NewTable.Columns["Record_Changed"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Record_Created", DataTypeEnum.adDate);
                NewTable.Columns["Record_Created"].Attributes = ColumnAttributesEnum.adColNullable;
                // Auswahl and Status are boolean columns without the nullable flag, so every row
                // carries a yes/no value for both.
                NewTable.Columns.Append("Auswahl", DataTypeEnum.adBoolean);
                NewTable.Columns.Append("Status", DataTypeEnum.adBoolean);
                // The table is created in the file only here. The indexes that follow are added to
                // the table that now exists.
                Catalog.Tables.Append(NewTable);

                // die Primärschlüssel-Index für Tabelle Adressen erstellen
                NewIndex = new Index();
                NewIndex.Name = "PrimaryKey";
                // Single-column primary key on the AutoNumber ID. Unique is set as well, so no two
                // rows may share an ID.
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Email Index für Tabelle Adressen erstellen
                NewIndex = new Index();
                // Non-unique lookup index on EMail, so two addresses may hold the same e-mail
                // text. Rows whose EMail is null are not entered into the index because of
                // adIndexNullsIgnore.
                NewIndex.Name = "EMail";
                NewIndex.Columns.Append("EMail", DataTypeEnum.adVarWChar);
                NewIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                NewTable.Indexes.Append(NewIndex, null);

                // die Nachname Index für Tabelle Adressen erstellen
                NewIndex = new Index();
                // Same pattern as the EMail index: non-unique, with null last names left out of
                // the index.
                NewIndex.Name = "LastName";
                NewIndex.Columns.Append("LastName", DataTypeEnum.adVarWChar);
                NewIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                NewTable.Indexes.Append(NewIndex, null);

                // die Vorname Index für Tabelle Adressen erstellen
                NewIndex = new Index();
                // Non-unique index on FirstName that skips null values.
                NewIndex.Name = "FirstName";
                NewIndex.Columns.Append("FirstName", DataTypeEnum.adVarWChar);
                NewIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                NewTable.Indexes.Append(NewIndex, null);

                // die Displayname Index für Tabelle Adressen erstellen
                NewIndex = new Index();
                // Non-unique index on DisplayName that skips null values.
                NewIndex.Name = "DisplayName";
                NewIndex.Columns.Append("DisplayName", DataTypeEnum.adVarWChar);
                NewIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                NewTable.Indexes.Append(NewIndex, null);

                // die Anreden Tabelle erstellen
                NewTable = new ADOX.Table();
                // Table of salutation texts. Each row has a key of up to two characters and the
                // text stored for it.
                NewTable.Name = "Anreden";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                // AKey is sized 2, which exactly fits the two-character keys U1 to M3 seeded at
                // the end of this method. A longer key would not fit.
                NewTable.Columns.Append("AKey", DataTypeEnum.adVarWChar, 2);
                NewTable.Columns["AKey"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Anrede", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Anrede"].Attributes = ColumnAttributesEnum.adColNullable;
                Catalog.Tables.Append(NewTable);

                // die Primärschlüssel-Index für Tabelle Anreden erstellen
                NewIndex = new Index();
                // Primary key on the AutoNumber ID of Anreden.
                NewIndex.Name = "PrimaryKey";
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Gruppen Tabelle erstellen
                NewTable = new ADOX.Table();
                // Group table. Adressen.Gruppe points to its ID.
                NewTable.Name = "Gruppen";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                NewTable.Columns.Append("Gruppe", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Gruppe"].Attributes = ColumnAttributesEnum.adColNullable;
                // AnredeArt has no nullable flag, so every group row needs a number here. The seed
                // rows below store 1, 3, 2, 1 and 1.
                NewTable.Columns.Append("AnredeArt", DataTypeEnum.adInteger);
                Catalog.Tables.Append(NewTable);

                // die Primärschlüssel-Index für Tabelle Gruppen erstellen
                NewIndex = new Index();
                // Primary key on the AutoNumber ID of Gruppen. The AdressenGruppen foreign key
                // needs this key to exist before it is added.
                NewIndex.Name = "PrimaryKey";
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Gruppen-Name Index für Tabelle Gruppen erstellen
                NewIndex = new ADOX.Index();
                // Non-unique index on the group name that skips nulls. Two groups with the same
                // name are therefore possible.
                NewIndex.Name = "GruppenGruppe";
                NewIndex.Columns.Append("Gruppe", DataTypeEnum.adVarWChar, 255);
                NewIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                NewTable.Indexes.Append(NewIndex, null);

                // die Tabellen Relation aufbauen
                ADOX.Key NewKey = new ADOX.Key();
                // This key is added only now because both tables it joins, Adressen and Gruppen,
                // must already be in the catalog.
                NewKey.Name = "AdressenGruppen";
                NewKey.Type = KeyTypeEnum.adKeyForeign;
                NewKey.RelatedTable = "Gruppen";
                // Column of Adressen that holds the reference; RelatedColumn ties it to
                // Gruppen.ID.
                NewKey.Columns.Append("Gruppe", DataTypeEnum.adInteger);
                NewKey.Columns["Gruppe"].RelatedColumn = "ID";
                // With no delete rule, the engine refuses to delete a group that addresses still
                // point to. Changing a group's ID carries over into Adressen.Gruppe through the
                // cascading update rule.
                NewKey.DeleteRule = RuleEnum.adRINone;
                NewKey.UpdateRule = RuleEnum.adRICascade;
                // The key is attached to the referencing table Adressen, looked up by name in the
                // catalog, not to the Gruppen table in NewTable.
                Catalog.Tables["Adressen"].Keys.Append(NewKey);

                // die Verteiler Tabelle erstellen
                NewTable = new ADOX.Table();
                // Distribution list table. Members are stored in Adressen2Verteiler, not in this
                // table.
                NewTable.Name = "Verteiler";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                NewTable.Columns.Append("Verteiler", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Verteiler"].Attributes = ColumnAttributesEnum.adColNullable;
                Catalog.Tables.Append(NewTable);

                // die Primärschlüssel-Index für Tabelle Verteiler erstellen
                NewIndex = new ADOX.Index();
                // Primary key on the AutoNumber ID, named PK_Verteiler in place of the PrimaryKey
                // name used for the tables above.
                NewIndex.Name = "PK_Verteiler";
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Verteiler-Name Index für Tabelle Verteiler erstellen
                NewIndex = new Index();
                // Non-unique index on the list name that skips nulls.
                NewIndex.Name = "IDX_Verteiler";
                NewIndex.Columns.Append("Verteiler", DataTypeEnum.adVarWChar, 255);
                NewIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                NewTable.Indexes.Append(NewIndex, null);

                // die Interessen Tabelle erstellen
                NewTable = new ADOX.Table();
                // Interest table. Addresses are linked to it through Adressen2Interessen.
                NewTable.Name = "Interessen";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                NewTable.Columns.Append("Interesse", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Interesse"].Attributes = ColumnAttributesEnum.adColNullable;
                Catalog.Tables.Append(NewTable);

                // die Primärschlüssel-Index für Tabelle Interests erstellen
                NewIndex = new Index();
                // Primary key on the AutoNumber ID of Interessen.
                NewIndex.Name = "PK_Interessen";
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Interesse-Name Index für Tabelle Interessen erstellen
                NewIndex = new Index();
                // Non-unique index on the interest name that skips nulls.
                NewIndex.Name = "IDX_Interesse";
                NewIndex.Columns.Append("Interesse", DataTypeEnum.adVarWChar, 255);
                NewIndex.IndexNulls = AllowNullsEnum.adIndexNullsIgnore;
                NewTable.Indexes.Append(NewIndex, null);

                // BulkMails2Address mapping
                NewTable = new ADOX.Table();
                // Link table between addresses and distribution lists. It has no ID of its own;
                // each row is one pair of foreign key values.
                NewTable.Name = "Adressen2Verteiler";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("AdresseID", DataTypeEnum.adInteger);
                NewTable.Columns.Append("VerteilerID", DataTypeEnum.adInteger);
                Catalog.Tables.Append(NewTable);

                // den Primärschlüssel für die Tabelle Adressen2Verteiler erstellen
                NewIndex = new ADOX.Index();
                // The composite primary key over both columns lets each address appear at most
                // once per list. For example, inserting (7, 2) a second time is rejected.
                NewIndex.Name = "PK_Adressen2Verteiler";
                NewIndex.Columns.Append("AdresseID", DataTypeEnum.adInteger);
                NewIndex.Columns.Append("VerteilerID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Tabellen Relation aufbauen
                NewKey = new ADOX.Key();
                // Foreign key to Adressen. The cascading delete removes an address's memberships
                // when the address is deleted.
                NewKey.Name = "Adressen2Verteiler1";
                NewKey.Type = KeyTypeEnum.adKeyForeign;
                NewKey.RelatedTable = "Adressen";
                NewKey.Columns.Append("AdresseID", DataTypeEnum.adInteger);
                NewKey.Columns["AdresseID"].RelatedColumn = "ID";
                // Cascading delete and update on both keys of this table mean link rows never
                // outlive, or point past, the address or list they connect.
                NewKey.DeleteRule = RuleEnum.adRICascade;
                NewKey.UpdateRule = RuleEnum.adRICascade;
                Catalog.Tables["Adressen2Verteiler"].Keys.Append(NewKey);

                // die Tabellen Relation aufbauen
                NewKey = new ADOX.Key();
                // Foreign key to Verteiler. Deleting a list removes all of its rows here.
                NewKey.Name = "Adressen2Verteiler2";
                NewKey.Type = KeyTypeEnum.adKeyForeign;
                NewKey.RelatedTable = "Verteiler";
                NewKey.Columns.Append("VerteilerID", DataTypeEnum.adInteger);
                NewKey.Columns["VerteilerID"].RelatedColumn = "ID";
                NewKey.DeleteRule = RuleEnum.adRICascade;
                NewKey.UpdateRule = RuleEnum.adRICascade;
                Catalog.Tables["Adressen2Verteiler"].Keys.Append(NewKey);

                // Interessen2Address mapping
                NewTable = new ADOX.Table();
                // Link table between addresses and interests, built the same way as
                // Adressen2Verteiler.
                NewTable.Name = "Adressen2Interessen";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("AdresseID", DataTypeEnum.adInteger);
                NewTable.Columns.Append("InteresseID", DataTypeEnum.adInteger);
                Catalog.Tables.Append(NewTable);

                // den Primärschlüssel für die Tabelle Adressen2Interessen erstellen
                NewIndex = new ADOX.Index();
                // Composite primary key, so an address can hold each interest at most once.
                NewIndex.Name = "PK_Adressen2Interessen";
                NewIndex.Columns.Append("AdresseID", DataTypeEnum.adInteger);
                NewIndex.Columns.Append("InteresseID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Tabellen Relation aufbauen
                NewKey = new ADOX.Key();
                // Foreign key to Interessen. Deleting an interest removes its link rows.
                NewKey.Name = "Adressen2Interessen1";
                NewKey.Type = KeyTypeEnum.adKeyForeign;
                NewKey.RelatedTable = "Interessen";
                NewKey.Columns.Append("InteresseID", DataTypeEnum.adInteger);
                NewKey.Columns["InteresseID"].RelatedColumn = "ID";
                NewKey.DeleteRule = RuleEnum.adRICascade;
                NewKey.UpdateRule = RuleEnum.adRICascade;
                Catalog.Tables["Adressen2Interessen"].Keys.Append(NewKey);

                // die Tabellen Relation aufbauen
                NewKey = new ADOX.Key();
                // Foreign key to Adressen. Deleting an address removes its interest links.
                NewKey.Name = "Adressen2Interessen2";
                NewKey.Type = KeyTypeEnum.adKeyForeign;
                NewKey.RelatedTable = "Adressen";
                NewKey.Columns.Append("AdresseID", DataTypeEnum.adInteger);
                NewKey.Columns["AdresseID"].RelatedColumn = "ID";
                NewKey.DeleteRule = RuleEnum.adRICascade;
                NewKey.UpdateRule = RuleEnum.adRICascade;
                Catalog.Tables["Adressen2Interessen"].Keys.Append(NewKey);

                // Version Tabelle erstellen
                NewTable = new ADOX.Table();
                // Version table with one nullable text column and no key. It receives a single row
                // after the catalog work is done.
                NewTable.Name = "Version";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("Version", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Version"].Attributes = ColumnAttributesEnum.adColNullable;
                Catalog.Tables.Append(NewTable);
                // Schema work ends here. The catalog is released and nulled before a separate
                // ADODB connection opens the same file for the data rows.
                NativeMethods.ReleaseComObject(Catalog);
                Catalog = null;

                // die Version sowie die Default-Vorgaben der Gruppen und Anreden generieren
                DBAddress = new ADODB.Connection();
                DBAddress.ConnectionString = GetDBConnectionString(FName);
                DBAddress.Open();
                // One text command is reused for every statement below, with only CommandText
                // changed between the Execute calls.
                var MyCommand = new ADODB.Command();
                MyCommand.ActiveConnection = DBAddress;
                MyCommand.CommandType = ADODB.CommandTypeEnum.adCmdText;
                // Placeholders for the out and ref arguments that Execute requires; their values
                // are not read afterwards.
                object RecsAffected = new object();
                object args = new object();
                // The version constant contains no quote, so it is concatenated without escaping.
                MyCommand.CommandText = "INSERT INTO Version (Version) VALUES ('" + DBAdressenVersion3 + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                // Seeds five groups, one per line, in this order. Each name comes from the
                // resources and goes through EscapeSqlText, so a quote in a translated name cannot
                // break the statement. ID is omitted, so the engine numbers the rows.
                MyCommand.CommandText = "INSERT INTO Gruppen (Gruppe, AnredeArt) VALUES ('" + EscapeSqlText(Resources.C_Gruppe_Unbekannt) + "', 1);";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Gruppen (Gruppe, AnredeArt) VALUES ('" + EscapeSqlText(Resources.C_Gruppe_Freunde) + "', 3);";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Gruppen (Gruppe, AnredeArt) VALUES ('" + EscapeSqlText(Resources.C_Gruppe_Bekannte) + "', 2);";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Gruppen (Gruppe, AnredeArt) VALUES ('" + EscapeSqlText(Resources.C_Gruppe_Firmen) + "', 1);";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Gruppen (Gruppe, AnredeArt) VALUES ('" + EscapeSqlText(Resources.C_Gruppe_Kunden) + "', 1);";
                MyCommand.Execute(out RecsAffected, ref args);
                // Seeds nine salutation rows, keys U1 to U3, W1 to W3 and M1 to M3. The stored
                // text for each key is whatever GetDefaultAnrede returns for it, escaped before
                // insertion.
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('U1', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("U1")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('U2', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("U2")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('U3', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("U3")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('W1', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("W1")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('W2', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("W2")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('W3', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("W3")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('M1', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("M1")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('M2', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("M2")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
                MyCommand.CommandText = "INSERT INTO Anreden (AKey, Anrede) VALUES ('M3', '" + EscapeSqlText(modBulkMailerHelpers.GetDefaultAnrede("M3")) + "');";
                MyCommand.Execute(out RecsAffected, ref args);
            }
            catch (Exception exception1)
            {
                // Any failure, in the file delete, the catalog work or an insert, lands here. The
                // message is shown and the method returns normally. Work already done before the
                // failure stays in the file.
                Exception exception = exception1;
                MessageBox.Show(exception.Message, Program.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The connection is only closed if it was created. A failure during the catalog
                // phase leaves the field null, and this block is skipped.
                if ((DBAddress != null))
                {
                    DBAddress.Close();
                    NativeMethods.ReleaseComObject(DBAddress);
                    DBAddress = null;
                }

                // Runs whether creation succeeded or not, so the wait cursor set at the start is
                // always reset.
                Program.CursorDefault();
            }
        }

        /// <summary>
        /// Erstellt eine neue Maileing-Datenbank
        /// </summary>
        /// <param name="FName">Datenbank-Dateiname</param>
        public void NewMailingDB(string FName)
        {
            try
            {
                // The whole method follows the same order as NewAddressDBV2: delete the file,
                // build the schema with ADOX, release the catalog, then add data through ADODB.
                Program.CursorWait();
                if ((HelperFunctions.FileExists(FName)))
                {
                    File.Delete(FName);
                }
                ADOX.Catalog Catalog = new ADOX.Catalog();
                ADOX.Table NewTable;
                ADOX.Index NewIndex;
                // Same provider and engine type as the address database, so both files are created
                // the same way.
                Catalog.Create(string.Format("Provider={0};Data Source={1};Jet OLEDB:Engine Type={2};", "Microsoft.ACE.OLEDB.16.0", FName, 5));

                // Projekte Tabelle erstellen
                NewTable = new ADOX.Table();
                // Project table holding the subject, message text and remarks of each mailing.
                NewTable.Name = "Projekte";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                // Titel is limited to 50 characters, Betreff to 255. Nachricht and Bemerkungen are
                // long text columns.
                NewTable.Columns.Append("Titel", DataTypeEnum.adVarWChar, 50);
                NewTable.Columns["Titel"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Betreff", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Betreff"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Nachricht", DataTypeEnum.adLongVarWChar);
                NewTable.Columns["Nachricht"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Bemerkungen", DataTypeEnum.adLongVarWChar);
                NewTable.Columns["Bemerkungen"].Attributes = ColumnAttributesEnum.adColNullable;
                // Type has no nullable flag. The ALTER TABLE further down gives it a default of 0,
                // so inserts may leave it out.
                NewTable.Columns.Append("Type", DataTypeEnum.adInteger);
                NewTable.Columns.Append("LogFilename", DataTypeEnum.adLongVarWChar, 255);
                NewTable.Columns["LogFilename"].Attributes = ColumnAttributesEnum.adColNullable;
                // ParentID and FolderFlag are appended only after the table is in the catalog.
                // They are added to the existing table and are neither marked nullable nor given a
                // default here.
                Catalog.Tables.Append(NewTable);
                // ParentID gets its default of 0 through the ALTER TABLE statement run over ADODB
                // after the catalog is released.
                NewTable.Columns.Append("ParentID", DataTypeEnum.adInteger);
                NewTable.Columns.Append("FolderFlag", DataTypeEnum.adBoolean);

                // die Primärschlüssel-Index für Tabelle Projekte erstellen
                NewIndex = new Index();
                // Primary key on the AutoNumber ID of Projekte. Attachments.ProjektID points to
                // it.
                NewIndex.Name = "PrimaryKey";
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die ParedID-Index für Tabelle Projekte erstellen
                NewIndex = new Index();
                // Plain lookup index on ParentID. It is explicitly not unique, so many projects
                // can share the same parent value, for example 0.
                NewIndex.Name = "ParentID";
                NewIndex.Columns.Append("ParentID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = false;
                NewIndex.Unique = false;
                NewTable.Indexes.Append(NewIndex, null);

                // Attachments Tabelle erstellen
                NewTable = new ADOX.Table();
                // Attachment table. Each row holds one file name and the ID of the project it
                // belongs to.
                NewTable.Name = "Attachments";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                NewTable.Columns.Append("FileName", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["FileName"].Attributes = ColumnAttributesEnum.adColNullable;
                // ProjektID has no nullable flag, so every attachment needs a project, which the
                // MailsAttachments key checks.
                NewTable.Columns.Append("ProjektID", DataTypeEnum.adInteger);
                Catalog.Tables.Append(NewTable);

                // die Primärschlüssel-Index für Tabelle Attachments erstellen
                NewIndex = new Index();
                // Primary key on the AutoNumber ID of Attachments.
                NewIndex.Name = "PrimaryKey";
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);

                // die Tabellen Relation aufbauen
                ADOX.Key NewKey = new ADOX.Key();
                // Links attachments to their project. Both tables exist at this point, which the
                // key requires.
                NewKey.Name = "MailsAttachments";
                NewKey.Type = KeyTypeEnum.adKeyForeign;
                NewKey.RelatedTable = "Projekte";
                NewKey.Columns.Append("ProjektID", DataTypeEnum.adInteger);
                NewKey.Columns["ProjektID"].RelatedColumn = "ID";
                // Deleting a project removes its attachment rows, and changing its ID updates them
                // too.
                NewKey.DeleteRule = RuleEnum.adRICascade;
                NewKey.UpdateRule = RuleEnum.adRICascade;
                Catalog.Tables["Attachments"].Keys.Append(NewKey);

                // Version Tabelle erstellen
                NewTable = new ADOX.Table();
                // Version table with a single nullable text column. It receives one row after the
                // catalog is released.
                NewTable.Name = "Version";
                NewTable.ParentCatalog = Catalog;
                NewTable.Columns.Append("Version", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Version"].Attributes = ColumnAttributesEnum.adColNullable;
                Catalog.Tables.Append(NewTable);
                // The catalog is released and nulled before the ADODB connection opens the same
                // file for the default and version statements.
                NativeMethods.ReleaseComObject(Catalog);
                Catalog = null;

                // die Standardwerte und die Version eintragen
                DBMailings = new ADODB.Connection();
                DBMailings.ConnectionString = GetDBConnectionString(FName);
                DBMailings.Open();
                // Placeholders for the out and ref arguments of Execute; their values are not read
                // afterwards.
                object RecsAffected = new object();
                object args = new object();
                var MyCommand = new ADODB.Command();
                MyCommand.ActiveConnection = DBMailings;
                MyCommand.CommandType = ADODB.CommandTypeEnum.adCmdText;
                // Column defaults are set through SQL here, not through the catalog. Afterwards,
                // an insert that omits Type stores 0.
                MyCommand.CommandText = "ALTER TABLE Projekte ALTER COLUMN Type SET DEFAULT 0";
                MyCommand.Execute(out RecsAffected, ref args);
                // After this, a project inserted without ParentID gets 0, the same value the
                // ParentID index then groups such rows under.
                MyCommand.CommandText = "ALTER TABLE Projekte ALTER COLUMN ParentID SET DEFAULT 0";
                MyCommand.Execute(out RecsAffected, ref args);
                // Writes the mailing version string as the only row of the Version table.
                MyCommand.CommandText = "INSERT INTO Version (Version) VALUES ('" + DBMailingsVersion3 + "');";
                MyCommand.Execute(out RecsAffected, ref args);
            }
            catch (Exception exception1)
            {
                // Errors are only shown to the user, not rethrown. A file created before the
                // failure can remain with part of its schema or settings.
                Exception exception = exception1;
                MessageBox.Show(exception.Message, Program.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Skipped when the failure happened before the connection was created. Otherwise
                // the connection is closed, released and the field nulled.
                if ((DBMailings != null))
                {
                    DBMailings.Close();
                    NativeMethods.ReleaseComObject(DBMailings);
                    DBMailings = null;
                }
                // Resets the wait cursor on both the success and the failure path.
                Program.CursorDefault();
            }
        }


        /// <summary>
        /// Erstellt eine neue Exclude-Datenbank
        /// </summary>
        /// <param name="FName">Datenbank-Dateiname</param>
        public void NewExcludeDB(string FName)
        {
            try
            {
                // Same order as the other two methods. This file, however, gets a single table and
                // no Version table.
                Program.CursorWait();

                // An existing exclusion file at this path is deleted, and its entries are lost.
                if ((HelperFunctions.FileExists(FName)))
                {
                    File.Delete(FName);
                }
                ADOX.Catalog Catalog = new ADOX.Catalog();
                ADOX.Table NewTable;
                ADOX.Index NewIndex;
                // Same provider and engine type as the other two databases.
                Catalog.Create(string.Format("Provider={0};Data Source={1};Jet OLEDB:Engine Type={2};", "Microsoft.ACE.OLEDB.16.0", FName, 5));

                // Exclude Tabelle erstellen
                NewTable = new ADOX.Table();
                // Exclusion table. Each row holds an e-mail value, an optional reason, a bounce
                // count and a creation time.
                NewTable.Name = "Exclude";
                NewTable.ParentCatalog = Catalog;
                // ID is appended first and then made AutoNumber, which works because ParentCatalog
                // was set on the line before.
                NewTable.Columns.Append("ID", DataTypeEnum.adInteger);
                NewTable.Columns["ID"].Properties["AutoIncrement"].Value = true;
                NewTable.Columns.Append("EMail", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["EMail"].Attributes = ColumnAttributesEnum.adColNullable;
                NewTable.Columns.Append("Reason", DataTypeEnum.adVarWChar, 255);
                NewTable.Columns["Reason"].Attributes = ColumnAttributesEnum.adColNullable;
                // BounceCount is a nullable integer without a default, so a row inserted without
                // it holds null, not 0.
                NewTable.Columns.Append("BounceCount", DataTypeEnum.adInteger);
                NewTable.Columns["BounceCount"].Attributes = ColumnAttributesEnum.adColNullable;
                // The column is named created in lower case. Access matches names without regard
                // to case, so the seed insert can use it under that spelling.
                NewTable.Columns.Append("created", DataTypeEnum.adDate);
                NewTable.Columns["created"].Attributes = ColumnAttributesEnum.adColNullable;
                Catalog.Tables.Append(NewTable);

                // die Primärschlüssel-Index für Tabelle Exclude erstellen
                NewIndex = new Index();
                // Primary key on the AutoNumber ID of Exclude.
                NewIndex.Name = "PrimaryKey";
                NewIndex.Columns.Append("ID", DataTypeEnum.adInteger);
                NewIndex.PrimaryKey = true;
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);


                // die Emailaddress-Index für Tabelle Exclude erstellen
                NewIndex = new Index();
                // Unlike the address table's EMail index, this one is unique, so the same e-mail
                // value cannot be excluded twice. A second insert of an existing value fails.
                NewIndex.Name = "EMail";
                NewIndex.Columns.Append("EMail", DataTypeEnum.adWChar, 255);
                NewIndex.Unique = true;
                NewTable.Indexes.Append(NewIndex, null);
                // The catalog is released before the ADODB connection opens the file for the seed
                // row.
                NativeMethods.ReleaseComObject(Catalog);
                Catalog = null;
                // Held in the field, so the finally block can close it if the insert fails.
                DBExclude = new ADODB.Connection();
                DBExclude.ConnectionString = GetDBConnectionString(FName);
                DBExclude.Open();
                // Placeholders for the out and ref arguments of Execute; their values are not read
                // afterwards.
                object RecsAffected = new object();
                object args = new object();
                var MyCommand = new ADODB.Command();
                MyCommand.ActiveConnection = DBExclude;
                MyCommand.CommandType = ADODB.CommandTypeEnum.adCmdText;
                // Seeds one row. The column spelled Email matches EMail because Access names are
                // case-insensitive, and Now() stamps the creation time. Because of the unique
                // EMail index, this value cannot be inserted again later.
                MyCommand.CommandText = "insert into Exclude (Email, created) values ('!*abuse*', Now())";
                MyCommand.Execute(out RecsAffected, ref args);
            }
            catch (Exception exception1)
            {
                // Failures are shown in a message box and swallowed. A file created before the
                // failure remains on disk.
                Exception exception = exception1;
                MessageBox.Show(exception.Message, Program.DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Closes, releases and nulls the connection only if it was created before the
                // failure.
                if ((DBExclude != null))
                {
                    DBExclude.Close();
                    NativeMethods.ReleaseComObject(DBExclude);
                    DBExclude = null;
                }
                // The wait cursor is reset on every path out of the method.
                Program.CursorDefault();
            }
        }
    }

}
