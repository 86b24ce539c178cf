// Stand-in for the OLE DB "Data Link Properties" dialog (MSDASC.DataLinks, oledb32.dll), which
// doesn't exist here: a plain dialog where the connection string is typed, or built from a database
// file chosen with Browse (an Access connection string, which the Access engine stand-in opens).
using System.Data.Common;
using System.Windows.Forms;

namespace MSDASC
{
    public interface DataLinks
    {
        int hWnd { set; }
        object PromptNew();
    }

    public class DataLinksClass : DataLinks
    {
        private IWin32Window Owner;

        public int hWnd { set { Owner = value == 0 ? null : Control.FromHandle((System.IntPtr)value); } }

        /// <summary>An ADODB.Connection with the connection string, or null on Cancel.</summary>
        public object PromptNew()
        {
            using (var F = new Form { Text = "Data Link Properties", Width = 480, Height = 150, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                var L = new Label { Text = "Connection string:", Left = 10, Top = 12, Width = 440 };
                var T = new TextBox { Left = 10, Top = 34, Width = 440 };
                var B = new Button { Text = "Browse...", Left = 10, Top = 70 };
                var OK = new Button { Text = "OK", Left = 294, Top = 70, DialogResult = DialogResult.OK };
                var C = new Button { Text = "Cancel", Left = 375, Top = 70, DialogResult = DialogResult.Cancel };
                B.Click += (s, e) =>
                {
                    using (var D = new OpenFileDialog { Filter = "Databases (*.mdb;*.accdb;*.bm3)|*.mdb;*.accdb;*.bm3|All files (*.*)|*.*" })
                        if (D.ShowDialog(F) == DialogResult.OK)
                            T.Text = new DbConnectionStringBuilder { ["Provider"] = "Microsoft.ACE.OLEDB.16.0", ["Data Source"] = D.FileName }.ConnectionString;
                };
                F.Controls.AddRange(new Control[] { L, T, B, OK, C });
                F.AcceptButton = OK;
                F.CancelButton = C;
                if (F.ShowDialog(Owner) != DialogResult.OK || T.Text.Trim() == "")
                    return null;
                return new ADODB.Connection { ConnectionString = T.Text.Trim() };
            }
        }
    }
}
