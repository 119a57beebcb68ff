/*
 * Page code-behind with an empty Page_Load; its route and stop user-control fields come from the
 * designer partial.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class DefaultA : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
