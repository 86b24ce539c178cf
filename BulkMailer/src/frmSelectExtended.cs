using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using KS.Common;

namespace BulkMailer
{
    /// <summary>
    /// Erweiterte Abfrage: der Anwender stellt Bedingungen aus Feld, Operator und Wert zusammen,
    /// verknüpft mit UND/ODER. Für Access-Datenbanken liefert GetSQL() die WHERE-Bedingung (ohne
    /// "WHERE"), für externe Quellen GetFilterCondition() einen Rasterfilter. Abfragen lassen sich
    /// als Datei speichern und wieder laden.
    /// </summary>
    public class frmSelectExtended : KS.VisualStyles.VistaWindow
    {
        public enum DBTypes
        {
            Access,
            DBAccess,
            External
        }

        public bool bOK = false;
        public string QueryFilesDefaultDir = "";

        /// <summary>
        /// Op is an index into both OpTexte and OpFilter, so the two arrays must keep the same
        /// order. Query files store the OpTexte text, so renaming an entry makes older files skip
        /// those lines.
        /// </summary>
        internal static readonly string[] OpTexte = { "=", "<>", "<", "<=", ">", ">=", "contains", "begins with" };
        private static readonly ConditionOperator[] OpFilter = { ConditionOperator.Equal, ConditionOperator.NotEqual, ConditionOperator.LessThan,
            ConditionOperator.LessThanOrEqualTo, ConditionOperator.GreaterThan, ConditionOperator.GreaterThanOrEqualTo, ConditionOperator.Contains, ConditionOperator.BeginsWith };
        /// <summary>
        /// This is the index of "contains". Every Op from here up needs a text field, and only Op 0
        /// and 1 are allowed with an empty value.
        /// </summary>
        private const int OpContains = 6;

        /// <summary>
        /// Eine Zeile der Abfrage; Oder gilt für die Verknüpfung mit der vorigen Zeile.
        /// </summary>
        internal class Bedingung
        {
            public bool Oder;
            public string Feld;
            public int Op;
            public string Wert;
            public override string ToString()
            {
                return (Oder ? "OR" : "AND") + "  " + Feld + "  " + OpTexte[Op] + "  '" + Wert + "'";
            }
        }

        internal List<Bedingung> Bedingungen = new List<Bedingung>();
        /// <summary>
        /// Case-insensitive, so a field name from a query file matches its column regardless of
        /// case.
        /// </summary>
        private Dictionary<string, TypeCode> FeldTypen = new Dictionary<string, TypeCode>(StringComparer.OrdinalIgnoreCase);

        private System.ComponentModel.IContainer components = null;
        internal Janus.Windows.EditControls.UIComboBox cboVerknuepfung;
        internal Janus.Windows.EditControls.UIComboBox cboFeld;
        internal Janus.Windows.EditControls.UIComboBox cboOperator;
        internal Janus.Windows.GridEX.EditControls.EditBox txtWert;
        internal Janus.Windows.EditControls.UIButton cmdAdd;
        internal ListBox lstBedingungen;
        internal Janus.Windows.EditControls.UIButton cmdRemove;
        internal Janus.Windows.EditControls.UIButton cmdClear;
        internal Janus.Windows.EditControls.UIButton cmdOpen;
        internal Janus.Windows.EditControls.UIButton cmdSave;
        internal Janus.Windows.EditControls.UIButton cmdOK;
        internal Janus.Windows.EditControls.UIButton cmdCancel;
        internal Janus.Windows.EditControls.UIButton cmdHelp;

        public frmSelectExtended()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Übernimmt die gebundenen Spalten des Rasters als Felder. Bedingungen auf Felder, die es
        /// nicht mehr gibt, fallen weg.
        /// </summary>
        public void InitDialog(GridEX GRD, DBTypes DBType)
        {
            bOK = false;
            cboFeld.Items.Clear();
            FeldTypen.Clear();
            foreach (GridEXColumn col in GRD.RootTable.Columns)
            {
                // Unbound columns have no DataMember and are skipped. A second column on the same
                // DataMember is listed only once.
                if (string.IsNullOrEmpty(col.DataMember) || FeldTypen.ContainsKey(col.DataMember))
                    continue;
                FeldTypen.Add(col.DataMember, col.DataTypeCode);
                cboFeld.Items.Add(col.DataMember, col.DataMember);
            }
            if (cboFeld.Items.Count > 0)
                cboFeld.SelectedIndex = 0;
            Bedingungen.RemoveAll(b => !FeldTypen.ContainsKey(b.Feld));
            ShowBedingungen();
        }

