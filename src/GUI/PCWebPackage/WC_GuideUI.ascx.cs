/*
 * User control with an empty Page_Load handler, so it performs no server-side work when loaded.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BusMapProject.BUS.GUI.PCWebPackage
{
    public partial class WC_GuideUI : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
