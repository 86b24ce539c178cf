/*
 * Runs the business-layer classes and hand-written Access SQL against fresh databases built by the
 * TestDb base class. Each test gets its schema from Create, which takes a file name and the DDL
 * statements, then writes rows through the BL objects and checks them with raw SQL on the same
 * connection. The tests cover case-insensitive text compares, cascading deletes, transactions, and
 * Access-only syntax such as DELETE *, Now and HAVING without GROUP BY.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using BulkMailer.BL;
using Xunit;

namespace BulkMailer.Tests
{
    /// <summary>
    /// The business layer and the program's Access SQL on the Access engine stand-in. The schemas
    /// are made with the Access DDL of clsUpdateDB; the OleDb types are reached only through the BL.
    /// </summary>
    public class AccessEngineTests : TestDb
    {
        /// <summary>
        /// All Adressen text columns, split on single spaces, which AddressDB turns into
        /// VARCHAR(255) columns.
        /// </summary>
        private static readonly string[] TextColumns = ("Title FirstName SecondName LastName NickName DisplayName EMail Comment User1 User2 User3 User4 User5 "
            + "Private_Country Private_State Private_PostalCode Private_City Private_Street Private_Phone Private_Fax Private_Mobile Private_Homepage Business_Company "
            + "Business_Title Business_Department Business_Office Business_Country Business_State Business_PostalCode Business_City Business_Street Business_Phone "
            + "Business_Fax Business_Pager Business_IP_Phone Business_Homepage").Split(' ');

        /// <summary>
        /// The single Gruppen row 'Unbekannt' gets ID 1, which later tests expect as the group of a
        /// new address.
        /// </summary>
        private clsAccessDatabse AddressDB() => Create("a.bm3",
            "CREATE TABLE Gruppen (ID COUNTER CONSTRAINT PK_Gruppen PRIMARY KEY, Gruppe VARCHAR(255) WITH COMPRESSION NULL, AnredeArt INTEGER NOT NULL)",
            "INSERT INTO Gruppen (Gruppe, AnredeArt) VALUES ('Unbekannt', 1);",
            "CREATE TABLE Adressen (ID COUNTER CONSTRAINT PK_Adressen PRIMARY KEY, Gruppe INTEGER NOT NULL, Gender INTEGER, Birthday DATETIME, Wedding_Day DATETIME, "
                + "Default_Address_Index INTEGER, Send_Internet_Encoding INTEGER, Record_Created DATETIME, Record_Changed DATETIME, Auswahl BIT, Status BIT, "
                + string.Join(", ", TextColumns.Select(c => c + " VARCHAR(255)")) + ")",
            "CREATE TABLE Verteiler (ID COUNTER CONSTRAINT PK_Verteiler PRIMARY KEY, Verteiler VARCHAR(255) WITH COMPRESSION NULL)",
            "CREATE INDEX IDX_Verteiler ON Verteiler (Verteiler ASC) WITH IGNORE NULL",
            "CREATE TABLE Adressen2Verteiler (AdresseID INTEGER NOT NULL, VerteilerID INTEGER NOT NULL)",
            "ALTER TABLE Adressen2Verteiler ADD CONSTRAINT PK_Adressen2Verteiler PRIMARY KEY (AdresseID, VerteilerID)",
            "ALTER TABLE Adressen2Verteiler ADD CONSTRAINT Adressen2Verteiler1 FOREIGN KEY (AdresseID) REFERENCES Adressen (ID) ON UPDATE CASCADE ON DELETE CASCADE",
            "ALTER TABLE Adressen2Verteiler ADD CONSTRAINT Adressen2Verteiler2 FOREIGN KEY (VerteilerID) REFERENCES Verteiler (ID) ON UPDATE CASCADE ON DELETE CASCADE",
            "CREATE TABLE Interessen (ID COUNTER CONSTRAINT PK_Interessen PRIMARY KEY, Interesse VARCHAR(255) WITH COMPRESSION NULL)",
            "CREATE TABLE Adressen2Interessen (AdresseID INTEGER NOT NULL, InteresseID INTEGER NOT NULL)");

        [Fact]
        public void Open_MissingFile_ThrowsOleDbException_AndCreatesNothing()
        {
            // Program.IsAce16Installed relies on this.
            var db = new clsAccessDatabse();
            db.DBConn.ConnectionString = "Provider=Microsoft.ACE.OLEDB.16.0;Data Source='" + Path.Combine(Dir, "test") + "';";
            // The exception is matched by its type name, so the test needs no reference to the
            // OleDb types.
            Assert.Equal("OleDbException", Assert.ThrowsAny<DbException>(() => db.DBConn.Open()).GetType().Name);
            // Opening must fail without creating the file.
            Assert.False(File.Exists(Path.Combine(Dir, "test")));
        }

        [Fact]
        public void Address_WithGroupDistributionsAndInterests_IsWrittenAndReadBack()
        {
            var db = AddressDB();
            int id = new Address(db) { FirstName = "Max", EMail = "Max@Example.com", Birthday = new DateTime(1990, 5, 6) }.InsertAddress();
            // "News;;VIP" yields IDs 1 and 2, so the empty piece between the two separators adds
            // no list.
            new Distribution(db).AddDistributions(id, "News;;VIP", ";", true);
            new Interest(db).AddInterests(id, "Golf", ";", true);

            var read = new Address(db);
            Assert.True(read.GetAddress(id));
            // Gruppe reads 1 although it was never set: the 'Unbekannt' row made by AddressDB.
            Assert.Equal(("Max@Example.com", 1, new DateTime(1990, 5, 6)), (read.EMail, read.Gruppe, (DateTime)read.Birthday));
            Assert.Equal(new object[] { 1, 2 }, new Distribution(db).GetDistributions(id));
            Assert.Equal(new object[] { 1 }, new Interest(db).GetInterests(id));
            // Text compares without case, so "news" is the existing list, which the address has already.
            Assert.ThrowsAny<DbException>(() => new Distribution(db).AddDistributions(id, "news", ";", false));

            db.ExecuteUpdateSQL("delete from Adressen where ID=" + id);
            // The cascading foreign key on AdresseID removes the address's distribution links
            // along with it.
            Assert.Equal(0, db.ExecuteScalar("select Count(*) from Adressen2Verteiler"));
        }

        [Fact]
        public void TextCompares_IgnoreTheCaseOfUmlautsToo()
        {
            var db = AddressDB();
            int a = new Address(db) { LastName = "Müller", EMail = "m@x.de" }.InsertAddress();
            new Interest(db).AddInterests(a, "Übersee", ";", true);
            int b = new Address(db) { LastName = "MÜLLER", EMail = "n@x.de" }.InsertAddress();
            new Interest(db).AddInterests(b, "üBERSEE", ";", false);
            // "üBERSEE" resolves to interest 1, "Übersee", instead of adding a second interest.
            Assert.Equal(new object[] { 1 }, new Interest(db).GetInterests(b));
            // frmSelectRecords' "begins with"
            Assert.Equal(2, db.ExecuteScalar("select Count(*) from Adressen where (LastName LIKE 'mül%')"));
        }

        [Fact]
        public void Transaction_Rollback_UndoesTheInsert_AndACommandOutsideItIsRefused()
        {
            var db = AddressDB();
            // An object that saved before the transaction saves inside it afterwards.
            var group = new GroupList(db) { Gruppe = "Alt", AnredeArt = 1 };
            group.InsertGroup();
            db.BeginTransaction();
            new GroupList(db) { Gruppe = "Neu", AnredeArt = 1 }.InsertGroup();
            // This is a second insert of the same object, now inside the transaction, so the
            // rollback removes it too.
            group.InsertGroup();
            var cmd = db.DBConn.CreateCommand();
            cmd.CommandText = "select Count(*) from Gruppen";
            // A command made straight from DBConn has no part in the pending transaction, so
            // executing it is refused.
            Assert.Throws<InvalidOperationException>(() => cmd.ExecuteScalar());
            db.RollbackTransaction();
            // Once the rollback ends the transaction, the same command works. The count is 2,
            // 'Unbekannt' and the first 'Alt', because both inserts made inside the transaction
            // are undone.
            Assert.Equal(2, cmd.ExecuteScalar());
        }

        [Fact]
        public void OutboxMail_WithAttachment_IsPendingUntilSent_AndIsDeletedWithIt()
        {
            var db = Create("o.mdb",
                "CREATE TABLE Mails (ID COUNTER CONSTRAINT PK PRIMARY KEY, Mailing VARCHAR(255), MailingID INTEGER, Email VARCHAR(255), Name VARCHAR(255), Betreff VARCHAR(255), "
                    + "HasAttachments BIT, MessageType INTEGER, TempGUID VARCHAR(80), BCC TEXT, BCCCount INTEGER, LastSent DATETIME, SendCount INTEGER, EmailDomain VARCHAR(255), "
                    + "LastError VARCHAR(255), BodyFilePath VARCHAR(255), PlaintextFilePath VARCHAR(255), sent BIT)",
                "CREATE TABLE Attachments (ID COUNTER CONSTRAINT PK PRIMARY KEY, FileName VARCHAR(255), TempName VARCHAR(255), MailID INTEGER NOT NULL)",
                "ALTER TABLE Attachments ADD CONSTRAINT MailsAttachments FOREIGN KEY (MailID) REFERENCES Mails (ID) ON UPDATE CASCADE ON DELETE CASCADE");
            int id = new OutboxMail(db) { Email = "x@y.de", HasAttachments = true }.InsertMail();
            new OutboxAttachment(db).SaveAttachments("a.pdf;b.doc", id);
            // The file names come back joined with ";" in the order they were saved.
            Assert.Equal("a.pdf;b.doc", new OutboxAttachment(db).GetAttachments(id));

            // modOutbox.CheckOutbox and frmSendMail
            const string Pending = "select Count(*) from Mails WHERE (sent=False) AND (TempGUID Is Null) And (BCCCount Is NULL)";
            // The new mail is unsent and has neither TempGUID nor BCCCount, so it counts as
            // pending.
            Assert.Equal(1, db.ExecuteScalar(Pending));
            // Sendcount+1 gives 1 only if InsertMail stored 0, because in Access Null+1 stays
            // Null.
            db.ExecuteUpdateSQL("UPDATE Mails SET LastSent=Now, Sendcount=Sendcount+1, sent=True WHERE ID=" + id);
            var mail = new OutboxMail(db);
            Assert.True(mail.GetMail(id));
            Assert.Equal((1, true), (mail.SendCount, mail.LastSent is DateTime));
            Assert.Equal(0, db.ExecuteScalar(Pending));
            // DELETE * is Access syntax. One mail row is affected, and the cascading MailID key
            // removes its two attachments.
            Assert.Equal(1L, db.ExecuteUpdateSQL("DELETE * FROM Mails WHERE sent=True"));
            Assert.Equal(0, db.ExecuteScalar("select Count(*) from Attachments"));
        }

        [Fact]
        public void Exclude_LookupIgnoresCase_AndASecondEntryForTheAddressIsRefused()
        {
            var db = Create("Exclude.mdb",
                "CREATE TABLE Exclude (ID COUNTER CONSTRAINT PK PRIMARY KEY, EMail VARCHAR(255), Reason VARCHAR(255), created DATETIME)",
                "CREATE UNIQUE INDEX EMail ON Exclude (EMail)",
                "ALTER TABLE Exclude ADD BounceCount INTEGER NULL",
                "insert into Exclude (Email, created) values ('!*abuse*', Now())");
            int id = new Exclude(db) { Email = "Spam@X.de", Reason = "Bouncemail" }.InsertExclude();

            var cmd = db.DBConn.CreateCommand();
            // The "?" marks a positional parameter, so the parameter below needs no name.
            cmd.CommandText = "select ID from Exclude WHERE Email=?";
            var p = cmd.CreateParameter();
            p.Value = "spam@x.DE";
            cmd.Parameters.Add(p);
            // The lookup in different case still finds the row, because the compare ignores case.
            Assert.Equal(id, cmd.ExecuteScalar());
            Assert.ThrowsAny<DbException>(() => new Exclude(db) { Email = "SPAM@x.de" }.InsertExclude());
            // LIKE uses % as its wildcard, and the created value filled by Now() comes back as a
            // DateTime.
            Assert.IsType<DateTime>(db.ExecuteScalar("select created from Exclude where EMail LIKE '!%'"));
        }

        [Fact]
        public void AccessSql_OfTheCode_RunsWithAccessResults()
        {
            var db = Create("m.mdm",
                "CREATE TABLE Projekte (ID COUNTER CONSTRAINT PK PRIMARY KEY, Titel VARCHAR(50), Type INTEGER)",
                "ALTER TABLE Projekte ADD ParentID INTEGER NOT NULL DEFAULT 0",
                "ALTER TABLE Projekte ADD FolderFlag BIT DEFAULT False",
                "ALTER TABLE Projekte ALTER COLUMN Type SET DEFAULT 0",
                "INSERT INTO Projekte (Titel) VALUES ('a');",
                "INSERT INTO Projekte (Titel) VALUES ('b');");
            // Two inserts into a fresh COUNTER column give the last identity 2.
            Assert.Equal(2, db.LastIdentity("Projekte"));
            Assert.Equal("a", db.ExecuteScalar("select TOP 1 Titel from Projekte ORDER BY ID"));
            // HAVING without GROUP BY filters the whole table as one group. Both rows have the
            // default ParentID 0, so the count is 2.
            Assert.Equal(2, db.ExecuteScalar("SELECT Count(ID) As Anzahl from Projekte Having (ParentID=0)"));
            using (var r = db.ExecuteSQL("select * from Projekte WHERE Titel='A'"))
            {
                Assert.True(r.Read());
                // 'A' matched the stored 'a', and "type" found the Type column, so both compares
                // ignore case. Type and FolderFlag were never inserted, so they hold the defaults
                // 0 and False set by ALTER TABLE.
                Assert.Equal((0, false), ((int)r["type"], (bool)r["FolderFlag"]));
            }
            // A table-qualified column and a trailing semicolon are accepted. Both rows are
            // updated, so Type is 1 everywhere.
            Assert.Equal(2L, db.ExecuteUpdateSQL("UPDATE Projekte SET Projekte.Titel = Null, Type=1;"));
            // After the update every row has Type 1, so only the ID filter narrows the delete to
            // one row.
            Assert.Equal(1L, db.ExecuteUpdateSQL("DELETE * From Projekte WHERE Type=1 AND ID=1;"));
        }
    }
}
