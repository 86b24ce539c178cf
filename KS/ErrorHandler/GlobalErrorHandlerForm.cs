using System.Drawing;
using System.Windows.Forms;

namespace KS.ErrorHandler
{
    /// <summary>Zeigt einen nicht behandelten Fehler mit allen Einzelheiten; der Text lässt sich kopieren.</summary>
    public class GlobalErrorHandlerForm : Form
    {
        private readonly TextBox txtError = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };

        public GlobalErrorHandlerForm()
        {
            Text = "Error";
            Size = new Size(640, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var copy = new Button { Text = "Copy", Dock = DockStyle.Left };
            copy.Click += (s, e) => Clipboard.SetText(txtError.Text);
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 32, Padding = new Padding(4) };
            buttons.Controls.AddRange(new Control[] { ok, copy });
            // txtError must stay first in Controls. Docking runs from the last control backwards,
            // so the Fill box only takes the space left above the button panel.
            Controls.Add(txtError);
            Controls.Add(buttons);
            AcceptButton = ok;
            // Esc also closes with OK, because the dialog offers no other choice.
            CancelButton = ok;
        }

        public string ErrorMessage
        {
            get => txtError.Text;
            set => txtError.Text = value;
        }
    }
}
