using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace KS.DBImport
{
    /// <summary>
    /// Liest Windows-Kontakte (.contact, XML im Namensraum http://schemas.microsoft.com/Contact) in
    /// eine Tabelle mit den Spaltennamen der Outlook-Kontakte; Folder ist der Unterordner.
    /// </summary>
    internal static class WindowsContacts
    {
        private static readonly XNamespace C = "http://schemas.microsoft.com/Contact";

        private static readonly string[] Columns =
        {
            "Folder", "Email", "DisplayName", "Title", "FirstName", "MiddleName", "LastName", "NickName",
            "CompanyName", "JobTitle", "Department", "OfficeLocation", "Gender", "Comment",
            "HomeAddressStreet", "HomeAddressCity", "HomeAddressState", "HomeAddressPostalCode", "HomeAddressCountry",
            "BusinessAddressStreet", "BusinessAddressCity", "BusinessAddressState", "BusinessAddressPostalCode", "BusinessAddressCountry",
            "HomeTelephoneNumber", "HomeFaxNumber", "MobileTelephoneNumber", "PersonalHomePage",
            "BusinessTelephoneNumber", "BusinessFaxNumber", "PagerNumber", "BusinessHomePage"
        };

        /// <summary>Progress(n) meldet n gelesene Dateien und liefert false zum Abbrechen.</summary>
        public static DataTable Read(string Dir, string[] Files, Func<int, bool> Progress)
        {
            var T = new DataTable("Contacts");
            foreach (string c in Columns)
                T.Columns.Add(c);
            T.Columns.Add("Birthday", typeof(DateTime));
            T.Columns.Add("Anniversary", typeof(DateTime));
            T.Columns.Add("CreationTime", typeof(DateTime));
            int n = 0;
            foreach (string F in Files)
            {
                // A malformed file throws here and nothing catches it, so one bad file ends the
                // whole read.
                XElement X = XDocument.Load(F).Root;
                DataRow r = T.NewRow();
                // Each file must lie under Dir; the prefix is cut by length, not compared. For
                // example, Dir "C:\Contacts\" and file "C:\Contacts\Work\a.contact" give
                // "C:\Contacts" (11 characters), leaving "\Work", which trims to "Work". A file
                // directly in Dir gives "".
                string Sub = Path.GetDirectoryName(Path.GetFullPath(F)).Substring(Path.GetFullPath(Dir).TrimEnd(Path.DirectorySeparatorChar).Length).Trim(Path.DirectorySeparatorChar);
                r["Folder"] = Sub;
                XElement Name = X.Element(C + "NameCollection")?.Element(C + "Name");
                r["DisplayName"] = V(Name, "FormattedName");
                r["Title"] = V(Name, "Prefix");
                r["FirstName"] = V(Name, "GivenName");
                r["MiddleName"] = V(Name, "MiddleName");
                r["LastName"] = V(Name, "FamilyName");
                r["NickName"] = V(Name, "NickName");
                r["Email"] = V(X.Element(C + "EmailAddressCollection")?.Element(C + "EmailAddress"), "Address");
                XElement Pos = X.Element(C + "PositionCollection")?.Element(C + "Position");
                r["CompanyName"] = V(Pos, "Company");
                r["JobTitle"] = V(Pos, "JobTitle");
                r["Department"] = V(Pos, "Department");
                r["OfficeLocation"] = V(Pos, "Office");
                string G = V(X, "Gender");
                // "Unspecified" is stored as empty so that it looks the same as a contact with no
                // Gender element.
                r["Gender"] = G == "Unspecified" ? "" : G;
                r["Comment"] = V(X, "Notes");
                foreach (string Where in new[] { "Home", "Business" })
                {
                    // Windows contacts label home entries "Personal", while the Outlook column
                    // names say "Home".
                    string L = Where == "Home" ? "Personal" : "Business";
                    XElement A = Labeled(X, "PhysicalAddressCollection", L);
                    r[Where + "AddressStreet"] = V(A, "Street");
                    r[Where + "AddressCity"] = V(A, "Locality");
                    r[Where + "AddressState"] = V(A, "Region");
                    r[Where + "AddressPostalCode"] = V(A, "PostalCode");
                    r[Where + "AddressCountry"] = V(A, "Country");
                    // A phone entry must carry both the place label and Voice (or Fax); the first
                    // such entry in document order wins.
                    r[Where + "TelephoneNumber"] = V(Labeled(X, "PhoneNumberCollection", L, "Voice"), "Number");
                    r[Where + "FaxNumber"] = V(Labeled(X, "PhoneNumberCollection", L, "Fax"), "Number");
                }
                // Mobile and pager match on one label only, whether the entry is personal or
                // business.
                r["MobileTelephoneNumber"] = V(Labeled(X, "PhoneNumberCollection", "Cellular"), "Number");
                r["PagerNumber"] = V(Labeled(X, "PhoneNumberCollection", "Pager"), "Number");
                r["PersonalHomePage"] = V(Labeled(X, "UrlCollection", "Personal"), "Value");
                r["BusinessHomePage"] = V(Labeled(X, "UrlCollection", "Business"), "Value");
                SetDate(r, "Birthday", V(Labeled(X, "DateCollection", "wab:Birthday"), "Value"));
                SetDate(r, "Anniversary", V(Labeled(X, "DateCollection", "wab:Anniversary"), "Value"));
                SetDate(r, "CreationTime", V(X, "CreationDate"));
                T.Rows.Add(r);
                // The row for the file just reported is already added, so cancelling keeps every
                // file read so far.
                if (!Progress(++n))
                    break;
            }
            // Marks all rows Unchanged, so callers see no Added rows.
            T.AcceptChanges();
            return T;
        }

        /// <summary>
        /// A missing element or child gives "", never null, so text columns are never DBNull; only
        /// the date columns can be.
        /// </summary>
        private static string V(XElement E, string Child) => E?.Element(C + Child)?.Value.Trim() ?? "";

        /// <summary>Erstes Element der Sammlung, das alle Labels trägt.</summary>
        private static XElement Labeled(XElement X, string Collection, params string[] Labels)
        {
            return X.Element(C + Collection)?.Elements().FirstOrDefault(e =>
            {
                var L = e.Element(C + "LabelCollection")?.Elements(C + "Label").Select(l => l.Value).ToList();
                // An entry without a LabelCollection never matches. Label order does not matter,
                // and extra labels on the entry are allowed.
                return L != null && Labels.All(L.Contains);
            });
        }

        private static void SetDate(DataRow r, string Column, string S)
        {
            // Empty or unparseable text leaves the column DBNull. A value with a zone or "Z" is
            // converted to UTC; one without a zone is kept as written.
            if (DateTime.TryParse(S, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out DateTime D))
                r[Column] = D;
        }
    }
}
