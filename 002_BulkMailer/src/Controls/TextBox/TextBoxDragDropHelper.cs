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

    private const int EM_LINEINDEX = 0xBB;
    private const int EM_POSFROMCHAR = 0xD6;
    private const int EM_CHARFROMPOS = 0xD7;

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
        int i;

        // Pack x and y coordinates into integer
        i = (pt.X & 0xFFFF) + ((pt.Y & 0xFFFF) << 16);

        // EM_CHARFROMPOS takes the point packed into lParam, with x in the low word and y in the
        // high word. Each coordinate is masked to 16 bits, so a point at (5, 3) packs to
        // 0x00030005.
        var chrPos = SendMessageInt(txt.Handle, EM_CHARFROMPOS, 0, i);

        // okay, we got line num and pos of char in line in HIWORD and LOWORD
        // now we need to index of char we actually clicked
        var iLine = (chrPos & 0xFFFF) >> 16;
        var iPosInLine = chrPos & 0xFFFF;

        // EM_LINEINDEX returns the character index of the first character on line iLine.
        i = SendMessageInt(txt.Handle, EM_LINEINDEX, iLine, 0);

        // The result is the line's start index plus the offset within that line.
        return i + iPosInLine;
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
