using System.Data;
using System.Windows.Forms;
using BulkMailer;

namespace KS.DBImport
{
    public delegate void AfterDatabaseOpenEventHandler(ImportDialog ImportForm, UniversalDB.DBFTypes dbType);

    /// <summary>
    /// Der Importdialog (Bildschirm frmImport) mit eigener Zuordnungsdatei: nach dem Öffnen einer
    /// Quelle lädt er DefaultMappingFilename oder überlässt die Zuordnung AfterDatabaseOpen; nach
    /// OK speichert er sie dort (bSaveCustomMapping) und endet mit DialogResult.OK.
    /// </summary>
    public class ImportDialog : frmImport
    {
        public event AfterDatabaseOpenEventHandler AfterDatabaseOpen;
        public string DefaultMappingFilename { get; set; } = "";
        public bool bSaveCustomMapping = true;
        public bool AllowDBFTypeBulkMailer = true;
        private DataSet OpenedDS;

        public ImportDialog() : base(false)
        {
            // läuft nach frmImport.cmdOpenDatabase_Click, das im Designer zuerst angemeldet wird
            cmdOpenDatabase.Click += (s, e) => DatabaseOpened();
            cboDBMS.SelectedIndexChanged += (s, e) => cmdOpenDatabase.Enabled = AllowDBFTypeBulkMailer || cboDBMS.SelectedIndex != 6;
        }

        public UniversalDB.DBFTypes DBFType => pUDB == null ? UniversalDB.DBFTypes.DBFTypeUnknown : pUDB.dbType;

        private void DatabaseOpened()
        {
            if (pUDB.DS == null || pUDB.DS == OpenedDS)
                return;
            OpenedDS = pUDB.DS;
            // frmImport hat schon LastImport.imp geladen; es gilt die eigene Zuordnung.
            ImportFields.ClearAssignments();
            SetCombosByImportMap();
            if (AfterDatabaseOpen != null)
            {
                AfterDatabaseOpen(this, pUDB.dbType);
                return;
            }
            if (DefaultMappingFilename != "")
                LoadMapping(DefaultMappingFilename, false);
            bSaveCustomMapping = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (bOK)
            {
                if (bSaveCustomMapping && DefaultMappingFilename != "")
                    SaveMapping(DefaultMappingFilename);
                DialogResult = DialogResult.OK;
            }
            base.OnFormClosing(e);
        }
    }
}
