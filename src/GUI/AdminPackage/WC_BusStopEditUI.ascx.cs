/*
 * Hosted on DefaultA as stopdetailed_enable; Page_Load is empty and calls no data-access methods
 * when the control loads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusMapProject.BUS.DataAccess;

namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class WC_BusStopEditUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
