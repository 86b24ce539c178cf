// Stand-in for the KSWab ActiveX control of KSWABLib (the Windows Address Book, WAB32): there is
// neither WAB nor COM here. OpenWab reads an address book from an XML file: the file given, or for
// the standard address book ("") the file that the environment variable BULKMAILER_WAB_FILE names:
//   <WAB><Contact Name_FirstName="Hans" Name_LastName="Meier" Name_EMail="h@example.org" Personal_Gender="2"/></WAB>
// Attribute names are the wabFields names without "wabf_".
using System;
using System.Linq;
using System.Xml.Linq;

namespace KSWABLib.StandIn
{
    public class WabAddressBook
    {
        private XElement[] Rows;
        private int Row = -1;

        public bool OpenWab(string Filename)
        {
            if (Filename == "")
                Filename = Environment.GetEnvironmentVariable("BULKMAILER_WAB_FILE") ?? "";
            try
            {
                Rows = XDocument.Load(Filename).Root.Elements("Contact").ToArray();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void CloseWab()
        {
            Rows = null;
            Row = -1;
        }

        /// <summary>Moves to a row (0-based); false past the last one.</summary>
        public bool SeekRow(int Row, wabSeekOptions SeekOption)
        {
            int R = SeekOption == wabSeekOptions.Seek_From_Beginning ? Row : SeekOption == wabSeekOptions.Seek_From_Current ? this.Row + Row : Rows.Length - 1 + Row;
            if (Rows == null || R < 0 || R >= Rows.Length)
                return false;
            this.Row = R;
            return true;
        }

        /// <summary>The field of the current row; Personal_Gender as a number (wabGenders).</summary>
        public object GetField(wabFields PropertyTag)
        {
            string V = (string)Rows[Row].Attribute(PropertyTag.ToString().Substring(5)) ?? "";
            if (PropertyTag == wabFields.wabf_Personal_Gender)
                return int.TryParse(V, out int g) ? g : 0;
            if (PropertyTag == wabFields.wabf_Personal_Birhday)
                return DateTime.TryParse(V, out DateTime d) ? (object)d : null;
            return V;
        }
    }
}
