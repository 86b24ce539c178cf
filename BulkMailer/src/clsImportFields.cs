using System;
using System.Collections;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;

namespace BulkMailer
{
    /// <summary>
    /// Holds entries in list order, plus a hash keyed by field name that Add and Clear keep in
    /// step.
    /// </summary>
    public class ImportFieldCollection : CollectionBase
    {
        public ImportFieldEntry this[int index]
        {
            get { return (ImportFieldEntry) base.List[index]; }
            set { base.List[index] = value; }
        }

        // Declare a string hash table for fast name lookups. 
        private Hashtable FieldnameHash;

        // Create a constructor to initialize the hashtable. 
        public ImportFieldCollection()
        {
            FieldnameHash = new Hashtable();
        }

        // Implement a Find method for faster lookups. 
        public ImportFieldEntry FindFieldname(string Fieldname)
        {
            // Returns null for an unknown field name.
            return (ImportFieldEntry) FieldnameHash[Fieldname];
        }

        // Search the list for the first entry with the given display name.
        public ImportFieldEntry FindDisplayname(string Displayname)
        {
            foreach (ImportFieldEntry bEntry in List)
            {
                // Case-sensitive comparison; the first match in list order wins.
                if (bEntry.Displayname == Displayname)
                {
                    return bEntry;
                }
            }
            return null;
        }

        // Add an entry to the list and to the hash table.
        public ImportFieldEntry Add(string Fieldname, string Displayname, bool Required)
        {
            ImportFieldEntry aEntry = new ImportFieldEntry();
            aEntry.Fieldname = Fieldname;
            aEntry.Displayname = Displayname;
            aEntry.Required = Required;

            // With a duplicate field name only the first entry is hashed, so lookups and
            // AssignField reach that one; later duplicates live only in the list.
            if (!FieldnameHash.Contains(Fieldname))
            {
                FieldnameHash.Add(Fieldname, aEntry);
            }

            List.Add(aEntry);
            return aEntry;
        } // function Add

        // Clear the hash table and collection with it.
        protected override void OnClear()
        {
            // Runs when Clear() empties the list, so the hash keeps no removed entries.
            FieldnameHash.Clear();
            return;
        } // sub OnClear

        public void ClearAssignments()
        {
            foreach (ImportFieldEntry aEntry in List)
            {
                aEntry.assigned = false;
                aEntry.AssignedField = "";
            }
        }

        public bool AssignField(string Fieldname, string AssignedFieldname)
        {
            ImportFieldEntry aEntry = FindFieldname(Fieldname);

            if (aEntry == null)
            {
                // No entry has this field name, so nothing changes.
                return false;
            }

            aEntry.AssignField(AssignedFieldname);
            return true;
        }
    } // class ImportFieldCollection

    public class ImportFieldEntry
    {
        public string Fieldname;
        public string Displayname;
        public bool Required;

        public bool assigned;
        public string AssignedField;

        public ImportFieldEntry() 
        {
            Required = false;
            assigned = false;
            AssignedField = "";
        }

        public void AssignField(string AssignedFieldname)
        {
            // An empty column name clears the mapping.
            assigned = (AssignedFieldname != "");
            AssignedField = AssignedFieldname;
        }
    } // class ImportFieldEntry
} // namespace BulkMailer
