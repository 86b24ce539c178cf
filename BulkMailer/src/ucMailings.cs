/*
 * Shows the mailings and folders stored in the Projekte table as a tree, loads the selected
 * mailing into the main form's editor and subject controls, writes edits back, and lets the user
 * create, rename, delete and drag items between folders. FillTreeview reads the whole table and
 * AddTreeNode nests rows by ParentID under a root node with ID 0. Each node's Tag is a
 * MailingsTVItem with the row ID and folder flag, and its Name is the ID string. A selection
 * change restarts Timer_NodeClick, whose tick first saves the item held in LastNode and then shows
 * the new one. LastNode, LastLoadedMailingID, bLoading and EnableMove are the shared state that
 * keeps each save paired with the load before it. Insertions go through InsertNodeSorted, which
 * places nodes with the comparer that SetSorter installs.
 */
using BulkMailer.Properties;
using Janus.Windows.GridEX;
using KS.Common;
using KS.VisualStyles;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows.Forms;
using static BulkMailer.Mailing;

namespace BulkMailer
{
    public class ucMailings : UserControl
    {
        /// <summary>
        /// Node whose content is currently shown in the editor. SaveChanges writes to this node's
        /// row, not to the current selection, and a null value means there is nothing to save.
        /// </summary>
        private TreeNode LastNode = null;
        /// <summary>
        /// ID handled by the last Timer_NodeClick_Tick. A tick for the same ID returns early, and
        /// FillTreeview and Clear set it back to 0 so that the next tick loads the selection again.
        /// </summary>
        private int LastLoadedMailingID;
        /// <summary>
        /// Node text as it was when shown or last saved. It is put back on the node when SaveTitle
        /// fails after a label edit.
        /// </summary>
        private string LastTitle = "";
        /// <summary>
        /// True while the tree is rebuilt or the selection is set from code. While it is set,
        /// StartNodeClickTimer and Timer_NodeClick_Tick do nothing, and BeforeSelect skips its save
        /// prompt.
        /// </summary>
        private bool bLoading = false;
        /// <summary>
        /// Node hovered in the previous DragOver. Timer_Expand expands it only when the pointer
        /// stays on that same node.
        /// </summary>
        private TreeNode LastExpandNode = null;
        /// <summary>
        /// Node being dragged, set in ItemDrag. DragOver and DragDrop read the node from here
        /// because the drag data carries only the image.
        /// </summary>
        private TreeNode DragNode = null;
        /// <summary>
        /// Interval 250 ms, restarted on every selection change, so a quick run of arrow-key moves
        /// loads only the node where the user stops.
        /// </summary>
        public Timer Timer_NodeClick;
        /// <summary>
        /// One-shot timer that starts the label edit on a later tick, after the caller's event has
        /// finished.
        /// </summary>
        private Timer Timer_LabelEdit;
        /// <summary>
        /// 1500 ms hover delay before a collapsed folder under the dragged item opens.
        /// </summary>
        private Timer Timer_Expand;
        /// <summary>
        /// 200 ms tick that scrolls the tree while a drag is near its top or bottom edge.
        /// </summary>
        private Timer Timer_Autoscroll;
        /// <summary>
        /// Holds the single bitmap built in ItemDrag for the native drag image.
        /// </summary>
        private ImageList imageListDrag;
        /// <summary>
        /// Pointer position at the last MouseDown, in this control's client coordinates. ItemDrag
        /// uses it for the drag image hotspot.
        /// </summary>
        private Point m_dragStartPoint;
        /// <summary>
        /// When false, ItemDrag returns without starting a drag.
        /// </summary>
        public bool CanDragDrop = true;
        /// <summary>
        /// Set during a drag. It stops BeforeSelect from prompting and StartNodeClickTimer from
        /// loading while the hovered node is selected as a drop highlight.
        /// </summary>
        public bool IsDragging = false;
        /// <summary>
        /// When false, BeforeSelect cancels every selection change. Saves, deletes and loads clear
        /// it so the user cannot switch items halfway through.
        /// </summary>
        public bool EnableMove = true;

        private System.ComponentModel.IContainer components = null;
        internal TreeViewEx tvMailings;
        internal System.Windows.Forms.ImageList imlTreeview;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private System.Windows.Forms.ImageList imlMenu;
        private Janus.Windows.UI.CommandBars.UICommandBar Toolbar1;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddFolder1;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameFolder1;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteFolder1;
        private Janus.Windows.UI.CommandBars.UICommand mnuAddFolder;
        private Janus.Windows.UI.CommandBars.UICommand mnuRenameFolder;
        private Janus.Windows.UI.CommandBars.UICommand mnuDeleteFolder;
        private Janus.Windows.EditControls.UICheckBox chkSorted;
        private Janus.Windows.UI.CommandBars.UICommand cmdSorted;
        private Janus.Windows.UI.CommandBars.UICommand cmdSorted1;
        private System.Windows.Forms.Timer Timer_AfterLabelEdit;

        public ucMailings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only enlarging factors scale the row height, so 16 px at a factor of 1.5 becomes 24 px,
        /// while a factor below 1 leaves it unchanged. Base scaling then handles everything else.
        /// </summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            if (factor.Height >= 1) tvMailings.ItemHeight = (int)((float)tvMailings.ItemHeight * factor.Height);
            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// The stored sort choice (default 0, unsorted) is applied before anything fills the tree,
        /// because InsertNodeSorted needs TreeViewNodeSorter to be set.
        /// </summary>
        private void ucMailings_Load(object sender, EventArgs e)
        {
            tvMailings.Dock = DockStyle.Fill;

            chkSorted.Checked = KS.Common.ObjectExtensions.SafeBool(Program.GetMySetting("MailingsSorted", 0));
            SetSorter();

            tvMailings.Font = this.Font;
        }

        /// <summary>
        /// Builds the tree depth-first. It selects the rows whose ParentID equals the given ID,
        /// adds one node per row under TN, and recurses with that row's first column as the next
        /// ParentID. Recursion stops when Select returns no rows. Rows whose ParentID matches no
        /// row that is reached stay out of the tree.
        /// </summary>
        private void AddTreeNode(int ParentID, ref TreeNode TN, ref DataTable tbl)
        {
            string strSQL;
            
            strSQL = "ParentID=" + ParentID.ToString();
            DataRow[] rows = tbl.Select(strSQL);
            if (rows.Length > 0)
            {
                TreeNode TN2;
                bool FolderFlag;
                foreach (DataRow row in rows)
                {
                    TN2 = new TreeNode();
                    // The Name carries the ID as text so that Nodes.Find in FillTreeview can
                    // locate the node later. An unreadable ID gives "-1".
                    TN2.Name = KS.Common.ObjectExtensions.SafeInt(row["ID"], -1).ToString();
                    // Folders get the closed-folder icon in both states. Mailings show as unread
                    // and switch to read while selected.
                    if (KS.Common.ObjectExtensions.SafeBool(row["FolderFlag"]))
                    {
                        FolderFlag = true;
                        TN2.ImageIndex = (int)enuImages.folderclosed;
                        TN2.SelectedImageIndex = (int)enuImages.folderclosed;
                    }
                    else
                    {
                        FolderFlag = false;
                        TN2.ImageIndex = (int)enuImages.mailunread;
                        TN2.SelectedImageIndex = (int)enuImages.mailread;
                    }
                    TN2.Text = KS.Common.ObjectExtensions.SafeString(row["Titel"]);

                    // Every other method reads the ID and folder flag back from this Tag, so each
                    // node must carry one.
                    TN2.Tag = new MailingsTVItem( KS.Common.ObjectExtensions.SafeInt(row["ID"], -1), FolderFlag);
                    // Expand is false so folders stay collapsed while loading. The node has no
                    // parent yet, so SetFolderImage inside returns early and the folder images set
                    // above stay. Mailings get the same unread/read pair again.
                    InsertNodeSorted(TN2, TN, false);
                    AddTreeNode((int)row[0], ref TN2, ref tbl);
                }
            }
        }

        public void FillTreeview()
        {
            // No node is named "0" unless a row has ID 0, so this normally selects the root's
            // first child.
            FillTreeview(0);
        }

        /// <summary>
        /// Stops the click timer and sets bLoading so the selection changes made during the rebuild
        /// neither load nor prompt. The node named LastMailingId is then selected, falling back to
        /// the root's first child, or to the root when the table is empty. LastNode and
        /// LastLoadedMailingID are cleared so that the restarted timer loads the selection fresh
        /// instead of saving into a node that no longer exists.
        /// </summary>
        public void FillTreeview(int LastMailingId)
        {
            Timer_NodeClick.Enabled = false;
            bLoading = true;

            tvMailings.Nodes.Clear();
            string SQLString = "select * from Projekte";
            string SortString = "";
            OleDbCommand dbCmd = null;
            OleDbDataAdapter dbDa = new OleDbDataAdapter();
            DataTable tbl = new DataTable("Projekte");

            try
            {
                dbCmd = new OleDbCommand(SQLString + SortString, Program.MailingsDB.DBConn);
                dbDa.SelectCommand = dbCmd;
                dbDa.Fill(tbl);
            }
            catch (Exception ex)
            {
                // A failed query is reported and the code carries on with an empty table, leaving
                // only the root node.
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (dbCmd != null) dbCmd.Dispose();
                dbDa.Dispose();
            }

            TreeNode TNRoot;
            TNRoot = tvMailings.Nodes.Add(Properties.Resources.UCMS1);
            // The root's ID 0 is what BeforeLabelEdit, CurrentTVID callers and DeleteItem check to
            // leave the root alone.
            TNRoot.Tag = new MailingsTVItem( 0, true); //Root ist Folder
            // Rows with ParentID 0 become top-level children of the root.
            AddTreeNode(0, ref TNRoot, ref tbl);

            TNRoot.ImageIndex = (int)enuImages.mailroot;
            TNRoot.SelectedImageIndex = (int)enuImages.mailroot;
            // The root stays expanded because BeforeCollapse refuses to collapse it.
            TNRoot.Expand();

            TreeNode TN;
            if (TNRoot.GetNodeCount(false) == 0)
            {
                TN = TNRoot;
            }
            else
            {
                // Searches every level by Name and takes the first match.
                TreeNode[] tna = tvMailings.Nodes.Find(LastMailingId.ToString(), true);
                if (tna != null && tna.Length > 0)
                {
                    TN = tna[0];
                }
                else
                    TN = TNRoot.Nodes[0];
            }
            tvMailings.SelectedNode = TN;
            TN.EnsureVisible();
            LastNode = null;
            LastLoadedMailingID = 0;
            // Resets the main form's changed state before the first load, while bLoading is still
            // set.
            Program.fMainForm.ResetDataChanged();

            bLoading = false;
            // Called only after bLoading is cleared, because StartNodeClickTimer returns early
            // while it is set.
            StartNodeClickTimer();
        }

