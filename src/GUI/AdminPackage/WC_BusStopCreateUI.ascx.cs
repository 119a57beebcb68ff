/*
 * Hosted on DefaultA as stopcreate; the empty Page_Load means no server-side work on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class WC_BusStopCreateUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
