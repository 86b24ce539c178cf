using System;
using System.Windows.Forms;

namespace BMFeedback
{
    /// <summary>
    /// Legende der Platzhalter, die in den Parametern eines auszuführenden Programms stehen
    /// können (nicht modal, neben der Regel geöffnet).
    /// </summary>
    public class frmLegende : KS.VisualStyles.VistaWindow
    {
        private System.ComponentModel.IContainer components = null;
        internal ListView lvLegende;

        public frmLegende()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Styles are removed only on an explicit Dispose, and before the components and the base
        /// window are disposed.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.lvLegende = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvLegende: Platzhalter und Bedeutung
            // 
            this.lvLegende.Columns.Add("Placeholder", 100);
            this.lvLegende.Columns.Add("Replaced by", 220);
            this.lvLegende.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvLegende.FullRowSelect = true;
            this.lvLegende.Name = "lvLegende";
            this.lvLegende.View = System.Windows.Forms.View.Details;
            this.lvLegende.Items.Add(new ListViewItem(new string[] { "[Sender]", "sender address of the message" }));
            this.lvLegende.Items.Add(new ListViewItem(new string[] { "[Subject]", "subject of the message" }));
            this.lvLegende.Items.Add(new ListViewItem(new string[] { "[Body]", "text of the message" }));
            // 
            // frmLegende
            // 
            this.ClientSize = new System.Drawing.Size(340, 140);
            this.Controls.Add(this.lvLegende);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmLegende";
            this.ShowInTaskbar = false;
            this.Text = "Legend";
            this.ResumeLayout(false);
        }
    }
}
