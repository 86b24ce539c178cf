using System.Windows.Forms;

namespace KS.VisualStyles
{
    /// <summary>Basis der Fenster: meldet sich beim Oberflächenstil an.</summary>
    public class VistaWindow : Form
    {
        public VisualStyleManager VisualStyleManager1 { get; } = new VisualStyleManager();

        public VistaWindow()
        {
            VisualStyleManager1.AddControl(this, true);
        }

        /// <summary>Meldet das Fenster und die angemeldeten Dialoge vom Oberflächenstil ab (vor dem Schließen).</summary>
        public void RemoveStyles() => VisualStyleManager1.RemoveControls();

        protected override void Dispose(bool disposing)
        {
            if (disposing) VisualStyleManager1.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Basis der Benutzersteuerelemente: meldet sich beim Oberflächenstil an.</summary>
    public class VistaControl : UserControl
    {
        public VisualStyleManager VisualStyleManager1 { get; } = new VisualStyleManager();

        public VistaControl()
        {
            VisualStyleManager1.AddControl(this, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) VisualStyleManager1.Dispose();
            base.Dispose(disposing);
        }
    }
}