        private static bool IstText(TypeCode t)
        {
            // Object columns count as text: the value is passed on unchanged, and "contains" is
            // allowed.
            return t == TypeCode.String || t == TypeCode.Char || t == TypeCode.Object;
        }

        /// <summary>
        /// Wandelt den eingegebenen Wert in den Typ der Spalte; null, wenn das nicht geht.
        /// </summary>
        internal static object Umwandeln(string Wert, TypeCode Typ)
        {
            if (IstText(Typ))
                return Wert;
            try
            {
                if (Typ == TypeCode.Boolean)
                {
                    string w = Wert.Trim().ToLowerInvariant();
                    // Access stores Yes as -1, so -1 counts as true. Anything else goes to
                    // Convert, which also accepts "true" and "false".
                    if (w == "1" || w == "yes" || w == "-1")
                        return true;
                    if (w == "0" || w == "no")
                        return false;
                }
                // Parsed in the user's culture. With a decimal comma, "1,5" becomes 1.5, which
                // Literal writes back as 1.5.
                return Convert.ChangeType(Wert.Trim(), Typ, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                // Any failure, including a number out of range for the column type, yields null,
                // so the condition is rejected.
                return null;
            }
        }

        /// <summary>
        /// Prüft eine Zeile: "enthält"/"beginnt mit" nur für Textfelder, der Wert muss zum Typ der
        /// Spalte passen, ein leerer Wert nur mit = oder &lt;&gt;. Liefert die Fehlermeldung oder "".
        /// </summary>
        internal string Pruefen(Bedingung b)
        {
            TypeCode t;
            if (!FeldTypen.TryGetValue(b.Feld ?? "", out t))
                return "Please choose a field.";
            if (b.Op >= OpContains && !IstText(t))
                return "'" + OpTexte[b.Op] + "' can only be used with text fields.";
            if (b.Wert == "")
                return b.Op <= 1 ? "" : "Please enter a value.";
            return Umwandeln(b.Wert, t) == null ? "The value does not fit the field " + b.Feld + "." : "";
        }

