namespace BusMapProject.BUS.GUI.AdminPackage
{
    public partial class UpdateVirtualRouteUI
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;
    }
}
