/*
 * Master page code-behind whose load handler is empty, so the page's layout and behaviour come
 * from its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Data.SqlClient;
namespace LorvaFen
{
    public partial class Login : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
