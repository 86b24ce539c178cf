using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace KS.DBImport
{
    /// <summary>Kleiner Eingabedialog der UniversalDB (Anmeldung am SQL Server, Auswahl der Tabelle).</summary>
    internal class ParamDialog : Form
    {
        private readonly Dictionary<string, Control> Inputs = new Dictionary<string, Control>();
        /// <summary>
        /// Top of the next row. Each Add moves it down: 28 for a text or check row, 168 for a list.
        /// </summary>
        private int Y = 12;

        public ParamDialog(string Title)
        {
            Text = Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 60);
        }

        public void AddText(string Key, string Label, string Value, bool Password = false)
        {
            Controls.Add(new Label { Text = Label, Left = 12, Top = Y + 3, Width = 100 });
            // The label sits 3 pixels lower than the box so its text lines up with the box text.
            Add(Key, new TextBox { Text = Value, Left = 116, Width = 232, UseSystemPasswordChar = Password }, 28);
        }

        public void AddCheck(string Key, string Label, bool Value)
        {
            Add(Key, new CheckBox { Text = Label, Checked = Value, Left = 116, Width = 232 }, 28);
        }

        public void AddList(string Key, IEnumerable<string> Items)
        {
            var L = new ListBox { Left = 12, Width = 336, Height = 160 };
            foreach (string s in Items)
                L.Items.Add(s);
            // An empty list throws here. ChooseTable only calls this with two or more names.
            L.SelectedIndex = 0;
            // Setting DialogResult closes the modal dialog, so a double-click acts like OK.
            L.DoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            Add(Key, L, 168);
        }

        private void Add(string Key, Control C, int Height)
        {
            C.Top = Y;
            Controls.Add(C);
            // Reusing a key replaces the entry in Inputs, but both controls stay on the form.
            Inputs[Key] = C;
            Y += Height;
        }

        /// <summary>Zeigt den Dialog; bei OK stehen die Eingaben in Params.</summary>
        public bool Ask(IWin32Window Owner, Hashtable Params)
        {
            var OK = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 192, Top = Y + 8 };
            var Cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 273, Top = Y + 8 };
            Controls.Add(OK);
            Controls.Add(Cancel);
            AcceptButton = OK;
            CancelButton = Cancel;
            // The height fits the rows plus the button row. Example: five text rows give Y = 12 +
            // 5 × 28 = 152, so the height is 196.
            ClientSize = new Size(360, Y + 44);
            bool ok = ShowDialog(Owner) == DialogResult.OK;
            if (ok)
                foreach (var i in Inputs)
                    Params[i.Key] = i.Value is CheckBox c ? (object)c.Checked : i.Value is ListBox l ? l.SelectedItem : i.Value.Text;
            // The form is disposed here, so each dialog can be asked only once.
            Dispose();
            return ok;
        }
    }
}
