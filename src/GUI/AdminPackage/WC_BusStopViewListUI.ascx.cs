/*
 * Hosted on DefaultA as stopviewlist; Page_Load is empty, so nothing is fetched or bound here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class WC_BusStopViewListUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }

}
