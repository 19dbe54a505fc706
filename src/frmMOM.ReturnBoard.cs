/*
 * Handles a board picked in the board search form by filling the board text box and the board code
 * field from the event data.
 */
#region Name Spaces
using System;
using System.Data.Common;
using System.Data.SqlClient;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Windows.Forms;
#endregion

namespace MOM
{
    public partial class frmMOM : Form
    {
        public void ReturnBoard(object sender, frmBoardSearch.FireEventArgs e)
        {
            string sResult = "";
            try
            {
                txtBoard.Text = e.svDesc.ToString();
                // The Tag holds the board code behind the shown description, while sBoardCode
                // takes the reference tag.
                txtBoard.Tag = e.sVBoardCode.ToString();
                sBoardCode = e.svRefTag.ToString();
            }
            catch (Exception ex)
            {
                // Errors from logging are swallowed, so the handler does not rethrow to the search
                // form.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "",this.Name, "MOM"); }
                catch { }
                sResult = ex.Message;
            }
        }
    }
}
