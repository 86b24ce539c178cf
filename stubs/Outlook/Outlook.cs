// Stand-in for Microsoft Outlook's object model (Microsoft.Office.Interop.Outlook, used as "Outlook"):
// Outlook can't run here. The folders and contacts come from the XML file that the environment
// variable BULKMAILER_OUTLOOK_CONTACTS names:
//   <Outlook><Folder Name="Personal Folders"><Folder Name="Contacts" Type="Contact">
//     <Contact FirstName="Hans" LastName="Meier" Email1Address="h@example.org" Gender="2" Birthday="1970-05-01"/>
//   </Folder></Folder></Outlook>
// A contact's properties are the attributes of the same name; Gender is OlGender (1 female, 2 male).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace Outlook
{
    public enum OlItemType
    {
        olContactItem = 2
    }

    public interface Application
    {
        NameSpace GetNamespace(string Type);
    }

    public class ApplicationClass : Application
    {
        private readonly XElement Root;

        /// <summary>Like a missing Outlook installation when no contacts file is set.</summary>
        public ApplicationClass()
        {
            string F = Environment.GetEnvironmentVariable("BULKMAILER_OUTLOOK_CONTACTS");
            if (string.IsNullOrEmpty(F) || !System.IO.File.Exists(F))
                throw new COMException("Microsoft Outlook is not available.");
            Root = XDocument.Load(F).Root;
        }

        /// <summary>
        /// Type is ignored in this stub, while Outlook accepts only "MAPI".
        /// </summary>
        public NameSpace GetNamespace(string Type) => new NameSpace(Root);
    }

    public class NameSpace
    {
        internal NameSpace(XElement Root) { Folders = new Folders(Root, ""); }
        public Folders Folders { get; }
        /// <summary>
        /// Does nothing in this stub, unlike Outlook, which logs on to a MAPI session here.
        /// </summary>
        public void Logon(object Profile, object Password, object ShowDialog, object NewSession) { }
        public void Logoff() { }
    }

    public class Folders
    {
        private readonly List<MAPIFolder> List;
        internal Folders(XElement Parent, string Path) { List = Parent.Elements("Folder").Select(f => new MAPIFolder(f, Path)).ToList(); }
        public int Count => List.Count;
        /// <summary>1-based, as in Outlook.</summary>
        public MAPIFolder Item(int Index) => List[Index - 1];
    }

    public class MAPIFolder
    {
        private readonly XElement X;
        internal MAPIFolder(XElement X, string Path)
        {
            this.X = X;
            EntryID = (string)X.Attribute("EntryID") ?? Path + "/" + Name;
            Folders = new Folders(X, EntryID);
            Items = new Items(X.Elements("Contact").Select(c => new ContactItem(c)).ToList());
        }
        public string Name => (string)X.Attribute("Name") ?? "";
        public string EntryID { get; }
        /// <summary>
        /// In this stub every folder without Type="Contact" reports 0, which is olMailItem in
        /// Outlook, where each folder reports its own item type.
        /// </summary>
        public OlItemType DefaultItemType => (string)X.Attribute("Type") == "Contact" ? OlItemType.olContactItem : 0;
        public Folders Folders { get; }
        public Items Items { get; }
    }

    public class Items
    {
        private readonly List<ContactItem> List;
        internal Items(List<ContactItem> List) { this.List = List; }
        public int Count => List.Count;
        /// <summary>
        /// Takes only a 1-based number in this stub, while Outlook also takes the value of an
        /// item's default property.
        /// </summary>
        public object Item(int Index) => List[Index - 1];
    }

    public class ContactItem
    {
        private readonly XElement X;
        internal ContactItem(XElement X) { this.X = X; }
        private string A(string Name) => (string)X.Attribute(Name) ?? "";
        /// <summary>Outlook gives 4501-01-01 for a date that is not set.</summary>
        private DateTime D(string Name) => DateTime.TryParse(A(Name), out DateTime d) ? d : new DateTime(4501, 1, 1);

        public string Email1Address => A("Email1Address");
        public string Email1DisplayName => A("Email1DisplayName");
        public string Title => A("Title");
        public string FirstName => A("FirstName");
        public string MiddleName => A("MiddleName");
        public string LastName => A("LastName");
        public string NickName => A("NickName");
        public string CompanyName => A("CompanyName");
        public int Gender => int.TryParse(A("Gender"), out int g) ? g : 0;
        public string HomeAddressCountry => A("HomeAddressCountry");
        public string HomeAddressState => A("HomeAddressState");
        public string HomeAddressPostalCode => A("HomeAddressPostalCode");
        public string HomeAddressCity => A("HomeAddressCity");
        public string HomeAddressStreet => A("HomeAddressStreet");
        public string HomeTelephoneNumber => A("HomeTelephoneNumber");
        public string HomeFaxNumber => A("HomeFaxNumber");
        public string MobileTelephoneNumber => A("MobileTelephoneNumber");
        public string PersonalHomePage => A("PersonalHomePage");
        public string JobTitle => A("JobTitle");
        public string Department => A("Department");
        public string OfficeLocation => A("OfficeLocation");
        public string BusinessAddressCountry => A("BusinessAddressCountry");
        public string BusinessAddressState => A("BusinessAddressState");
        public string BusinessAddressPostalCode => A("BusinessAddressPostalCode");
        public string BusinessAddressCity => A("BusinessAddressCity");
        public string BusinessAddressStreet => A("BusinessAddressStreet");
        public string BusinessTelephoneNumber => A("BusinessTelephoneNumber");
        public string BusinessFaxNumber => A("BusinessFaxNumber");
        public string PagerNumber => A("PagerNumber");
        public string BusinessHomePage => A("BusinessHomePage");
        public DateTime Birthday => D("Birthday");
        public DateTime Anniversary => D("Anniversary");
        public string User1 => A("User1");
        public string User2 => A("User2");
        public string User3 => A("User3");
        public string User4 => A("User4");
    }
}
