using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BulkMailer;

namespace KS.DBImport
{
    /// <summary>
    /// Komponente zum Importieren: sammelt die Zielfelder, zeigt den Importdialog und liefert die
    /// gelesenen Datensätze; die Zuordnung steht danach in ImportFields.
    /// </summary>
    public class DBImport : Component
    {
        public event AfterDatabaseOpenEventHandler AfterDatabaseOpen;
        public ImportFieldCollection ImportFields { get; } = new ImportFieldCollection();
        public string DefaultMappingFilename { get; set; } = "";
        public bool AllowDBFTypeBulkMailer { get; set; } = true;
        /// <summary>Art der zuletzt importierten Quelle.</summary>
        public UniversalDB.DBFTypes DBFType { get; private set; }

        public void AddDBField(string Fieldname, string Displayname, bool Required)
        {
            ImportFields.Add(Fieldname, Displayname, Required);
        }

        /// <summary>null, wenn der Anwender abbricht.</summary>
        public DataSet ShowImportDialog(IWin32Window Owner)
        {
            using (var Dlg = new ImportDialog())
            {
                Dlg.DefaultMappingFilename = DefaultMappingFilename;
                Dlg.AllowDBFTypeBulkMailer = AllowDBFTypeBulkMailer;
                // The fields are copied into a new dialog on every call; the dialog gets this
                // list, not a shared one.
                foreach (ImportFieldEntry f in ImportFields)
                    Dlg.AddDBField(f.Fieldname, f.Displayname, f.Required);
                // Raised through this component's event, so handlers attached after this line are
                // still reached.
                Dlg.AfterDatabaseOpen += (d, t) => AfterDatabaseOpen?.Invoke(d, t);
                // On cancel, DBFType and the field assignments keep their earlier values.
                if (Dlg.ShowDialog(Owner) != DialogResult.OK)
                    return null;
                DBFType = Dlg.DBFType;
                // Assignments are copied back by Fieldname, so they land on the matching entries
                // of ImportFields.
                foreach (ImportFieldEntry f in Dlg.ImportFields)
                    ImportFields.AssignField(f.Fieldname, f.AssignedField);
                return Dlg.DS;
            }
        }
    }
}
