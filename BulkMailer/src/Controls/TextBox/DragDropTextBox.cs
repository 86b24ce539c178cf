/*
 * Moves the caret of an edit box under the mouse during a drag, so the drop position shows before
 * release.
 */
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using CoreTextBox = System.Windows.Forms.TextBox;

namespace BulkMailer.Controls.TextBox;

public class DragDropTextBox : EditBox
{
    public CoreTextBox TextBox => this;

    // ------------------------
    // Event Handlers
    // ------------------------

    protected override void OnDragOver(DragEventArgs e)
    {
        // Calling base first raises DragOver, so handlers can set Effect before it is checked.
        base.OnDragOver(e);

        if (e.Effect != DragDropEffects.None && TextBox != null)
        {
            if (!ContainsFocus) Focus();

            // e.X and e.Y are screen coordinates, and CharFromPos needs client coordinates.
            var pt = TextBox.PointToClient(new System.Drawing.Point(e.X, e.Y));
            var index = TextBoxDragDropHelper.CharFromPos(TextBox, pt);

            SelectionStart = index;
            SelectionLength = 0;

            TextBoxDragDropHelper.ShowCaret(TextBox);
        }
    }
}