        /// <summary>
        /// Ein Wert als Access-SQL-Literal: Text in Hochkommas (verdoppelt), Zahlen mit Punkt,
        /// Datum als #yyyy-MM-dd HH:mm:ss#, Ja/Nein als True/False.
        /// </summary>
        private static string Literal(object v)
        {
            if (v is string)
                return "'" + Strings.DoubleQuotes((string)v) + "'";
            if (v is DateTime)
                return "#" + ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (v is bool)
                return (bool)v ? "True" : "False";
            // The invariant culture writes numbers with a decimal point, e.g. 1.5 rather than 1,5.
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Die Bedingungen als WHERE-Ausdruck in Klammern, "" ohne Bedingungen. Beispiel:
        /// ((LastName LIKE '%Mei%') OR (Gruppe=2)).
        /// </summary>
        public string GetSQL()
        {
            string S = "";
            foreach (Bedingung b in Bedingungen)
            {
                // A field not in FeldTypen is treated as text and quoted.
                TypeCode t = FeldTypen.ContainsKey(b.Feld) ? FeldTypen[b.Feld] : TypeCode.String;
                string Teil;
                // On a text field an empty value also matches empty strings. For example, = on
                // Name gives "Name Is Null OR Name=''".
                if (b.Wert == "")
                    Teil = b.Op == 0 ? b.Feld + " Is Null" + (IstText(t) ? " OR " + b.Feld + "=''" : "")
                                     : b.Feld + " Is Not Null" + (IstText(t) ? " AND " + b.Feld + "<>''" : "");
                else if (b.Op == OpContains)
                    Teil = b.Feld + " LIKE '%" + Strings.DoubleQuotes(b.Wert) + "%'";
                else if (b.Op == OpContains + 1)
                    Teil = b.Feld + " LIKE '" + Strings.DoubleQuotes(b.Wert) + "%'";
                else
                    Teil = b.Feld + OpTexte[b.Op] + Literal(Umwandeln(b.Wert, t));
                // The connector goes before every row but the first, so the first row's Oder has
                // no effect. AND binds tighter than OR, so A OR B AND C means A OR (B AND C).
                if (S != "")
                    S += b.Oder ? " OR " : " AND ";
                S += "(" + Teil + ")";
            }
            return S == "" ? "" : "(" + S + ")";
        }

        /// <summary>
        /// Die Bedingungen als Filter für das Raster einer externen Quelle.
        /// </summary>
        public GridEXFilterCondition GetFilterCondition(GridEX GRD)
        {
            GridEXFilterCondition FC = new GridEXFilterCondition();
            foreach (Bedingung b in Bedingungen)
            {
                // Every Feld must be a column of GRD. InitDialog with the same grid drops the
                // others.
                GridEXColumn col = GRD.RootTable.Columns[b.Feld];
                FC.AddCondition(b.Oder ? LogicalOperator.Or : LogicalOperator.And,
                    new GridEXFilterCondition(col, OpFilter[b.Op], b.Wert == "" ? (object)DBNull.Value : Umwandeln(b.Wert, col.DataTypeCode)));
            }
            return FC;
        }

        private void ShowBedingungen()
        {
            lstBedingungen.Items.Clear();
            foreach (Bedingung b in Bedingungen)
                lstBedingungen.Items.Add(b);
            // Remove and Clear are only enabled while there is at least one condition.
            cmdRemove.Enabled = cmdClear.Enabled = Bedingungen.Count > 0;
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            // Index 1 of cboVerknuepfung is OR. No field selected gives "", which Pruefen rejects.
            // No operator selected falls back to "=".
            Bedingung b = new Bedingung
            {
                Oder = cboVerknuepfung.SelectedIndex == 1,
                Feld = cboFeld.SelectedItem == null ? "" : cboFeld.SelectedItem.Value.SafeString(),
                Op = Math.Max(0, cboOperator.SelectedIndex),
                Wert = txtWert.Text.Trim()
            };
            string Fehler = Pruefen(b);
            if (Fehler != "")
            {
                Program.ErrMsgBox(Fehler);
                return;
            }
            Bedingungen.Add(b);
            // The value box is cleared only after a successful add. On an error it keeps the text
            // for correction.
            txtWert.Text = "";
            ShowBedingungen();
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            // The list is rebuilt from Bedingungen in the same order, so its index maps straight
            // onto Bedingungen.
            if (lstBedingungen.SelectedIndex >= 0)
                Bedingungen.RemoveAt(lstBedingungen.SelectedIndex);
            ShowBedingungen();
        }

        private void cmdClear_Click(object sender, EventArgs e)
        {
            Bedingungen.Clear();
            ShowBedingungen();
        }

        /// <summary>
        /// Abfragedatei: je Zeile Verknüpfung, Feld, Operator und Wert, durch Tabulator getrennt.
        /// </summary>
        private void cmdSave_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog fd = new SaveFileDialog())
            {
                fd.Filter = "Query files (*.bmq)|*.bmq";
                fd.InitialDirectory = QueryFilesDefaultDir;
                if (fd.ShowDialog(this) != DialogResult.OK)
                    return;
                List<string> Zeilen = new List<string>();
                foreach (Bedingung b in Bedingungen)
                    Zeilen.Add((b.Oder ? "OR" : "AND") + "\t" + b.Feld + "\t" + OpTexte[b.Op] + "\t" + b.Wert);
                File.WriteAllLines(fd.FileName, Zeilen.ToArray());
            }
        }

