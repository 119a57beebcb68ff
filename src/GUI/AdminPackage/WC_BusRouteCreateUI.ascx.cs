/*
 * Hosted on DefaultA as routecreate; its Page_Load is empty, so it adds no server-side load
 * behavior.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class WC_BusRouteCreateUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
