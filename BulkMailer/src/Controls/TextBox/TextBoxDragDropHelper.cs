using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace BulkMailer.Controls.TextBox;

/// <summary>
/// Static helpers that send edit-control messages; the private constructor prevents instances.
/// </summary>
public class TextBoxDragDropHelper
{
    private TextBoxDragDropHelper()
    {
    }

    private const int EM_POSFROMCHAR = 0xD6;

    [DllImport("user32", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    private static extern int SendMessageInt(IntPtr handle, int msg, int wParam, int lParam);

    [DllImport("user32", EntryPoint = "ShowCaret")]
    private static extern bool ShowCaretAPI(IntPtr hwnd);

    /// <summary>
    ///     This function can be sometimes called too early, so succ flag and some delay added
    ///     (see Google Groups drag&amp;drop edidbox not editable
    /// </summary>
    /// <param name="txt"></param>
    public static void ShowCaret(System.Windows.Forms.TextBox txt)
    {
        // make cursor visible
        var succ = false;
        // ShowCaret can fail if called before the control owns the caret, so it is retried up to
        // 10 times and stops at the first success.
        for (var i = 0; !succ && i < 10; succ = ShowCaretAPI(txt.Handle), i++)
        {
        }
    }

    /// <summary>
    /// Determines the character index of the specified point.
    /// </summary>
    /// <param name="txt">textbox</param>
    /// <param name="pt">point relative to the text box</param>
    /// <returns>character index of the specified point</returns>
    public static int CharFromPos(System.Windows.Forms.TextBox txt, Point pt)
    {
        // GetCharIndexFromPosition names the last character for any point after it; right of its middle the
        // point is after it, as at every other character.
        var index = txt.GetCharIndexFromPosition(pt);
        if (index == txt.TextLength - 1 && pt.X * 2 > txt.GetPositionFromCharIndex(index).X + txt.GetPositionFromCharIndex(index + 1).X) index++;
        return index;
    }

    /// <summary>
    /// Determines the position of a text box character
    /// </summary>
    /// <param name="txt">text box</param>
    /// <param name="charIndex">character index</param>
    /// <returns>position</returns>
    public static Point PosFromChar(System.Windows.Forms.TextBox txt, int charIndex)
    {
        // EM_POSFROMCHAR returns x in the low word and y in the high word of one int, which the
        // Point(int) constructor splits in the same way.
        return new Point(SendMessageInt(txt.Handle, EM_POSFROMCHAR, charIndex, 0));
    }
}
