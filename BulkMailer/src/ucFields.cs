/*
 * User control that lists field names which can be inserted as bracketed placeholders.
 * FillFieldsGrid fills the list from a grid's columns; FillFields fills it from a fixed set of
 * localized address fields or from the columns of the first table in Program.UDB.DS. Pressing a
 * selected field starts a drag that carries the placeholder as Text and Html. A double-click,
 * detected by a second MouseDown handler, raises FieldSelected with the same data. Hovering shows
 * help in the main form's status bar, and leaving clears it.
 */
using System;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace BulkMailer
{
    public partial class ucFields : UserControl
    {
        /// <summary>
        /// Subscribers receive a DataObject that holds the bracketed placeholder in Text and Html
        /// formats, not the bare field name.
        /// </summary>
        public delegate void FieldSelectedEventHandler(DataObject Fieldname);

        /// <summary>
        /// Stays null while nobody is subscribed; lvFields_DoubleClick checks for that before
        /// raising.
        /// </summary>
        private FieldSelectedEventHandler FieldSelectedEvent;
        public event FieldSelectedEventHandler FieldSelected
        {
            add
            {
                FieldSelectedEvent = (FieldSelectedEventHandler)Delegate.Combine(FieldSelectedEvent, value);
            }
            remove
            {
                // Removing a handler that was never added leaves the delegate unchanged, and
                // removing the last one sets it back to null.
                FieldSelectedEvent = (FieldSelectedEventHandler)Delegate.Remove(FieldSelectedEvent, value);
            }
        }

        /// <summary>
        /// Hold the index and tick count of the previous press. An index of -1 means no press is
        /// waiting for a second one.
        /// </summary>
        private int lastPressTime, lastPressIndex = -1;

        public ucFields()
        {
            // Must run first, because it creates lvFields and attaches lvFields_MouseDown; the
            // handler added next is therefore invoked after it on each press.
            InitializeComponent();
            // lvFields_MouseDown starts a drag on every press, and the drag takes the button release
            // on which the list would raise DoubleClick. Two presses on the same field within the
            // double-click time count as a double-click; this handler runs once the drag has ended.
            lvFields.MouseDown += (s, e) =>
            {
                // Example: with a 500 ms double-click time, a press on item 3 at tick 1000 and
                // another on item 3 at tick 1300 give 300 <= 500, so twice is true. A second press
                // on item 4, or at tick 1600, does not count.
                bool twice = lvFields.SelectedIndex == lastPressIndex && Environment.TickCount - lastPressTime <= SystemInformation.DoubleClickTime;
                // After a detected double-click the index is cleared, so a third quick press
                // starts a new pair instead of firing again.
                lastPressIndex = twice ? -1 : lvFields.SelectedIndex;
                lastPressTime = Environment.TickCount;
                if (twice) lvFields_DoubleClick(s, e);
            };
        }

        private void ucFields_Load(object sender, EventArgs e)
        {
            lvFields.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Lists each column caption of the grid's root table; with no root table the list stays
        /// empty.
        /// </summary>
        public void FillFieldsGrid(KSGridMain GRD)
        {
            lvFields.Items.Clear();
            if (GRD.GRD.RootTable != null)
            {
                foreach (GridEXColumn col in GRD.GRD.RootTable.Columns)
                    lvFields.Items.Add(col.Caption);
            }
        }

        /// <summary>
        /// When Program.bDBIntern is set, fills the list with the fixed localized fields plus a
        /// literal "ID". Otherwise it uses the column captions of the first table in
        /// Program.UDB.DS, and with neither the list stays empty.
        /// </summary>
        public void FillFields()
        {
            lvFields.Items.Clear();
            if (Program.bDBIntern)
            {
                lvFields.Items.Add(Properties.Resources.C_ADBF_Salutation);
                lvFields.Items.Add(Properties.Resources.C_ADBF_EMail);
                lvFields.Items.Add(Properties.Resources.C_ADBF_DisplayName);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Title);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Firstname);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Secondname);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Lastname);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Nickname);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Street);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Country);
                lvFields.Items.Add(Properties.Resources.C_ADBF_ZIP);
                lvFields.Items.Add(Properties.Resources.C_ADBF_City);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_Country);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_State);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_ZIP);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_City);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_Street);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_Phone);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_Fax);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_Mobile);
                lvFields.Items.Add(Properties.Resources.C_ADBF_P_Homepage);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Company);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Title);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Department);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Office);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Country);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_State);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_ZIP);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_City);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Street);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Phone);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Fax);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Pager);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_IPPhone);
                lvFields.Items.Add(Properties.Resources.C_ADBF_B_Homepage);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Comment);
                lvFields.Items.Add(Properties.Resources.C_ADBF_Birthday);
                lvFields.Items.Add(Properties.Resources.C_ADBF_User1);
                lvFields.Items.Add(Properties.Resources.C_ADBF_User2);
                lvFields.Items.Add(Properties.Resources.C_ADBF_User3);
                lvFields.Items.Add(Properties.Resources.C_ADBF_User4);
                lvFields.Items.Add(Properties.Resources.C_ADBF_User5);
                lvFields.Items.Add("ID");
            }
            else if (Program.UDB.DS != null && Program.UDB.DS.Tables.Count > 0)
            {
                for (int i = 0; i < Program.UDB.DS.Tables[0].Columns.Count; i++)
                    lvFields.Items.Add(Program.UDB.DS.Tables[0].Columns[i].Caption);
            }
        }

        private void lvFields_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a single press on a selected item starts a drag.
            if (lvFields.SelectedIndex >= 0 && e.Clicks == 1)
            {
                // For example, "Last name" becomes "[Last name]", and the HTML form becomes
                // "[Last&nbsp;name]". Without &nbsp;, HTML editors may collapse the space or wrap
                // the placeholder across lines.
                string text = "[" + lvFields.SelectedItem.ToString() + "]";
                DataObject obj = new DataObject();
                obj.SetData(DataFormats.Text, text);
                obj.SetData(DataFormats.Html, text.Replace(" ", "&nbsp;"));
                // DoDragDrop returns only after the drop completes or is cancelled.
                lvFields.DoDragDrop(obj, DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Builds the same data object as the drag, so a double-click inserts the same placeholder
        /// as dropping the field.
        /// </summary>
        private void lvFields_DoubleClick(object sender, EventArgs e)
        {
            if (lvFields.SelectedIndex >= 0)
            {
                string text = "[" + lvFields.SelectedItem.ToString() + "]";
                DataObject obj = new DataObject();
                obj.SetData(DataFormats.Text, text);
                obj.SetData(DataFormats.Html, text.Replace(" ", "&nbsp;"));
                if (FieldSelectedEvent != null)
                {
                    FieldSelectedEvent(obj);
                }
            }
        }

        private void lvFields_MouseHover(object sender, EventArgs e)
        {
            // Shows the resource help text while the pointer rests on the list.
            Program.fMainForm.ShowStatus(Properties.Resources.FIELDSS1, false);
        }

        private void lvFields_MouseLeave(object sender, EventArgs e)
        {
            Program.fMainForm.ShowStatus("", false);
        }
    }
}
