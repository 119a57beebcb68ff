/*
 * Hosted on DefaultA as routedetailed; Page_Load is empty, so this control adds no server-side
 * logic on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class WC_BusRouteViewDetailUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }

        
    }
}
