/*
 * Shows the OLE DB Data Link dialog owned by the given window and keeps the connection string it
 * builds; callers read ConnectionString after GetConnectionString returns true.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Xsl;

namespace BulkMailer
{
    public class clsDatalinkDialog
    {
        private string pConnectionString;
        public string ConnectionString
        {
            get
            {
                return pConnectionString;
            }
        }

        public clsDatalinkDialog()
        {
            pConnectionString = "";
        } // sub new

        public bool GetConnectionString(int Hwnd)
        {
            MSDASC.DataLinks objDatalink = new MSDASC.DataLinksClass();
            ADODB.Connection objCon = null;

            try
            {
                objDatalink.hWnd = Hwnd;
                // A null result means no connection was built, so control falls through to
                // clearing the stored string.
                objCon = (ADODB.Connection) objDatalink.PromptNew();

                if (objCon != null)
                {
                    pConnectionString = objCon.ConnectionString;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and return false without resetting pConnectionString, so the
                // previous value remains.
                modGlobal.ErrMsgBox(ex.Message);
                return false;
            }
            finally
            {
                objCon = null;
                objDatalink = null;
            }

            pConnectionString = "";
            return false;
        }
    } // class clsDatalinkDialog
}
