/*
 * A user control for editing a message subject and a semicolon-separated attachment list in two
 * drag-and-drop text boxes. It records which of the two has changed and offers undo, cut, copy,
 * paste and select all through ISupportsEdit. Those edit commands act on whichever box has focus.
 * The Enter and Leave handlers set CurrentTextBox and ControlEnterFlag, and both of these gate the
 * Can* queries and the UpdateEditMenu notifications. Keystrokes, mouse clicks, drops and text
 * changes restart a timer whose tick raises UpdateEditMenu once, so a burst of input produces a
 * single menu refresh.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using KS.Common;


namespace BulkMailer{
	[System.ComponentModel.Designer("System.Windows.Forms.Design.ControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner)), System.ComponentModel.ToolboxItem(true), System.ComponentModel.DesignTimeVisible(true)]
	public class ucSubject : KS.VisualStyles.VistaControl, KS.VisualStyles.ISupportsEdit{
		/// <summary>
		/// Set true when the control or either box gets focus, and set false only when the whole
		/// control loses focus; while it is false, FireUpdateEditMenu raises nothing.
		/// </summary>
		private bool ControlEnterFlag = false;
		/// <summary>
		/// Raised by AttachFile after the chosen files are appended, and never raised when the
		/// dialog is cancelled.
		/// </summary>
		public event System.EventHandler FileAttached;

		private System.ComponentModel.IContainer components;
		public Controls.TextBox.DragDropTextBox txtAttachments;
		public Controls.TextBox.DragDropTextBox txtSubject;
		private System.Windows.Forms.Timer timer1;
		public System.Windows.Forms.Label lblAttachments;
		public System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		#region Windows Form Designer generated code
		public ucSubject(){
			InitializeComponent();
		}

		protected override void Dispose(bool disposing){
			if(disposing && components != null){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent(){
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSubject));
			this.txtAttachments = new BulkMailer.Controls.TextBox.DragDropTextBox();
			this.txtSubject = new BulkMailer.Controls.TextBox.DragDropTextBox();
			this.lblAttachments = new System.Windows.Forms.Label();
			this.lblSubject = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtAttachments
			// 
			this.txtAttachments.AllowDrop = true;
			resources.ApplyResources(this.txtAttachments, "txtAttachments");
			this.txtAttachments.ButtonStyle = Janus.Windows.GridEX.EditControls.EditButtonStyle.Ellipsis;
			this.txtAttachments.Name = "txtAttachments";
			this.txtAttachments.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.txtAttachments.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
			this.txtAttachments.ButtonClick += new System.EventHandler(this.txtAttachments_ButtonClick);
			this.txtAttachments.TextChanged += new System.EventHandler(this.txtAttachments_TextChanged);
			this.txtAttachments.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtAttachments_DragDrop);
			this.txtAttachments.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtAttachments_DragEnter);
			this.txtAttachments.Enter += new System.EventHandler(this.txtAttachments_Enter);
			this.txtAttachments.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAttachments_KeyUp);
			this.txtAttachments.Leave += new System.EventHandler(this.txtAttachments_Leave);
			this.txtAttachments.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtAttachments_MouseUp);
			// 
			// txtSubject
			// 
			this.txtSubject.AllowDrop = true;
			resources.ApplyResources(this.txtSubject, "txtSubject");
			this.txtSubject.MaxLength = 255;
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.txtSubject.VisualStyle = Janus.Windows.GridEX.VisualStyle.VS2005;
			this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
			this.txtSubject.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSubject_DragDrop);
			this.txtSubject.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSubject_DragEnter);
			this.txtSubject.Enter += new System.EventHandler(this.txtSubject_Enter);
			this.txtSubject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSubject_KeyUp);
			this.txtSubject.Leave += new System.EventHandler(this.txtSubject_Leave);
			this.txtSubject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtSubject_MouseUp);
			// 
			// lblAttachments
			// 
			resources.ApplyResources(this.lblAttachments, "lblAttachments");
			this.lblAttachments.BackColor = System.Drawing.Color.Transparent;
			this.lblAttachments.Name = "lblAttachments";
			// 
			// lblSubject
			// 
			resources.ApplyResources(this.lblSubject, "lblSubject");
			this.lblSubject.BackColor = System.Drawing.Color.Transparent;
			this.lblSubject.Name = "lblSubject";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblSubject, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.txtAttachments, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblAttachments, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtSubject, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ucSubject
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ucSubject";
			this.Load += new System.EventHandler(this.ucSubject_Load);
			this.Enter += new System.EventHandler(this.ucSubject_Enter);
			this.Leave += new System.EventHandler(this.ucSubject_Leave);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void ucSubject_Load(object sender, System.EventArgs e){
			
		}
		/// <summary>
		/// Set by either box's TextChanged and cleared only by ResetDataChanged; if the box raises
		/// TextChanged for assignments to Subject or Attachments, loading values sets it too, so
		/// call ResetDataChanged afterwards.
		/// </summary>
		private bool bDirty;
		public bool Dirty{
			get{
				return bDirty;
			}
		}
		private bool bDirtyAttachment;
		public bool DirtyAttachment{
			get{
				return bDirtyAttachment;
			}
		}
		private bool bDirtySubject;
		public bool DirtySubject{
			get{
				return bDirtySubject;
			}
		}
		/// <summary>
		/// Also clears both undo histories, so Undo cannot bring back text from before the reset.
		/// </summary>
		public void ResetDataChanged(){
			bDirty=false;
			bDirtyAttachment=false;
			bDirtySubject=false;
			
			txtSubject.ClearUndo();
			txtAttachments.ClearUndo();
		}

		#region Properties

		public string Subject{
			get{
				return txtSubject.Text;
			}
			set{
				txtSubject.Text = value;
			}
		}

		public string Attachments{
			get{
				return txtAttachments.Text;
			}
			set{
				txtAttachments.Text = value;
			}
		}
		#endregion
		#region ISupportsEdit Members

		public event	KS.VisualStyles.UpdateEditMenuEventHandler UpdateEditMenu;

		/// <summary>
		/// Passes this control so the host can query the Can* properties; nothing is sent without
		/// subscribers or while focus is outside the control.
		/// </summary>
		public void FireUpdateEditMenu(){
			if(UpdateEditMenu!=null && ControlEnterFlag){
				UpdateEditMenu((KS.VisualStyles.ISupportsEdit)this);
			}
		}

		/// <summary>
		/// CurrentTextBox is null unless one of the boxes has focus, so every Can* query returns
		/// false and every command does nothing in that state.
		/// </summary>
		public bool CanUndo{
			get {
				if(CurrentTextBox==null){return false;}
				return CurrentTextBox.CanUndo;
			}
		}
		public void Undo() {
			if(CurrentTextBox==null){return;}
			CurrentTextBox.Undo();
		}

		/// <summary>
		/// Redo, InvertSelection and Delete are unsupported: their Can* properties return false and
		/// their methods do nothing.
		/// </summary>
		public bool CanRedo {
			get {
				return false;
			}
		}
		public void Redo() {
		}

		public bool CanCut {
			get {
				if(CurrentTextBox==null){return false;}
				return CurrentTextBox.SelectionLength>0;
			}
		}
		public void Cut() {
			if(CurrentTextBox==null){return;}
			CurrentTextBox.Cut();
		}

		public bool CanCopy {
			get {
				if(CurrentTextBox==null){return false;}
				return CurrentTextBox.SelectionLength>0;
			}
		}
		public void Copy() {
			if(CurrentTextBox==null){return;}
			CurrentTextBox.Copy();
		}

		/// <summary>
		/// Depends only on whether the clipboard holds text, not on the current selection.
		/// </summary>
		public bool CanPaste {
			get {
				if(CurrentTextBox==null){return false;}
				return (Clipboard.ContainsText());
			}
		}
		public void Paste() {
			if(CurrentTextBox==null){return;}
			CurrentTextBox.Paste();
		}

		public bool CanSelectAll {
			get {
				if(CurrentTextBox==null){return false;}
				return (CurrentTextBox.Text.Length>0);
			}
		}
		public void SelectAll() {
			if(CurrentTextBox==null){return;}
			CurrentTextBox.SelectAll();
		}

		public bool CanInvertSelection{
			get{
				return false;
			}
		}
		public void InvertSelection() {
		}

		public bool CanDelete {
			get {
				return false;
			}
		}
		public void Delete() {
		}
		#endregion

		#region TextBox Drag and Drop
		/// <summary>
		/// Accepts only text whose first character is "[" and last is "]"; for example "[Name]" is
		/// copied in, while "Name" or a dragged file is refused.
		/// </summary>
		private void txtSubject_DragEnter(object sender, System.Windows.Forms.DragEventArgs e) {
			if(e.Data.GetDataPresent(DataFormats.Text)) {
				string Data = KS.Common.ObjectExtensions.SafeString(e.Data.GetData(DataFormats.Text));
				if (KS.Common.Strings.StrLeft(Data,1) == "[" && KS.Common.Strings.StrRight(Data,1) == "]"){
					e.Effect = DragDropEffects.Copy;
				}else 
					e.Effect=DragDropEffects.None;
			}else
				e.Effect=DragDropEffects.None;
		}
		/// <summary>
		/// Inserts at the caret through the inner TextBox, replacing any selection, then focuses
		/// the box and restarts the timer so the menu reflects the new text.
		/// </summary>
		private void txtSubject_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			if(txtSubject.TextBox!= null)
				txtSubject.TextBox.Paste(KS.Common.ObjectExtensions.SafeString(e.Data.GetData(DataFormats.Text)));
			else
				txtSubject.SelectedText = KS.Common.ObjectExtensions.SafeString(e.Data.GetData(DataFormats.Text));
			txtSubject.Focus();
			StartEditMenuTimer();
		}

		/// <summary>
		/// Uses the same bracket rule as the subject box.
		/// </summary>
		private void txtAttachments_DragEnter(object sender, System.Windows.Forms.DragEventArgs e){
			if(e.Data.GetDataPresent(DataFormats.Text)){
				string Data = KS.Common.ObjectExtensions.SafeString(e.Data.GetData(DataFormats.Text));
				if (KS.Common.Strings.StrLeft(Data,1) == "[" && KS.Common.Strings.StrRight(Data,1) == "]"){
					e.Effect = DragDropEffects.Copy;
				}else 
					e.Effect=DragDropEffects.None;
			}else
				e.Effect=DragDropEffects.None;
		}

		private void txtAttachments_DragDrop(object sender, System.Windows.Forms.DragEventArgs e){
			if(txtAttachments.TextBox!= null)
				txtAttachments.TextBox.Paste(KS.Common.ObjectExtensions.SafeString(e.Data.GetData(DataFormats.Text)));
			else
				txtAttachments.SelectedText = KS.Common.ObjectExtensions.SafeString(e.Data.GetData(DataFormats.Text));
			txtAttachments.Focus();
			StartEditMenuTimer();
		}
		#endregion

		private void txtSubject_TextChanged(object sender, System.EventArgs e){
			bDirty=true;
			bDirtySubject=true;
			StartEditMenuTimer();
		}
		private void txtAttachments_TextChanged(object sender, System.EventArgs e){
			bDirty=true;
			bDirtyAttachment=true;
			StartEditMenuTimer();			
		}

		private void txtAttachments_ButtonClick(object sender, System.EventArgs e){
			AttachFile();
		}
		/// <summary>
		/// Lets the user pick several existing files and appends each one, adding ";" only when the
		/// text is non-empty and does not already end in one. Example: "a.txt" plus b and c gives
		/// "a.txt;b;c", and "a.txt;" gives the same. Each append sets the dirty flags through
		/// TextChanged.
		/// </summary>
		public void AttachFile(){
			string [] strArr; 
			System.Windows.Forms.OpenFileDialog jdlg = new OpenFileDialog();
			jdlg.Title = BulkMailer.Properties.Resources.S4;
			jdlg.Filter =BulkMailer.Properties.Resources.S5;
			jdlg.CheckFileExists = true;
			jdlg.Multiselect = true;
			jdlg.DereferenceLinks = true;
			jdlg.FilterIndex = 1;
			jdlg.FileName = "";
			if (jdlg.ShowDialog(this) != DialogResult.OK) {
				jdlg.Dispose();
				return;
			}
			// The names are copied out before the dialog is disposed.
			strArr = jdlg.FileNames;
			jdlg.Dispose();

			for(int c=0;c<strArr.Length; c++){
				if(txtAttachments.Text != "" && KS.Common.Strings.StrRight(txtAttachments.Text,1) != ";"){
					txtAttachments.Text += ";";
				}
                txtAttachments.Text +=  strArr[c];
			}

			if(FileAttached != null)
				FileAttached(this, new EventArgs());
		}

		private void ucSubject_Enter(object sender, System.EventArgs e){
			ControlEnterFlag=true;
		}
		/// <summary>
		/// Sending null tells the host that no edit target is active, so it can disable its edit
		/// menu.
		/// </summary>
		private void ucSubject_Leave(object sender, System.EventArgs e){
			ControlEnterFlag=false;
			if(UpdateEditMenu!=null){UpdateEditMenu((KS.VisualStyles.ISupportsEdit )null);}
		}

		/// <summary>
		/// The flag is set here as well so this notification is not suppressed, whichever Enter
		/// handler runs first.
		/// </summary>
		private void txtSubject_Enter(object sender, System.EventArgs e){
			ControlEnterFlag=true;
			CurrentTextBox = txtSubject;
			FireUpdateEditMenu();
		}
		/// <summary>
		/// Clearing CurrentTextBox makes every Can* query return false until a box is entered
		/// again.
		/// </summary>
		private void txtSubject_Leave(object sender, System.EventArgs e){
			CurrentTextBox=null;
			if(UpdateEditMenu!=null){UpdateEditMenu((KS.VisualStyles.ISupportsEdit)null);}
		}

		private void txtAttachments_Enter(object sender, System.EventArgs e){
			ControlEnterFlag=true;
			CurrentTextBox = txtAttachments;
			FireUpdateEditMenu();
		}
		private void txtAttachments_Leave(object sender, System.EventArgs e){
			CurrentTextBox=null;
			if(UpdateEditMenu!=null){UpdateEditMenu((KS.VisualStyles.ISupportsEdit)null);}
		}
		/// <summary>
		/// Turning the timer off and then on restarts its interval, so repeated calls keep pushing
		/// the tick back and only the last one leads to a menu update.
		/// </summary>
		private void StartEditMenuTimer(){
			timer1.Enabled = false;
			timer1.Enabled=true;
		}

		/// <summary>
		/// The timer is stopped on its first tick so it fires once per burst.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e){
			timer1.Enabled=false;			
			FireUpdateEditMenu();
		}

		/// <summary>
		/// Holds the focused box, or null when neither box has focus.
		/// </summary>
		private Controls.TextBox.DragDropTextBox CurrentTextBox;
		
		/// <summary>
		/// Mouse and key releases can change the selection, which CanCut and CanCopy depend on, so
		/// the menu refresh is rescheduled.
		/// </summary>
		private void txtAttachments_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){			
			StartEditMenuTimer();
		}

		private void txtSubject_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e){
			StartEditMenuTimer();
		}

		private void txtSubject_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e){
			StartEditMenuTimer();
		}

		private void txtAttachments_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e){
			StartEditMenuTimer();
		}

	}
}