        private void cmdOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog fd = new OpenFileDialog())
            {
                fd.Filter = "Query files (*.bmq)|*.bmq";
                fd.InitialDirectory = QueryFilesDefaultDir;
                if (fd.ShowDialog(this) != DialogResult.OK)
                    return;
                LoadQuery(fd.FileName);
            }
        }

        /// <summary>
        /// Lädt eine Abfragedatei; Zeilen, die nicht zu den Feldern passen, werden übersprungen.
        /// </summary>
        internal void LoadQuery(string FileName)
        {
            Bedingungen.Clear();
            foreach (string Zeile in File.ReadAllLines(FileName))
            {
                string[] t = Zeile.Split('\t');
                if (t.Length < 4)
                    continue;
                // Any first field other than "OR" reads as AND. An unknown operator text gives Op
                // -1.
                Bedingung b = new Bedingung { Oder = t[0] == "OR", Feld = t[1], Op = Array.IndexOf(OpTexte, t[2]), Wert = t[3] };
                // Lines are checked against the current fields, so InitDialog has to run before a
                // query is loaded.
                if (b.Op >= 0 && Pruefen(b) == "")
                    Bedingungen.Add(b);
            }
            ShowBedingungen();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Only OK sets bOK. Esc goes through cmdCancel, which clears it.
            bOK = true;
            Close();
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            bOK = false;
            Close();
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            modHelp.ShowHelp(modHelp.HelpKeys.CTX_DBQuery);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                RemoveStyles();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static void Setze(Control c, string Name, int x, int y, int w, int h)
        {
            c.Name = Name;
            c.Location = new System.Drawing.Point(x, y);
            c.Size = new System.Drawing.Size(w, h);
        }

        private void InitializeComponent()
        {
            this.cboVerknuepfung = new Janus.Windows.EditControls.UIComboBox();
            this.cboFeld = new Janus.Windows.EditControls.UIComboBox();
            this.cboOperator = new Janus.Windows.EditControls.UIComboBox();
            this.txtWert = new Janus.Windows.GridEX.EditControls.EditBox();
            this.cmdAdd = new Janus.Windows.EditControls.UIButton();
            this.lstBedingungen = new System.Windows.Forms.ListBox();
            this.cmdRemove = new Janus.Windows.EditControls.UIButton();
            this.cmdClear = new Janus.Windows.EditControls.UIButton();
            this.cmdOpen = new Janus.Windows.EditControls.UIButton();
            this.cmdSave = new Janus.Windows.EditControls.UIButton();
            this.cmdOK = new Janus.Windows.EditControls.UIButton();
            this.cmdCancel = new Janus.Windows.EditControls.UIButton();
            this.cmdHelp = new Janus.Windows.EditControls.UIButton();
            this.SuspendLayout();
            // 
            // Eingabezeile: Verknüpfung, Feld, Operator, Wert, Hinzufügen
            // 
            Setze(this.cboVerknuepfung, "cboVerknuepfung", 12, 12, 60, 21);
            Setze(this.cboFeld, "cboFeld", 78, 12, 150, 21);
            Setze(this.cboOperator, "cboOperator", 234, 12, 90, 21);
            Setze(this.txtWert, "txtWert", 330, 12, 150, 21);
            Janus.Windows.EditControls.UIComboBox[] cbo = { cboVerknuepfung, cboFeld, cboOperator };
            foreach (Janus.Windows.EditControls.UIComboBox c in cbo)
            {
                c.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
                c.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
                this.Controls.Add(c);
            }
            this.cboVerknuepfung.Items.Add("AND", 0);
            this.cboVerknuepfung.Items.Add("OR", 1);
            this.cboVerknuepfung.SelectedIndex = 0;
            for (int i = 0; i < OpTexte.Length; i++)
                this.cboOperator.Items.Add(OpTexte[i], i);
            this.cboOperator.SelectedIndex = 0;
            this.txtWert.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.Controls.Add(this.txtWert);
            // 
            // Liste der Bedingungen
            // 
            Setze(this.lstBedingungen, "lstBedingungen", 12, 42, 468, 160);
            this.Controls.Add(this.lstBedingungen);
            // 
            // Schaltflächen
            // 
            Janus.Windows.EditControls.UIButton[] Buttons = { cmdAdd, cmdRemove, cmdClear, cmdOpen, cmdSave, cmdOK, cmdCancel, cmdHelp };
            string[] Texte = { "Add", "Remove", "Clear", "Open...", "Save...", "OK", "Cancel", "Help" };
            EventHandler[] Handler = { cmdAdd_Click, cmdRemove_Click, cmdClear_Click, cmdOpen_Click, cmdSave_Click, cmdOK_Click, cmdCancel_Click, cmdHelp_Click };
            for (int i = 0; i < Buttons.Length; i++)
            {
                if (i == 0)
                    Setze(Buttons[i], "cmdAdd", 486, 10, 80, 24);
                else if (i < 5)
                    Setze(Buttons[i], "cmd" + Texte[i].TrimEnd('.'), 486, 42 + (i - 1) * 30, 80, 24);
                else
                    Setze(Buttons[i], "cmd" + Texte[i], 314 + (i - 5) * 86, 212, 80, 24);
                Buttons[i].Text = Texte[i];
                Buttons[i].TabIndex = 4 + i;
                Buttons[i].VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
                Buttons[i].Click += Handler[i];
                this.Controls.Add(Buttons[i]);
            }
            // 
            // frmSelectExtended
            // 
            this.AcceptButton = this.cmdAdd;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(578, 248);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectExtended";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Extended query";
            this.ResumeLayout(false);
        }
    }
}
