namespace BulkMailer
{
    partial class ucFields
    {
        private System.ComponentModel.Container components = null;
        internal System.Windows.Forms.ListBox lvFields;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucFields));
            this.lvFields = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // lvFields
            // 
            this.lvFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.lvFields, "lvFields");
            this.lvFields.Name = "lvFields";
            this.lvFields.DoubleClick += new System.EventHandler(this.lvFields_DoubleClick);
            this.lvFields.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvFields_MouseDown);
            this.lvFields.MouseLeave += new System.EventHandler(this.lvFields_MouseLeave);
            this.lvFields.MouseHover += new System.EventHandler(this.lvFields_MouseHover);
            // 
            // ucFields
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvFields);
            this.Name = "ucFields";
            this.Load += new System.EventHandler(this.ucFields_Load);
            this.ResumeLayout(false);
        }
    }
}
