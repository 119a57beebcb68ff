/*
 * User control whose Page_Load is empty, so it runs no database queries or other server-side logic
 * during load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.Sql;
using System.Data.SqlClient;

namespace BusMapProject.BUS.GUI.PCWebPackage
{
    public partial class WC_MobileUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
