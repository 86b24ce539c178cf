using System.Windows.Forms;

namespace BMFeedback
{
    /// <summary>
    /// Meldungsfenster des Feedback-Moduls mit dessen Dialogtitel.
    /// </summary>
    internal static class modGlobal
    {
        /// <summary>
        /// Both boxes use C_DialogTitle, not the standalone title that Program sets on the main
        /// window.
        /// </summary>
        public static void InfoMsgBox(string S)
        {
            MessageBox.Show(S, Properties.Resources.C_DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ErrMsgBox(string S)
        {
            MessageBox.Show(S, Properties.Resources.C_DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
