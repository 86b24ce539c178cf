namespace BulkMailer
{
    partial class ucOutbox
    {
        private System.ComponentModel.IContainer components = null;
        public KSGridMain grdOutbox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.grdOutbox = new KSGridMain();
            this.SuspendLayout();
            // 
            // grdOutbox
            // 
            this.grdOutbox.AllowAddNew = false;
            this.grdOutbox.AllowCopy = true;
            this.grdOutbox.AllowDelete = true;
            this.grdOutbox.AllowEdit = false;
            this.grdOutbox.BackColor = System.Drawing.SystemColors.Control;
            this.grdOutbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdOutbox.IniFilename = null;
            this.grdOutbox.Location = new System.Drawing.Point(0, 0);
            this.grdOutbox.MaxRecords = 0;
            this.grdOutbox.MaxRecordsVisible = false;
            this.grdOutbox.Name = "grdOutbox";
            this.grdOutbox.ODBCConn = null;
            this.grdOutbox.OLEDBConn = null;
            this.grdOutbox.SelectionToolbarVisible = false;
            this.grdOutbox.Size = new System.Drawing.Size(581, 404);
            this.grdOutbox.SQLConn = null;
            this.grdOutbox.TabIndex = 1;
            this.grdOutbox.Title = "";
            this.grdOutbox.Title2 = "";
            this.grdOutbox.Title3 = "";
            this.grdOutbox.TitleVisible = false;
            // 
            // ucOutbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdOutbox);
            this.Name = "ucOutbox";
            this.Size = new System.Drawing.Size(581, 404);
            this.Load += new System.EventHandler(this.ucOutbox_Load);
            this.ResumeLayout(false);
        }
    }
}