        /// <summary>
        /// Returns 0 when there is no tree, no selection, or any exception, such as a Tag that is
        /// not a MailingsTVItem. The root also yields 0, so callers treat 0 as having nothing to
        /// act on.
        /// </summary>
        public int CurrentTVID()
        {
            try
            {
                if (tvMailings == null || tvMailings.SelectedNode == null)
                    return 0;
                return KS.Common.ObjectExtensions.SafeInt(((MailingsTVItem)tvMailings.SelectedNode.Tag).ID);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns true when nothing is selected or the Tag cannot be read, so mailing-only actions
        /// do nothing in those cases. The root counts as a folder.
        /// </summary>
        public bool CurrentItemIsFolder()
        {
            try
            {
                TreeNode TN = tvMailings.SelectedNode;
                if (TN == null)
                    return true;
                MailingsTVItem obj = (MailingsTVItem)TN.Tag;
                return obj.bFolder;
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// A null selection throws inside the try, and the catch turns that into true.
        /// </summary>
        public bool CurrentItemIsRoot()
        {
            try
            {
                return (tvMailings.SelectedNode.Parent == null);
            }
            catch (Exception)
            {
                return true;
            }
        }

        /// <summary>
        /// Keeps the root expanded so the top level is always visible.
        /// </summary>
        private void tvMailings_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node == tvMailings.Nodes[0])
                e.Cancel = true;
        }

        /// <summary>
        /// Refuses renaming of the node with ID 0, which is the root.
        /// </summary>
        private void tvMailings_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (((MailingsTVItem)e.Node.Tag).ID == 0)
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// A null Label means the edit ended without a change, and a blank label is rejected so the
        /// old text stays. After a successful save, re-sorting is left to Timer_AfterLabelEdit,
        /// because the node's Text still holds the old value until this handler returns.
        /// </summary>
        private void tvMailings_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
            {
                e.CancelEdit = true;
                return;
            }
            if (e.Label.Trim().Length == 0)
            {
                e.CancelEdit = true;
                return;
            }
            int ID = ((MailingsTVItem)e.Node.Tag).ID;
            if (! SaveTitle(ID, e.Label))
            {
                e.CancelEdit = true;
                // Puts back the text from the last load or save, since the database still holds
                // that title.
                e.Node.Text = LastTitle;
                return;
            }
            LastTitle = e.Label;
            Timer_AfterLabelEdit.Enabled = true;
        }

        /// <summary>
        /// Moves a renamed node to its sorted position. Because a sorted insert into the same
        /// collection cannot move an existing node in place, the node is cloned, the clone is
        /// inserted while the original is still there, and then the original is removed. The root
        /// is skipped. Selection is set under bLoading so that BeforeSelect does not prompt and
        /// AfterSelect does not restart loading. The ID is unchanged, so no reload is needed.
        /// </summary>
        private void Timer_AfterLabelEdit_Tick(object sender, EventArgs e)
        {
            Timer_AfterLabelEdit.Enabled = false;
            TreeNode Node1 = tvMailings.SelectedNode;
            if (Node1 == null)
                return;
            if (Node1.Parent == null)
                return;

            bool bExpanded = Node1.IsExpanded;

            TreeNode Node2 = (TreeNode)Node1.Clone();
            InsertNodeSorted(Node2, Node1.Parent, false);
            Node1.Remove();

            bLoading = true;
            tvMailings.SelectedNode = Node2;
            bLoading = false;
            if (bExpanded)
                Node2.Expand();
            Node2.EnsureVisible();
            // LastNode must point at the clone, because the original has left the tree and later
            // saves read their title and ID from LastNode.
            LastNode = Node2;
        }

        /// <summary>
        /// Records the press position for a possible drag. A right click stops any pending load,
        /// selects the node under the pointer, and enables the main form's menu entries: mailing
        /// delete/rename only for a non-root mailing, and folder delete/rename only for a non-root
        /// folder. The context menu is then shown at the click.
        /// </summary>
        private void tvMailings_MouseDown(object sender, MouseEventArgs e)
        {
            m_dragStartPoint = this.PointToClient(Control.MousePosition);
            if (e.Button == MouseButtons.Right)
            {
                Timer_NodeClick.Enabled = false;

                TreeNode Node = null;
                Node = tvMailings.GetNodeAt(e.X, e.Y);
                if (Node == null)
                {
                    // A click on empty space uses the current selection for the menu states. With
                    // no selection the menu states stay as they were.
                    Node = tvMailings.SelectedNode;
                }
                else
                {
                    tvMailings.SelectedNode = Node;
                    Node.EnsureVisible();
                    // The timer is started again only when SelectedNode did not take the clicked
                    // node, which happens when BeforeSelect cancels the change.
                    if (Node != tvMailings.SelectedNode)
                    {
                        Timer_NodeClick.Enabled = true;
                    }
                }
                if (Node != null)
                {
                    bool bIsRoot;
                    bool bIsFolder = ((MailingsTVItem)Node.Tag).bFolder;
                    bIsRoot = (Node.Parent == null);

                    Program.fMainForm.mnuDeleteMailing.Enabled = Program.JanusBool(!(bIsRoot || bIsFolder));
                    Program.fMainForm.mnuRenameMailing.Enabled = Program.JanusBool(!(bIsRoot || bIsFolder));
                    Program.fMainForm.mnuDeleteFolder.Enabled = Program.JanusBool(!bIsRoot && bIsFolder);
                    Program.fMainForm.mnuRenameFolder.Enabled = Program.JanusBool(!bIsRoot && bIsFolder);
                }
                Program.fMainForm.cmMailings.Show(tvMailings, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Delete goes to DeleteFolder or DeleteMailing by item type, and both check root and type
        /// again themselves. Ctrl with numpad or main-keyboard plus expands everything. Ctrl with
        /// minus collapses everything.
        /// </summary>
        private void tvMailings_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    if (CurrentItemIsFolder())
                    {
                        DeleteFolder();
                    }
                    else
                    {
                        DeleteMailing();
                    }
                    break;
                case Keys.Add:
                case Keys.Oemplus:
                    if (e.Control)
                    {
                        TreeNode TN = tvMailings.SelectedNode;
                        // ExpandAll can scroll the view, so the previous node is selected again
                        // and brought into view.
                        tvMailings.ExpandAll();
                        if (TN != null)
                        {
                            tvMailings.SelectedNode = TN;
                            TN.EnsureVisible();
                        }
                        e.Handled = true;
                    }
                    break;
                case Keys.Subtract:
                case Keys.OemMinus:
                    if (e.Control)
                    {
                        // A selected mailing inside a subfolder is swapped for its folder before
                        // CollapseAll, so the selection stays on a visible node. A mailing
                        // directly under the root keeps its place because the root never
                        // collapses.
                        TreeNode TN = tvMailings.SelectedNode;
                        if (TN != null)
                            if (CurrentItemIsFolder() == false)
                                if (TN.Parent != null)
                                    if (TN.Parent != tvMailings.Nodes[0])
                                        TN = TN.Parent;
                        tvMailings.CollapseAll();
                        if (TN != null)
                        {
                            tvMailings.SelectedNode = TN;
                            TN.EnsureVisible();
                        }
                        // Falls back to the root when no node is left selected.
                        if (tvMailings.SelectedNode == null && tvMailings.Nodes.Count > 0)
                            tvMailings.SelectedNode = tvMailings.Nodes[0];
                        e.Handled = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// A mailing counts as sent when its LogDBPath, read through SafeString, is non-empty. A
        /// database error is reported and the method returns false.
        /// </summary>
        private bool WasMailingSent(int ID)
        {
            string sLogFilename = "";
            try
            {
                sLogFilename = KS.Common.ObjectExtensions.SafeString(Program.MailingsDB.ExecuteScalar("select LogDBPath FROM Projekte WHERE ID=" + ID.ToString()));
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            return (sLogFilename != "");
        }

        /// <summary>
        /// Blocks all selection changes while EnableMove is false. During a drag the selection
        /// follows the pointer without prompts. Otherwise, with unsaved subject or editor changes,
        /// a prompt appears only for a mailing that was already sent and not while loading. Cancel
        /// keeps the current node, No clears the dirty flags so the following tick saves nothing,
        /// and Yes lets Timer_NodeClick_Tick save. Unsent mailings are saved by that tick without
        /// asking.
        /// </summary>
        private void tvMailings_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (EnableMove == false)
            {
                e.Cancel = true;
                return;
            }
            if (IsDragging)
                return;

            //not update the edit control!!!
            if (Program.fMainForm.ucSubject1.Dirty || Program.fMainForm.KshtmlEdit1.Dirty)
            {
                // CurrentTVID still returns the old node here, because BeforeSelect runs before
                // the selection moves.
                int ID = CurrentTVID();
                if (WasMailingSent(ID) && !bLoading)
                {
                    switch (Program.QuestionMsgBox(Properties.Resources.MailingQuestionSaveChanges))
                    {
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            Program.fMainForm.ucSubject1.ResetDataChanged();
                            Program.fMainForm.KshtmlEdit1.Dirty = false;
                            break;
                    }
                }
            }
        }

        private void tvMailings_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Loading is not done here but through the 250 ms timer, so it runs once after the
            // selection settles.
            StartNodeClickTimer();
        }

        /// <summary>
        /// this code must be used after the edit control updated the current attriut
        /// </summary>
        /// <returns></returns>
        private async Task <bool> SaveChanges()
        {
            // Passes false, so no prompt is shown and the changes are written directly.
            return await SaveChanges(false);
        }

        /// <summary>
        /// Updates only the Titel column of the given row. Selection changes are blocked while it
        /// runs. It returns false after reporting a database error, which makes AfterLabelEdit
        /// cancel and restore the old text.
        /// </summary>
        private bool SaveTitle(int ID, string Title)
        {
            EnableMove = false;
            bool bResult = true;
            Program.fMainForm.ShowStatus(Properties.Resources.UCMS2, true);
            SQLBuilder SQL = new SQLBuilder("Projekte", Program.MailingsDB.DBConn);
            SQL.AddColumn("Titel", SQLBuilderTypes.Text, true, 255);
            SQL.AddValue("Titel", Title);
            try
            {
                SQL.OLEDBUpdateCommandObject("ID=" + ID.ToString()).ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                bResult = false;
            }
            finally
            {
                // Disposed in finally so that the builder is released on the error path as well.
                SQL.Dispose();
            }

            EnableMove = true;
            Program.fMainForm.ShowStatus();
            return bResult;
        }

        /// <summary>
        /// this code must be used after the edit control updated the current attriut
        /// </summary>
        /// <returns></returns>
        public async Task<bool> SaveChanges(bool AskSave)
        {
            // Writes back to the row of LastNode, which still holds the item shown before the
            // selection moved. It returns false only when the user cancels the prompt. Every other
            // path, including database errors and the folder path, returns true so that callers go
            // on.
            if (LastNode == null) return true;
            int LastID = ((MailingsTVItem)LastNode.Tag).ID;
            // For a mailing, the editor's ID must equal LastNode's ID. Otherwise the editor holds
            // another mailing's content, and nothing is written.
            if (!((MailingsTVItem)LastNode.Tag).bFolder && Program.fMainForm.KshtmlEdit1.ID != LastID)
            {
                Program.ErrMsgBox("Internal Error: LastID != ID");
                return true; //Logischer Fehler
            }
            // Asks only when the caller wants a prompt and the mailing was already sent. The
            // message tab is shown first so the user sees the content in question. No drops the
            // changes and writes nothing.
            if (AskSave && WasMailingSent(LastID))
            {   
                Program.fMainForm.SelectTab(frmMain.enuTabPages.Message);
                switch (Program.QuestionMsgBox(Properties.Resources.MailingQuestionSaveChanges))
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.Cancel:
                        return false;
                    case DialogResult.No:
                        Program.fMainForm.ResetDataChanged();
                        return true;
                }
            }
            // Keeps the selection fixed during the awaited editor calls below, so LastNode cannot
            // change underneath this save.
            EnableMove = false;
            Program.fMainForm.ShowStatus(Properties.Resources.UCMS2, true);
            SQLBuilder SQL = new SQLBuilder("Projekte", Program.MailingsDB.DBConn);
            // For a folder, only the title is written, taken from the node text. Editor and
            // attachment state are ignored.
            if (((MailingsTVItem)LastNode.Tag).bFolder)
            {
                SQL.AddColumn("Titel", SQLBuilderTypes.Text, true, 255);
                SQL.AddValue("Titel", LastNode.Text);
                try
                {
                    SQL.OLEDBUpdateCommandObject("ID=" + LastID.ToString()).ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                }
                EnableMove = true;
                Program.fMainForm.ShowStatus();
                SQL.Dispose();
                return true;
            }


            // Subject and title are written when the subject or the editor is dirty. The body
            // columns are added only when the editor is dirty, so a subject-only change leaves
            // Nachricht, Bemerkungen and Type untouched.
            if (Program.fMainForm.ucSubject1.Dirty || Program.fMainForm.KshtmlEdit1.Dirty)
            {
                SQL.AddColumn("Betreff", SQLBuilderTypes.Text, true, 255);
                SQL.AddColumn("Titel", SQLBuilderTypes.Text, true, 255);
                SQL.AddValue("Betreff", Program.fMainForm.ucSubject1.Subject.Trim());
                SQL.AddValue("Titel", LastNode.Text);

                if (Program.fMainForm.KshtmlEdit1.Dirty)
                {
                    // Type is 0 for the TextOnly view and 1 otherwise. ShowMailing maps these
                    // back: 0 to TextOnly and 1 to Design.
                    int iType;
                    if (Program.fMainForm.KshtmlEdit1.EditView == KSHTMLEdit.HTMLEditViews.TextOnly)
                        iType = 0;
                    else
                        iType = 1;

                    // Bemerkungen receives user-written plain text only for a non-text view whose
                    // option is UserText. Otherwise it gets an empty string, which ShowMailing
                    // reads back as AutoText.
                    string strPlainText = "";
                    if (Program.fMainForm.KshtmlEdit1.EditView == KSHTMLEdit.HTMLEditViews.TextOnly)
                        strPlainText = "";
                    else if (Program.fMainForm.KshtmlEdit1.PlainTextOption == KSHTMLEdit.PlainTextOptions.UserText)
                        strPlainText = await Program.fMainForm.KshtmlEdit1.GetPlainTextAsync();

                    SQL.AddColumn("Nachricht", SQLBuilderTypes.Memo, true);
                    SQL.AddColumn("Bemerkungen", SQLBuilderTypes.Memo, true);
                    SQL.AddColumn("Type", SQLBuilderTypes.Integer, true);

                    string strHtmltext;
                    strHtmltext = await Program.fMainForm.KshtmlEdit1.GetDocHTML();

                    SQL.AddValue("Nachricht", strHtmltext);
                    SQL.AddValue("Bemerkungen", strPlainText);
                    SQL.AddValue("Type", iType);
                }
                try
                {
                    SQL.OLEDBUpdateCommandObject("ID=" + LastID.ToString()).ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                }

            }
            // Attachments are replaced, not merged. All rows for this ProjektID are deleted, then
            // one row is inserted per non-empty entry of the semicolon list, so "a.pdf;;b.doc"
            // gives two rows. A failed delete or insert is reported, and the loop goes on with the
            // next file.
            if (Program.fMainForm.ucSubject1.DirtyAttachment)
            {
                List<string> ls = Strings.String2List(Program.fMainForm.ucSubject1.Attachments, ';');
                string SQLString;
                SQLString = "delete from Attachments WHERE ProjektID=" + LastID.ToString();

                try
                {
                    Program.MailingsDB.ExecuteUpdateSQL(SQLString);
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                }

                if (ls.Count > 0)
                {
                    // Switches the same builder to the Attachments table, so the Projekte columns
                    // from above are not sent with the inserts.
                    SQL.ResetColumns("Attachments");
                    SQL.AddColumn("FileName", SQLBuilderTypes.Text, true, 255);
                    SQL.AddColumn("ProjektID", SQLBuilderTypes.Text, true, 255);
                    foreach (string str in ls)
                    {
                        if (str.Length > 0)
                        {
                            // Cleared before each insert so that only the current file's values
                            // are bound.
                            SQL.ResetData();
                            SQL.AddValue("FileName", str);
                            SQL.AddValue("ProjektID", LastID);
                            try
                            {
                                SQL.OLEDBInsertCommandObject(false).ExecuteNonQuery();
                            }

                            catch (Exception ex)
                            {
                                Program.ErrMsgBox(ex.Message);
                            }
                        }
                    }
                }
            }
            // Once the row is written, the changed state is reset, Save is disabled and LastTitle
            // follows the node text, so the next selection change finds nothing to save.
            SQL.Dispose();
            EnableMove = true;
            LastTitle = LastNode.Text;
            Program.fMainForm.ResetDataChanged();
            Program.fMainForm.mnuSaveMailing.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            Program.fMainForm.ShowStatus();
            return true;
        }

        /// <summary>
        /// Converts the file to HTML and uses the converter's page title. Without one, it cuts the
        /// file name at its last dot with Strings.InStrRev and StrLeft. Underscores become spaces,
        /// so "Spring_Offer" turns into "Spring Offer". A conversion error is reported and no
        /// mailing is created. The cursor is restored in finally on both paths.
        /// </summary>
        public void NewMailingFromMSWord(string Filename, bool bSaveChanges)
        {
            BulkMailer.Mailing.clsWord2Html Word2Html = new BulkMailer.Mailing.clsWord2Html();
            string PageTitle = "";
            string FullHTMLCode = "";

            Program.CursorWait();
            try
            {
                FullHTMLCode = Word2Html.Word2Html(Filename, PageTitle);
                if (Word2Html.PageTitle != "")
                    PageTitle = Word2Html.PageTitle;
                else
                {
                    PageTitle = Strings.GetFilename(Filename);
                    PageTitle = Strings.StrLeft(PageTitle, Strings.InStrRev(PageTitle, ".") - 1);
                }
                PageTitle = PageTitle.Replace("_", " ");
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                return;
            }
            finally
            {
                Program.CursorDefault();
            }

            // The body is non-empty here, so NewMailing stores it as given and also uses the title
            // as the subject.
            NewMailing(true, PageTitle, bSaveChanges, FullHTMLCode);
        }

        /// <summary>
        /// Saves pending edits first when asked (a cancelled prompt aborts). It then inserts a row
        /// under the selected folder, or under the parent of a selected mailing, reads the new ID
        /// back, adds a sorted node and shows the new mailing right away.
        /// </summary>
        public async void NewMailing(bool bHTML, string Titel, bool bSaveChanges, string Body = "")
        {
            Program.fMainForm.SelectTab(frmMain.enuTabPages.Message);
            // An empty title is replaced by a default text from the resources.
            if (Titel == "")
                Titel = Properties.Resources.UCMS3;
            if (bSaveChanges)
                if (Program.fMainForm.IsDirty())
                {
                    if (!await SaveChanges(true))
                        return;
                    Program.fMainForm.ResetDataChanged();
                }
            int ID;
            string strBetreff = "";
            string Message;
            int Typ = 0;
            if (bHTML) 
                Typ = 1;

            // With no body, an internal address database gets a starter text with a bracketed
            // salutation placeholder, as HTML or as plain text. Otherwise an empty HTML skeleton
            // or empty text is used. The subject stays empty unless a body was passed in.
            if (Body == "")
            {
                if (Program.bDBIntern)
                {
                    if (bHTML)
                    {
                        Typ = 1;
                        Message = "<HTML><HEAD></HEAD>\r\n<BODY>\r\n" +
                                    "<DIV>[" + Properties.Resources.C_ADBF_Salutation + "],</DIV>\r\n" +
                                    "<DIV>&nbsp;</DIV></BODY></HTML>";
                    }
                    else
                    {
                        Typ = 0;
                        Message = "[" + Properties.Resources.C_ADBF_Salutation + "],\r\n";
                    }
                }
                else if (bHTML)
                {
                    Typ = 1;
                    Message = "<HTML><HEAD></HEAD>\r\n<BODY>\r\n<DIV></DIV>\r\n</BODY></HTML>";
                }
                else
                {
                    Typ = 0;
                    Message = "";
                }
            }
            else
            {
                Message = Body;
                strBetreff = Titel;
            }

            SQLBuilder SQL = new SQLBuilder("Projekte", Program.MailingsDB.DBConn);
            SQL.AddColumn("Titel", SQLBuilderTypes.Text, true, 255);
            SQL.AddColumn("Betreff", SQLBuilderTypes.Text, true, 255);
            SQL.AddColumn("Nachricht", SQLBuilderTypes.Memo, true, 255); //htmlmessage
            SQL.AddColumn("Bemerkungen", SQLBuilderTypes.Memo, true, 255); //plain text intern
            SQL.AddColumn("Type", SQLBuilderTypes.Integer, true, 255); //Type
            SQL.AddColumn("ParentID", SQLBuilderTypes.Integer);
            SQL.AddValue("Titel", Titel);
            SQL.AddValue("Betreff", strBetreff);
            SQL.AddValue("Nachricht", Message);
            SQL.AddValue("Type", Typ);
            SQL.AddValue("Bemerkungen", "");
            //The current parent
            TreeNode TN = tvMailings.SelectedNode;
            // A selected mailing is replaced by its folder. The root counts as a folder with ID 0,
            // so items created there get ParentID 0, which AddTreeNode reads as top level.
            if (!((MailingsTVItem)TN.Tag).bFolder)
                TN = TN.Parent;
            int ParentID = ((MailingsTVItem)TN.Tag).ID;
            SQL.AddValue("ParentID", ParentID);
            Program.fMainForm.ShowStatus(Properties.Resources.UCMS4, true);
            try
            {
                SQL.OLEDBInsertCommandObject(false).ExecuteNonQuery();
                // The new ID is read right after the insert, on the same database object.
                ID = Program.MailingsDB.LastIdentity("Projekte");

                TreeNode TN2;
                TN2 = new TreeNode();
                TN2.Text = Titel;
                TN2.ImageIndex = (int)enuImages.mailunread;
                TN2.SelectedImageIndex = (int)enuImages.mailread;
                TN2.Tag = new MailingsTVItem( ID, false);
                TN2.Name = ID.ToString();
                InsertNodeSorted(TN2, TN);

                TN2.EnsureVisible();
                LastTitle = Titel;
                // LastNode and the editor ID point to the new row before it is selected, so a save
                // triggered by the tick writes to the new row and the consistency check in
                // SaveChanges passes.
                LastNode = TN2;
                Program.fMainForm.KshtmlEdit1.ID = ID;
                tvMailings.SelectedNode = TN2;
                // Called directly so the mailing is shown at once. Its ID differs from
                // LastLoadedMailingID, so the tick goes past its early return.
                Timer_NodeClick_Tick(null, null);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            SQL.Dispose();
            Program.fMainForm.SelectTab(frmMain.enuTabPages.Message);
            Program.fMainForm.ShowStatus();
        }

        /// <summary>
        /// Acts only on a non-root mailing. The confirmation text differs for sent and unsent
        /// mailings and gets the node text as its {0} placeholder. Only Yes goes on to DeleteItem.
        /// </summary>
        public void DeleteMailing()
        {
            if (CurrentItemIsRoot() || CurrentItemIsFolder()) return;
            TreeNode TN = tvMailings.SelectedNode;
            if (TN == null) return;

            Program.fMainForm.SelectTab(frmMain.enuTabPages.Message);

            string strMessage = "";
            int ID = CurrentTVID();
            if (WasMailingSent(ID))
                strMessage = Properties.Resources.UCMS5;
            else
                strMessage = Properties.Resources.UCMS5a;
            strMessage = string.Format(strMessage, TN.Text);

            if (Program.QuestionMsgBox(strMessage) != DialogResult.Yes) return;

            DeleteItem();
        }
        /// <summary>
        /// Acts only on a non-root folder with no child nodes in the tree. A folder with children
        /// is refused with a message, not deleted recursively.
        /// </summary>
        public void DeleteFolder()
        {
            if (CurrentItemIsRoot()) return;
            if (!CurrentItemIsFolder()) return;

            TreeNode TN = tvMailings.SelectedNode;
            if (TN == null) return;

            if (TN.Nodes.Count > 0)
            {
                Program.ErrMsgBox(Properties.Resources.UCMS9);
                return;
            }
            if (Program.QuestionMsgBox(string.Format(Properties.Resources.UCMS8, TN.Text)) != DialogResult.Yes) return;

            DeleteItem();
        }

        /// <summary>
        /// Deletes the selected item. ID 0, meaning the root or nothing selected, is ignored. For a
        /// mailing, the send log view is cleared first, and the log file with the stored file name
        /// is deleted from the profile's LogFiles folder. Any error in that step aborts before the
        /// row is removed.
        /// </summary>
        private void DeleteItem()
        {
            int ID = CurrentTVID();
            if (ID == 0) return;


            Program.fMainForm.ShowStatus(Properties.Resources.UCMS6, true);
            EnableMove = false;

            if (!CurrentItemIsFolder())
            {
                try
                {
                    Program.fMainForm.ucSendLog1.Clear();
                    string strLogFilename = KS.Common.ObjectExtensions.SafeString(Program.MailingsDB.ExecuteScalar("select LogDBPath From Projekte WHERE ID=" + ID.ToString()));
                    if (strLogFilename != "")
                    {
                        // Only the file name of the stored path is kept, so the file is always
                        // looked for under the current profile directory.
                        strLogFilename = Program.Project.ProfileDir + "LogFiles\\" + Strings.GetFilename(strLogFilename);
                        if (HelperFunctions.FileExists(strLogFilename))
                            File.Delete(strLogFilename);
                    }
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                    EnableMove = true;
                    return;
                }
            }

            try
            {
                Program.MailingsDB.ExecuteUpdateSQL("Delete From Projekte WHERE ID=" + ID.ToString());
                // EnableMove is turned back on before the selection is moved, otherwise
                // BeforeSelect would cancel the change to the neighbouring node.
                EnableMove = true;
                TreeNode TN = tvMailings.SelectedNode;
                // The previous sibling is selected before removal. If there is none, the selection
                // becomes null, and the fallback below picks the root.
                tvMailings.SelectedNode = TN.PrevNode;
                // TN.Remove() also takes a node out of a folder; Mono's Nodes.Remove finds only root nodes.
                TN.Remove();
                if (tvMailings.SelectedNode == null && tvMailings.Nodes.Count > 0)
                    tvMailings.SelectedNode = tvMailings.Nodes[0];
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            EnableMove = true;
            Program.fMainForm.ShowStatus();
        }

        public void RenameMailing()
        {
            // Both rename entry points ignore ID 0 and start the same deferred label edit. The
            // item type is not checked here.
            if (CurrentTVID() == 0) return;
            Rename();
        }
        public void RenameFolder()
        {
            if (CurrentTVID() == 0) return;
            Rename();
        }

        /// <summary>
        /// Uses the same save and parent rules as NewMailing. It inserts a folder row with the
        /// fixed title "Neuer Ordner", the parent's ID and FolderFlag set, then adds and selects
        /// the new node.
        /// </summary>
        public async void NewFolder(bool bSaveChanges)
        {
            if (bSaveChanges)
                if (Program.fMainForm.IsDirty())
                {
                    if (!await SaveChanges(true))
                        return;
                    Program.fMainForm.ResetDataChanged();
                }
            TreeNode TN = tvMailings.SelectedNode;
            if (!((MailingsTVItem)TN.Tag).bFolder)
                TN = TN.Parent;
            int ParentID = ((MailingsTVItem)TN.Tag).ID;
            string strTitle = "Neuer Ordner";
            SQLBuilder SQL = new SQLBuilder("Projekte", Program.MailingsDB.DBConn);
            SQL.AddColumn("Titel", SQLBuilderTypes.Text, true, 255);
            SQL.AddValue("Titel", strTitle);
            SQL.AddColumn("ParentID", SQLBuilderTypes.Integer, false, 4, 0);
            SQL.AddValue("ParentID", ParentID);
            SQL.AddColumn("FolderFlag", SQLBuilderTypes.Bool);
            SQL.AddValue("FolderFlag", true);
            Program.fMainForm.ShowStatus(Properties.Resources.UCMS4, true);
            try
            {
                SQL.OLEDBInsertCommandObject(false).ExecuteNonQuery();
                int ID = Program.MailingsDB.LastIdentity("Projekte");

                TreeNode TN2;
                TN2 = new TreeNode();
                TN2.Text = "Neuer Ordner";
                TN2.Tag = new MailingsTVItem( ID, true);
                TN2.ImageIndex = (int)enuImages.folderclosed;
                // The new node has no parent yet, so InsertNodeSorted leaves these two icons as
                // set here.
                TN2.SelectedImageIndex = (int)enuImages.folderopen;

                InsertNodeSorted(TN2, TN);

                TN2.EnsureVisible();
                tvMailings.SelectedNode = TN2;
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            SQL.Dispose();
            Program.fMainForm.ShowStatus();
        }

        /// <summary>
        /// Leaves the root and mailings untouched. A folder gets the same icon in both states, so
        /// selecting it does not change the icon, only expanding or collapsing does.
        /// </summary>
        private void SetFolderImage(TreeNode nodX)
        {
            if (nodX.Parent == null) return;
            if (((MailingsTVItem)nodX.Tag).bFolder)
            {
                int ndx;
                if (nodX.IsExpanded)
                    ndx = (int)enuImages.folderopen; //4;
                else
                    ndx = (int)enuImages.folderclosed; //3;
                nodX.ImageIndex = ndx;
                nodX.SelectedImageIndex = ndx;
            }
        }

        private void InsertNodeSorted(TreeNode nodX, TreeNode nodTarget)
        {
            // This overload also expands the target so the new node is visible.
            InsertNodeSorted(nodX, nodTarget, true);
        }

        /// <summary>
        /// Finds the insert position by walking the children of nodTarget while the current
        /// comparer sorts nodX after the child (a positive value for (nodX, child)). nodX goes in
        /// front of the first child where that stops, or at the end. Example: with three children
        /// and no stop, InsertAtIndex is 3; with no children it is 0. The walk is linear in the
        /// number of children.
        /// </summary>
        private void InsertNodeSorted(TreeNode nodX, TreeNode nodTarget, bool Expand)
        {
            // Relies on TreeViewNodeSorter being set, which SetSorter does during Load.
            bool IsFolder = ((MailingsTVItem)nodX.Tag).bFolder;
            TreeNode nodY;
            int InsertAtIndex = 0;

            if (nodTarget.Nodes.Count > 0)
            {
                nodY = nodTarget.Nodes[0];

                while (nodY != null && tvMailings.TreeViewNodeSorter.Compare(nodX, nodY) > 0)
                {
                    nodY = nodY.NextNode;
                }

                if (nodY == null)
                    InsertAtIndex = nodTarget.Nodes.Count;
                else
                    InsertAtIndex = nodY.Index;
            }

            // nodX is not in the tree yet, so for a folder SetFolderImage returns at its Parent
            // check and the caller's icons stay. Mailings get unread/read here.
            if (IsFolder)
                SetFolderImage(nodX);
            else
            {
                nodX.ImageIndex = (int)enuImages.mailunread;
                nodX.SelectedImageIndex = (int)enuImages.mailread;
            }

            nodTarget.Nodes.Insert(InsertAtIndex, nodX);
            if (Expand)
                nodTarget.Expand();
            // The target's icon is refreshed after it may have been expanded above.
            SetFolderImage(nodTarget);
        }

        private void tvMailings_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // The root keeps its own icon, so only folder nodes below it follow the collapsed
            // state.
            if (e.Node.Parent == null)
                return;
            if (((MailingsTVItem)e.Node.Tag).bFolder)
            {
                e.Node.ImageIndex = (int)enuImages.folderclosed; //3;
                e.Node.SelectedImageIndex = (int)enuImages.folderclosed; //3;
            }
        }

        private void tvMailings_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Same root exclusion as in AfterCollapse, so only folders switch to the open icon.
            if (e.Node.Parent == null)
                return;
            if (((MailingsTVItem)e.Node.Tag).bFolder)
            {
                e.Node.ImageIndex = (int)enuImages.folderopen; //4;
                e.Node.SelectedImageIndex = (int)enuImages.folderopen; //4;
            }
        }

        #region "D & D"

        /// <summary>
        /// Shows the drag image at the pointer position in tree coordinates, starts autoscroll and
        /// marks the drag. This also runs when the pointer re-enters the tree during the same drag.
        /// </summary>
        private void tvMailings_DragEnter(object sender, DragEventArgs e)
        {
            Point ptDrawing;
            ptDrawing = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

            DragHelper.ImageList_DragEnter(tvMailings.Handle, ptDrawing.X, ptDrawing.Y);
            Timer_Autoscroll.Enabled = true;
            IsDragging = true;
        }

        /// <summary>
        /// Starts a drag only with the left button, when CanDragDrop is set, and never for the
        /// root. Selecting the dragged node while IsDragging is set skips the save prompt and any
        /// loading.
        /// </summary>
        private void tvMailings_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (CanDragDrop == false) return;
            tvMailings.Refresh();
            DragNode = (TreeNode)e.Item;
            if (DragNode == tvMailings.Nodes[0]) return;
            IsDragging = true;
            tvMailings.SelectedNode = DragNode;
            // Reset image list used for drag image
            imageListDrag.Images.Clear();
            // Caps the image width at 256 px. A node 300 px wide with a 19 px indent gives 319,
            // which is stored as 256.
            int xx = DragNode.Bounds.Size.Width + tvMailings.Indent;
            if (xx > 256) xx = 256;
            imageListDrag.ImageSize = new Size(xx, DragNode.Bounds.Height);

            // Create new bitmap
            // This bitmap will contain the tree node image to be dragged
            Bitmap bmp = new Bitmap(DragNode.Bounds.Width + tvMailings.Indent, DragNode.Bounds.Height);

            // Get graphics from bitmap
            using (Graphics gfx = Graphics.FromImage(bmp))
            {
                // Draw node icon into the bitmap
                gfx.DrawImage(imlTreeview.Images[DragNode.SelectedImageIndex], 0, 0);

                // Draw node label into bitmap
                using (SolidBrush br = new SolidBrush(tvMailings.ForeColor))
            	{
                    gfx.DrawString(DragNode.Text, tvMailings.Font, br, tvMailings.Indent, 1.0f);
                }
            }

            // Add bitmap to imagelist
            imageListDrag.Images.Add(bmp);

            // Get mouse position in client coordinates
            int dx = m_dragStartPoint.X + tvMailings.Indent - DragNode.Bounds.Left;
            int dy = m_dragStartPoint.Y - DragNode.Bounds.Top;

            // Begin dragging image
            if (DragHelper.ImageList_BeginDrag(imageListDrag.Handle, 0, dx, dy))
            {
                // Begin dragging
                tvMailings.DoDragDrop(bmp, DragDropEffects.Move);

                // End dragging image
                DragHelper.ImageList_EndDrag();
            }
        }

        private void tvMailings_DragLeave(object sender, EventArgs e)
        {
            // Hides the drag image, stops autoscroll and ends the drag state, then restarts the
            // click timer so the node left selected by hovering gets loaded.
            DragHelper.ImageList_DragLeave(tvMailings.Handle);
            Timer_Autoscroll.Enabled = false;
            IsDragging = false;
            StartNodeClickTimer();
        }
        /// <summary>
        /// Decides on every drag move whether the hovered node is a valid target. Refused targets
        /// are the dragged node itself, its current parent, a mailing in the same folder as a
        /// dragged mailing, any mailing when a folder is dragged, and any node inside the dragged
        /// folder. The drag image is hidden while the tree may repaint and shown again afterwards.
        /// </summary>
        private void tvMailings_DragOver(object sender, DragEventArgs e)
        {
            TreeView tv = (TreeView)sender;
            // ImageList_DragMove takes coordinates relative to the tree window, obtained here from
            // this control's client coordinates minus the tree's offset.
            Point formP = PointToClient(new Point(e.X, e.Y));
            DragHelper.ImageList_DragMove(formP.X - tv.Left, formP.Y - tv.Top);
            // Get the client coordinates of the mouse position
            Point pt = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

            // Get the node at drop position
            TreeNode Node1 = tv.GetNodeAt(pt);

            if (Node1 == null || DragNode == Node1)
            {
                e.Effect = DragDropEffects.None;
                DragHelper.ImageList_DragShowNolock(true);
                return;
            }
            DragHelper.ImageList_DragShowNolock(false);
            MailingsTVItem TNI1 = (MailingsTVItem)DragNode.Tag;
            MailingsTVItem TNI2 = (MailingsTVItem)Node1.Tag;
            if (DragNode.Parent == Node1 || ((!TNI1.bFolder && !TNI2.bFolder && DragNode.Parent == Node1.Parent) || (TNI1.bFolder && !TNI2.bFolder)))
            {
                e.Effect = DragDropEffects.None;
                DragHelper.ImageList_DragShowNolock(true);
                return;
            }
            // The timer runs only when the same collapsed folder is hovered on two DragOver events
            // in a row, so the 1500 ms delay starts once the pointer rests on it.
            Timer_Expand.Enabled = TNI2.bFolder && !Node1.IsExpanded && Node1 == LastExpandNode;
            LastExpandNode = Node1;
            // The hovered target is selected as a highlight. IsDragging keeps this from prompting
            // or loading.
            tv.SelectedNode = Node1;
            e.Effect = DragDropEffects.Move;
            DragHelper.ImageList_DragShowNolock(true);

            // The drag data is the drag image, so the dragged node is taken from DragNode.
            TreeNode TN = DragNode;
            // Walks from the hovered node up to the root and refuses the drop if the dragged node
            // is among them. For example, dragging folder A over folder A/B walks B, then A,
            // matches, and gives None.
            while (Node1 != null)
            {
                if (Node1 == TN)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                Node1 = Node1.Parent;
            }
            e.Effect = DragDropEffects.Move;
            return;
        }

        /// <summary>
        /// Moves the dragged node after a confirmation. A drop on a mailing counts as a drop on its
        /// folder. The database row's ParentID is updated first, and the tree is changed only if
        /// that succeeds. On No, or on a database error, the tree stays as it was.
        /// </summary>
        private void tvMailings_DragDrop(object sender, DragEventArgs e)
        {
            Timer_Expand.Enabled = false;
            IsDragging = false;
            DragHelper.ImageList_DragLeave(tvMailings.Handle);
            if (DragNode == null) return;
            TreeView tvSender = (TreeView)sender;
            TreeNode nodTarget = tvSender.GetNodeAt(tvSender.PointToClient(new Point(e.X, e.Y)));
            if (nodTarget != null && !((MailingsTVItem)nodTarget.Tag).bFolder)
                nodTarget = nodTarget.Parent;

            if (nodTarget != null && nodTarget != DragNode)
            {
                string strMsg;
                if (((MailingsTVItem)DragNode.Tag).bFolder)
                    strMsg = Properties.Resources.UCMS11;
                else
                    strMsg = Properties.Resources.UCMS10;
                // The format gets the dragged node's text as {0} and the target folder's text as
                // {1}.
                strMsg = string.Format(strMsg, DragNode.Text, nodTarget.Text);
                if (Program.QuestionMsgBox(strMsg) != DialogResult.Yes)
                {
                    tvMailings.SelectedNode = DragNode;
                    return;
                }

                Program.fMainForm.ShowStatus(Properties.Resources.UCMS12, true);
                int ID = KS.Common.ObjectExtensions.SafeInt(((MailingsTVItem)DragNode.Tag).ID);
                int PID = KS.Common.ObjectExtensions.SafeInt(((MailingsTVItem)nodTarget.Tag).ID);
                SQLBuilder SQL = new SQLBuilder("Projekte", Program.MailingsDB.DBConn);

                SQL.AddColumn("ParentID", SQLBuilderTypes.Integer);
                SQL.AddValue("ParentID", PID);
                try
                {
                    SQL.OLEDBUpdateCommandObject("ID=" + ID.ToString()).ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    Program.ErrMsgBox(ex.Message);
                    Program.fMainForm.ShowStatus();
                    return;
                }
                finally
                {
                    SQL.Dispose();
                }
                TreeNode nodOldParent = DragNode.Parent;

                DragNode.Remove();
                // A folder left without children is collapsed so that its open icon does not
                // remain.
                if (nodOldParent.Nodes.Count == 0)
                    nodOldParent.Collapse();

                if (!((MailingsTVItem)nodTarget.Tag).bFolder)
                    nodTarget = nodTarget.Parent;
                nodTarget.Expand();
                InsertNodeSorted(DragNode, nodTarget);

                Program.fMainForm.ShowStatus();



            }
            // After a drop or a refusal the dragged node is selected again. IsDragging is false by
            // now, so the restarted timer loads it if its ID differs from LastLoadedMailingID.
            tvSender.SelectedNode = DragNode;
            DragNode.EnsureVisible();
            Timer_Autoscroll.Enabled = false;
            IsDragging = false;
            StartNodeClickTimer();
        }

        private void tvMailings_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // For a move, the system cursor is replaced by the plain arrow so that the drag image
            // is the main visual. Other effects use the system drag cursors.
            if (e.Effect == DragDropEffects.Move)
            {
                e.UseDefaultCursors = false;
                tvMailings.Cursor = Cursors.Default;
            }
            else
                e.UseDefaultCursors = true;
        }
        #endregion "D & D"

        /// <summary>
        /// Turning the timer off and on restarts the 250 ms countdown, so several selection changes
        /// within that time lead to one load. Nothing starts while loading or dragging.
        /// </summary>
        private void StartNodeClickTimer()
        {
            if (bLoading) return;
            if (IsDragging) return;
            Timer_NodeClick.Enabled = false;
            Timer_NodeClick.Enabled = true;
        }

        public void Rename()
        {
            // The edit is started from a timer tick, not from inside the menu or key event that
            // called this.
            Timer_LabelEdit.Enabled = true;
        }

        private void Timer_LabelEdit_Tick(object sender, EventArgs e)
        {
            // One-shot. A null selection throws inside the try, and the exception is ignored.
            Timer_LabelEdit.Enabled = false;
            try
            {
                tvMailings.Select(); //control has to be focused
                tvMailings.SelectedNode.BeginEdit();
            }
            catch
            {
            }
        }

        private void Timer_Expand_Tick(object sender, EventArgs e)
        {
            // One-shot. The drag image is hidden while the folder expands and repaints, then shown
            // again.
            Timer_Expand.Enabled = false;
            if (LastExpandNode != null)
            {
                DragHelper.ImageList_DragShowNolock(false);
                LastExpandNode.Expand();
                DragHelper.ImageList_DragShowNolock(true);
            }
        }

        private void tvMailings_MouseMove(object sender, MouseEventArgs e)
        {
            // Any ordinary mouse move cancels a pending drag-hover expansion.
            Timer_Expand.Enabled = false;
        }

        /// <summary>
        /// Scrolls by one visible node per 200 ms tick when the pointer is within 30 px of the top
        /// or bottom edge. With a 400 px tall tree, a pointer at y 380 is past 370 and scrolls
        /// down. Nothing happens when no node is under the pointer.
        /// </summary>
        private void Timer_Autoscroll_Tick(object sender, EventArgs e)
        {
            Point TheMousePosition = tvMailings.PointToClient(Control.MousePosition);
            TreeNode Node = tvMailings.GetNodeAt(TheMousePosition);
            if (Node == null) return;
            if (TheMousePosition.Y < 30)
            {
                // Set a node that is currently above the visible treeview area to be visible.
                if (Node.PrevVisibleNode != null)
                {
                    Node = Node.PrevVisibleNode;
                    DragHelper.ImageList_DragShowNolock(false);
                    Node.EnsureVisible();
                    // Refresh the To TreeView to show changes.
                    tvMailings.Refresh();
                    DragHelper.ImageList_DragShowNolock(true);
                }
            }
            else if (TheMousePosition.Y > tvMailings.Size.Height - 30)
            {
                // Set a node that is currently below the visible treeview area to be visible.
                if (Node.NextVisibleNode != null)
                {
                    Node = Node.NextVisibleNode;
                    DragHelper.ImageList_DragShowNolock(false);
                    Node.EnsureVisible();
                    // Refresh the To TreeView to show changes.
                    tvMailings.Refresh();
                    DragHelper.ImageList_DragShowNolock(true);
                }
            }
        }

        /// <summary>
        /// Runs the central load step. It skips while loading and when the selected ID equals the
        /// last loaded one. It disables selection changes, saves the previous item (LastNode still
        /// points to it), then moves LastNode to the new selection and shows it. Saving before
        /// reassigning LastNode is what keeps the edits written to the right row.
        /// </summary>
        private async void Timer_NodeClick_Tick(object sender, EventArgs e)
        {
            if (bLoading) return;
            Timer_NodeClick.Enabled = false;
            //Prevent always loading the mailing while the treeview is being loaded
            int ID = CurrentTVID();
            // The root's ID 0 equals the reset value of LastLoadedMailingID, so the root right
            // after a reset is not shown again.
            if (ID == LastLoadedMailingID)
                return;

            bool IsFolder;
            // The toolbar's folder buttons work only for a non-root folder.
            IsFolder = CurrentItemIsFolder() && ! CurrentItemIsRoot();
            mnuDeleteFolder1.Enabled = Program.JanusBool(IsFolder);
            mnuRenameFolder1.Enabled = Program.JanusBool(IsFolder);
            EnableMove = false;
            //Save Mailing before changeing it
            if (Program.fMainForm.IsDirty())
            {
                if (! bLoading)
                    await SaveChanges();
                Program.fMainForm.ResetDataChanged();
            }
            LastNode = tvMailings.SelectedNode;
            if (LastNode == null)
            {
                EnableMove = true;
                return;
            }
            await ShowMailing();
            // The send log is refreshed only when the Monitoring tab is active.
            if (Program.fMainForm.TabMain.SelectedIndex == (int)frmMain.enuTabPages.Monitoring)
                ShowSendLog();
            // Set last, after the awaited save and load, so a tick that arrives earlier for the
            // same ID still runs.
            LastLoadedMailingID = ID;
        }

        /// <summary>
        /// Shows the current selection. The ID comes from the selection, and LastNode is used only
        /// for the title. For a folder or the root, the editor, subject, attachments and mailing
        /// menus are cleared and disabled. That work is skipped when the editor is already disabled
        /// with ID 0, so repeated folder clicks cost nothing. For a mailing, the menus are enabled
        /// and the row and its attachments are read into the editor and subject controls.
        /// </summary>
        public async Task ShowMailing()
        {
            Program.fMainForm.ShowStatus(Resources.UCMS7, true);
            LastTitle = LastNode.Text; //Needed for AfterLabelEdit
            bool bRoot = CurrentItemIsRoot();
            bool bFolder = CurrentItemIsFolder();
            int ID = CurrentTVID();
            if (bFolder || bRoot)
            {
                // Folder rename/delete entries are enabled for a non-root folder and disabled for
                // the root.
                if (Program.fMainForm.KshtmlEdit1.Enabled || (Program.fMainForm.KshtmlEdit1.ID != 0))
                {
                    Program.fMainForm.KshtmlEdit1.ID = 0;
                    Program.fMainForm.KshtmlEdit1.Refresh();


                    await Program.fMainForm.KshtmlEdit1.SetDocHTMLAsync("");
                    Program.fMainForm.KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.AutoText;
                    Program.fMainForm.KshtmlEdit1.SetPlainText("");

                    Program.fMainForm.KshtmlEdit1.Enabled = false;

                    Program.fMainForm.ucSubject1.Subject = "";
                    Program.fMainForm.ucSubject1.txtSubject.Enabled = false;

                    Program.fMainForm.ucSubject1.Attachments = "";
                    Program.fMainForm.ucSubject1.txtAttachments.Enabled = false;

                    Program.fMainForm.mnuEMailAttachment.Enabled = Janus.Windows.UI.InheritableBoolean.False;

                    Program.fMainForm.mnuEMailFormatHTML.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    Program.fMainForm.mnuEMailFormatText.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    Program.fMainForm.mnuMailingGenerieren.Enabled = Janus.Windows.UI.InheritableBoolean.False;

                    if (bRoot)
                    {
                        Program.fMainForm.mnuRenameMailing.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        Program.fMainForm.mnuDeleteFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                        Program.fMainForm.mnuRenameFolder.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    }
                    else
                    {
                        Program.fMainForm.mnuRenameMailing.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        Program.fMainForm.mnuDeleteFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                        Program.fMainForm.mnuRenameFolder.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                    }

                    Program.fMainForm.mnuSaveMailing.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    Program.fMainForm.mnuDeleteMailing.Enabled = Janus.Windows.UI.InheritableBoolean.False;

                    Program.fMainForm.mnuLoadHTMLTemplate.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    Program.fMainForm.mnuLoadHTMLTemplateFile.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    Program.fMainForm.mnuSaveTemplate.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                }

                Program.fMainForm.ResetDataChanged();
                EnableMove = true;
                try
                {
                    tvMailings.Focus();
                }
                catch (Exception)
                { }
                Program.fMainForm.ShowStatus();
                return;
            }
            Program.fMainForm.KshtmlEdit1.Enabled = true;
            Program.fMainForm.mnuEMailAttachment.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            Program.fMainForm.mnuEMailFormatHTML.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            Program.fMainForm.mnuEMailFormatText.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            // Generating is enabled only when the address grid has a root table loaded.
            Program.fMainForm.mnuMailingGenerieren.Enabled = Program.JanusBool(Program.fMainForm.ucAdressen1.grdAdressen.GRD.RootTable != null);
            Program.fMainForm.mnuRenameMailing.Enabled = Janus.Windows.UI.InheritableBoolean.True;

            Program.fMainForm.mnuSaveMailing.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            Program.fMainForm.mnuDeleteMailing.Enabled = Janus.Windows.UI.InheritableBoolean.True;

            Program.fMainForm.mnuLoadHTMLTemplate.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            Program.fMainForm.mnuLoadHTMLTemplateFile.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            Program.fMainForm.mnuSaveTemplate.Enabled = Janus.Windows.UI.InheritableBoolean.True;

            OleDbDataReader dr = null;
            int Typ = 0;
            string Message = "";
            string strBemerkungen = "";
            string strBetreff = "";
            try
            {
                dr = Program.MailingsDB.ExecuteSQL("select * from Projekte WHERE ID=" + ID.ToString());
                // A missing row ends the load, with the menus above already enabled.
                if (!dr.Read())
                {
                    EnableMove = true;
                    Program.fMainForm.ShowStatus();
                    return;
                }
                Typ = (int)dr["Type"];
                Message = ObjectExtensions.SafeString(dr["Nachricht"]);
                strBemerkungen = ObjectExtensions.SafeString(dr["Bemerkungen"]);
                strBetreff = ObjectExtensions.SafeString(dr["Betreff"]);

                // Type 0 opens the text-only view and 1 the design view. Any other value stops the
                // load before content is set.
                switch (Typ)
                {
                    case 0:
                        Program.fMainForm.KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.TextOnly);
                        Program.fMainForm.KshtmlEdit1.Refresh();
                        Program.fMainForm.EnableControlsHTML(false);
                        break;
                    case 1:
                        Program.fMainForm.KshtmlEdit1.SetEditView(KSHTMLEdit.HTMLEditViews.Design);
                        Program.fMainForm.KshtmlEdit1.Refresh();
                        Program.fMainForm.EnableControlsHTML(true);
                        break;
                    default:
                        Program.fMainForm.ShowStatus();
                        return;
                }

                await Program.fMainForm.KshtmlEdit1.SetDocHTMLAsync(Message);

                // For HTML mailings, an empty Bemerkungen means the plain text is derived
                // automatically, while a stored value is shown as user text.
                if (Typ == 1)
                {
                    if (strBemerkungen == "")
                    { 
                        Program.fMainForm.KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.AutoText;
                        Program.fMainForm.KshtmlEdit1.SetPlainText("");
                    }
                    else
                    {
                        Program.fMainForm.KshtmlEdit1.PlainTextOption = KSHTMLEdit.PlainTextOptions.UserText;
                        Program.fMainForm.KshtmlEdit1.SetPlainText(strBemerkungen);
                    }
                }
                Program.fMainForm.ucSubject1.txtSubject.Enabled = true;
                Program.fMainForm.ucSubject1.Subject = strBetreff;

                // The editor ID is set only after content has been loaded, so SaveChanges' ID
                // check does not match until the editor holds this mailing.
                Program.fMainForm.KshtmlEdit1.ID = ObjectExtensions.SafeInt(ID);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (dr != null)
                {
                    if (!dr.IsClosed) dr.Close();
                    dr.Dispose();
                    dr = null;
                }
            }

            string sAttachments = "";
            try
            {
                // Attachment file names are joined with ";", so rows "a.pdf" and "b.doc" become
                // "a.pdf;b.doc". This is the same format SaveChanges splits.
                dr = Program.MailingsDB.ExecuteSQL("select * from Attachments WHERE ProjektID=" + ID.ToString());
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        if (sAttachments != "") sAttachments += ";";
                        sAttachments += ObjectExtensions.SafeString(dr["FileName"]);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            finally
            {
                if (dr != null)
                {
                    if (!dr.IsClosed) dr.Close();
                    dr.Dispose();
                    dr = null;
                }
            }

            Program.fMainForm.ucSubject1.txtAttachments.Enabled = true;
            Program.fMainForm.ucSubject1.Attachments = sAttachments;
            // Reset after filling, so the values just loaded do not count as user edits.
            Program.fMainForm.ResetDataChanged();
            EnableMove = true;
            try
            {
                tvMailings.Focus();
            }
            catch (Exception)
            { }
            Program.fMainForm.ShowStatus();
        }

        /// <summary>
        /// Looks up the log by file name in the profile's LogFiles folder and loads it with the
        /// node text as its title. A missing file clears the view. A database error is reported,
        /// and the lookup continues with an empty name.
        /// </summary>
        public void ShowSendLog()
        {
            string sLogFilename = "";
            int ID = 0;

            try
            {
                ID = ((MailingsTVItem)tvMailings.SelectedNode.Tag).ID;
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                sLogFilename = ObjectExtensions.SafeString(Program.MailingsDB.ExecuteScalar("select LogDBPath FROM Projekte WHERE ID=" + ID.ToString()));
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
            sLogFilename = Program.Project.ProfileDir + "LogFiles\\" + Strings.GetFilename(sLogFilename);
            if (! HelperFunctions.FileExists(sLogFilename))
            {
                Program.fMainForm.ucSendLog1.Clear();
                return;
            }
            Program.fMainForm.ShowStatus(Properties.Resources.LoadSendLog, true);
            Program.fMainForm.ucSendLog1.LoadData(sLogFilename, tvMailings.SelectedNode.Text);
            Program.fMainForm.ShowStatus();
        }

        /// <summary>
        /// Empties the tree and resets all load state. bLoading and EnableMove guard the clearing
        /// itself so that no selection event starts a load or prompt.
        /// </summary>
        public void Clear()
        {
            bLoading = true;
            EnableMove = false;
            Timer_NodeClick.Enabled = false;
            tvMailings.Nodes.Clear();
            tvMailings.Update();
            LastNode = null;
            LastExpandNode = null;
            LastLoadedMailingID = 0;
            LastTitle = "";
            bLoading = false;
            EnableMove = true;
        }

        /// <summary>
        /// Clears the tree, connects to the given file, runs clsUpdateDB.UpdateMailingsDB on the
        /// connection, and rebuilds the tree with the project's last mailing selected. A connect
        /// failure is reported and returns false, leaving the tree empty.
        /// </summary>
        public bool OpenMailingsDB(string Filename)
        {
            Program.fMainForm.ShowStatus(Properties.Resources.Load_Emails, true);
            Clear();
            Program.MailingsDB.Filename = Filename;
            try
            {
                Program.MailingsDB.Connect();
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
                Program.fMainForm.ShowStatus();
                return false;
            }

            clsUpdateDB UpdateDB = new BulkMailer.clsUpdateDB();
            UpdateDB.UpdateMailingsDB(Program.MailingsDB.DBConn);

            FillTreeview(Program.Project.LastMailingID);
            // A node count of 1, including the root, means the database has no items, so a first
            // HTML mailing is created and the tree is rebuilt.
            if (tvMailings.GetNodeCount(true) == 1)
            {
                NewMailing(true, "", true);
                FillTreeview();
            }
            Program.fMainForm.ShowStatus();
            return true;
        }

        /// <summary>
        /// Saves pending edits, remembers the selected ID, disconnects, runs
        /// clsCompactDB.MaintainDB on the mailings file, then reconnects and rebuilds the tree on
        /// the same item. The disconnect comes before maintenance and the reconnect after it.
        /// </summary>
        public async Task MaintainDB()
        {
            try
            {
                if (Program.fMainForm.IsDirty())
                {
                    await SaveChanges();
                }

                Program.Project.LastMailingID = CurrentTVID();
                Program.MailingsDB.Disconnect();

                clsCompactDB Compact = new clsCompactDB();
                Compact.MaintainDB(Program.Project.dbMailingsPath);
                Program.MailingsDB.Connect();
                FillTreeview(Program.Project.LastMailingID);
            }
            catch (Exception ex)
            {
                Program.ErrMsgBox(ex.Message);
            }
        }

        /// <summary>
        /// Checked selects a text comparer using the current UI culture's CompareInfo. Unchecked
        /// selects MailingTreeNodeComparerIndex. InsertNodeSorted and Sort both use whichever
        /// comparer is set here.
        /// </summary>
        public void SetSorter()
        {
            if (chkSorted.Checked)
            {
                tvMailings.TreeViewNodeSorter = new MailingTreeNodeComparerText(System.Threading.Thread.CurrentThread.CurrentUICulture.CompareInfo);
            }
            else
                tvMailings.TreeViewNodeSorter = new MailingTreeNodeComparerIndex();
            
        }

        /// <summary>
        /// Re-sorts the whole tree with the current comparer and selects the previous node again,
        /// since Sort can leave it out of view.
        /// </summary>
        public void SortMailings()
        {
            TreeNode TN = tvMailings.SelectedNode;
            SetSorter();

            tvMailings.Sort();
            if (TN != null)
            {
                tvMailings.SelectedNode = TN;
                TN.EnsureVisible();
            }
            tvMailings.Focus();
        }

        private void chkSorted_CheckedChanged(object sender, EventArgs e)
        {
            // The setting is stored as an int, matching the SafeBool read in Load, and then the
            // tree is re-sorted.
            Program.SaveMySetting("MailingsSorted", KS.Common.Strings.Bool2Int(chkSorted.Checked));
            SortMailings();
        }

        private void mnuAddFolder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Passes true so that unsaved edits are offered for saving before the folder is
            // created.
            NewFolder(true);
        }

        private void mnuDeleteFolder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // DeleteFolder itself refuses the root, mailings and folders that still have children.
            DeleteFolder();
        }

        private void mnuRenameFolder_Click(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            // Starts the same deferred label edit as RenameMailing.
            RenameFolder();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the timers, image lists and command manager.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the tree, image lists, timers and the bottom toolbar with the folder commands
        /// and the sort checkbox, and wires the tree's events. Timer intervals are 250 ms for node
        /// clicks, 1500 ms for drag expansion and 200 ms for autoscroll, and the two label-edit
        /// timers keep their default.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucMailings));
            this.tvMailings = new TreeViewEx();
            this.imlTreeview = new System.Windows.Forms.ImageList(this.components);
            this.Timer_NodeClick = new System.Windows.Forms.Timer(this.components);
            this.Timer_LabelEdit = new System.Windows.Forms.Timer(this.components);
            this.Timer_Expand = new System.Windows.Forms.Timer(this.components);
            this.Timer_Autoscroll = new System.Windows.Forms.Timer(this.components);
            this.imageListDrag = new System.Windows.Forms.ImageList(this.components);
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.Toolbar1 = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.mnuAddFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuAddFolder");
            this.mnuRenameFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameFolder");
            this.mnuDeleteFolder1 = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteFolder");
            this.cmdSorted1 = new Janus.Windows.UI.CommandBars.UICommand("cmdSorted");
            this.chkSorted = new Janus.Windows.EditControls.UICheckBox();
            this.mnuAddFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuAddFolder");
            this.mnuRenameFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuRenameFolder");
            this.mnuDeleteFolder = new Janus.Windows.UI.CommandBars.UICommand("mnuDeleteFolder");
            this.cmdSorted = new Janus.Windows.UI.CommandBars.UICommand("cmdSorted");
            this.imlMenu = new System.Windows.Forms.ImageList(this.components);
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.Timer_AfterLabelEdit = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            this.BottomRebar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).BeginInit();
            this.Toolbar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.SuspendLayout();
            // 
            // tvMailings
            // 
            this.tvMailings.AllowDrop = true;
            this.tvMailings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvMailings.HideSelection = false;
            resources.ApplyResources(this.tvMailings, "tvMailings");
            this.tvMailings.ImageList = this.imlTreeview;
            this.tvMailings.ItemHeight = 16;
            this.tvMailings.LabelEdit = true;
            this.tvMailings.Name = "tvMailings";
            this.tvMailings.ShowNodeToolTips = true;
            this.tvMailings.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMailings_BeforeLabelEdit);
            this.tvMailings.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvMailings_AfterLabelEdit);
            this.tvMailings.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvMailings_BeforeCollapse);
            this.tvMailings.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvMailings_AfterCollapse);
            this.tvMailings.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvMailings_AfterExpand);
            this.tvMailings.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvMailings_ItemDrag);
            this.tvMailings.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvMailings_BeforeSelect);
            this.tvMailings.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvMailings_AfterSelect);
            this.tvMailings.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvMailings_DragDrop);
            this.tvMailings.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvMailings_DragEnter);
            this.tvMailings.DragOver += new System.Windows.Forms.DragEventHandler(this.tvMailings_DragOver);
            this.tvMailings.DragLeave += new System.EventHandler(this.tvMailings_DragLeave);
            this.tvMailings.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.tvMailings_GiveFeedback);
            this.tvMailings.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvMailings_KeyDown);
            this.tvMailings.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvMailings_MouseDown);
            this.tvMailings.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvMailings_MouseMove);
            // 
            // imlTreeview
            // 
            this.imlTreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeview.ImageStream")));
            this.imlTreeview.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTreeview.Images.SetKeyName(0, "AllMailings16.ico");
            this.imlTreeview.Images.SetKeyName(1, "email_unread16.ico");
            this.imlTreeview.Images.SetKeyName(2, "email_open16.ico");
            this.imlTreeview.Images.SetKeyName(3, "folder_1_16_256.ico");
            this.imlTreeview.Images.SetKeyName(4, "folder_16_256.ico");
            // 
            // Timer_NodeClick
            // 
            this.Timer_NodeClick.Interval = 250;
            this.Timer_NodeClick.Tick += new System.EventHandler(this.Timer_NodeClick_Tick);
            // 
            // Timer_LabelEdit
            // 
            this.Timer_LabelEdit.Tick += new System.EventHandler(this.Timer_LabelEdit_Tick);
            // 
            // Timer_Expand
            // 
            this.Timer_Expand.Interval = 1500;
            this.Timer_Expand.Tick += new System.EventHandler(this.Timer_Expand_Tick);
            // 
            // Timer_Autoscroll
            // 
            this.Timer_Autoscroll.Interval = 200;
            this.Timer_Autoscroll.Tick += new System.EventHandler(this.Timer_Autoscroll_Tick);
            // 
            // imageListDrag
            // 
            this.imageListDrag.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageListDrag, "imageListDrag");
            this.imageListDrag.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.Toolbar1});
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddFolder,
            this.mnuRenameFolder,
            this.mnuDeleteFolder,
            this.cmdSorted});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.EditContextMenu.Key = resources.GetString("uiCommandManager1.EditContextMenu.Key");
            this.uiCommandManager1.Id = new System.Guid("c7b9f6ed-043b-4d60-b318-189d82c138fd");
            this.uiCommandManager1.ImageList = this.imlMenu;
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.Toolbar1});
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Controls.Add(this.Toolbar1);
            resources.ApplyResources(this.BottomRebar1, "BottomRebar1");
            this.BottomRebar1.Name = "BottomRebar1";
            // 
            // Toolbar1
            // 
            this.Toolbar1.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            this.Toolbar1.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this.Toolbar1.CommandManager = this.uiCommandManager1;
            this.Toolbar1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.mnuAddFolder1,
            this.mnuRenameFolder1,
            this.mnuDeleteFolder1,
            this.cmdSorted1});
            this.Toolbar1.DockStyle = Janus.Windows.UI.CommandBars.BarsDockStyle.Bottom;
            resources.ApplyResources(this.Toolbar1, "Toolbar1");
            this.Toolbar1.FullRow = true;
            this.Toolbar1.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
            this.Toolbar1.Name = "Toolbar1";
            this.Toolbar1.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.Toolbar1.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // mnuAddFolder1
            // 
            resources.ApplyResources(this.mnuAddFolder1, "mnuAddFolder1");
            this.mnuAddFolder1.Name = "mnuAddFolder1";
            // 
            // mnuRenameFolder1
            // 
            resources.ApplyResources(this.mnuRenameFolder1, "mnuRenameFolder1");
            this.mnuRenameFolder1.Name = "mnuRenameFolder1";
            // 
            // mnuDeleteFolder1
            // 
            resources.ApplyResources(this.mnuDeleteFolder1, "mnuDeleteFolder1");
            this.mnuDeleteFolder1.Name = "mnuDeleteFolder1";
            // 
            // cmdSorted1
            // 
            this.cmdSorted1.Control = this.chkSorted;
            resources.ApplyResources(this.cmdSorted1, "cmdSorted1");
            this.cmdSorted1.Name = "cmdSorted1";
            // 
            // chkSorted
            // 
            resources.ApplyResources(this.chkSorted, "chkSorted");
            this.chkSorted.Name = "chkSorted";
            this.chkSorted.CheckedChanged += new System.EventHandler(this.chkSorted_CheckedChanged);
            // 
            // mnuAddFolder
            // 
            resources.ApplyResources(this.mnuAddFolder, "mnuAddFolder");
            this.mnuAddFolder.Name = "mnuAddFolder";
            this.mnuAddFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuAddFolder_Click);
            // 
            // mnuRenameFolder
            // 
            resources.ApplyResources(this.mnuRenameFolder, "mnuRenameFolder");
            this.mnuRenameFolder.Name = "mnuRenameFolder";
            this.mnuRenameFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuRenameFolder_Click);
            // 
            // mnuDeleteFolder
            // 
            resources.ApplyResources(this.mnuDeleteFolder, "mnuDeleteFolder");
            this.mnuDeleteFolder.Name = "mnuDeleteFolder";
            this.mnuDeleteFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.mnuDeleteFolder_Click);
            // 
            // cmdSorted
            // 
            this.cmdSorted.CommandType = Janus.Windows.UI.CommandBars.CommandType.ControlContainer;
            this.cmdSorted.Control = this.chkSorted;
            this.cmdSorted.ControlWidth = 70;
            resources.ApplyResources(this.cmdSorted, "cmdSorted");
            this.cmdSorted.Name = "cmdSorted";
            // 
            // imlMenu
            // 
            this.imlMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMenu.ImageStream")));
            this.imlMenu.TransparentColor = System.Drawing.Color.Transparent;
            this.imlMenu.Images.SetKeyName(0, "folder_add_16xp.ico");
            this.imlMenu.Images.SetKeyName(1, "folder_edit_16xp.ico");
            this.imlMenu.Images.SetKeyName(2, "folder_delete_16xp.ico");
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            resources.ApplyResources(this.LeftRebar1, "LeftRebar1");
            this.LeftRebar1.Name = "LeftRebar1";
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            resources.ApplyResources(this.RightRebar1, "RightRebar1");
            this.RightRebar1.Name = "RightRebar1";
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            resources.ApplyResources(this.TopRebar1, "TopRebar1");
            this.TopRebar1.Name = "TopRebar1";
            // 
            // Timer_AfterLabelEdit
            // 
            this.Timer_AfterLabelEdit.Tick += new System.EventHandler(this.Timer_AfterLabelEdit_Tick);
            // 
            // ucMailings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TopRebar1);
            this.Controls.Add(this.tvMailings);
            this.Controls.Add(this.BottomRebar1);
            this.Name = "ucMailings";
            this.Load += new System.EventHandler(this.ucMailings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            this.BottomRebar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Toolbar1)).EndInit();
            this.Toolbar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
