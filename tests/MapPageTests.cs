/*
 * Checks the map page and the admin walking-route page over HTTP, then calls their Ajax methods
 * the way the page scripts do. Loading DefaultU.aspx fills the all-stops lists that the lookup
 * reads. The walking-route test changes stored data, so it reloads the sample data in finally.
 */
using System.Text.RegularExpressions;
using BusMapProject.BUS.GUI.AdminPackage;
using BusMapProject.BUS.GUI.PCWebPackage;
using Xunit;

namespace BusMapProject.Tests
{
    public class MapPageTests
    {
        [Fact]
        public void MapPageOpensWithProxyScriptAndTabs()
        {
            string strHtml = Site.Get("GUI/PCWebPackage/DefaultU.aspx");
            Assert.Contains("<script src=\"http://maps.googleapis.com/maps/api/js?sensor=false\"></script>", strHtml);
            Assert.Contains("<body onload=\"initialize()\">", strHtml);
            // The proxy object comes from RegisterTypeForAjax, which writes one function per
            // [AjaxMethod].
            Assert.Contains("var DefaultU = {", strHtml);
            Assert.Contains("LoadBusStopByBS_Begin_End: function", strHtml);
            Assert.Contains("function fnFindBusPath()", strHtml);
            foreach (string strId in new[] { "mapDiv", "txtStart", "txtEnd", "pttdd" })
            {
                Assert.Contains("id=\"" + strId + "\"", strHtml);
            }
            Assert.Contains("onclick=\"return fnlookup();", strHtml);
            Assert.Contains("<h3>Phiên bản di động</h3>", strHtml);
            Assert.Contains("<h3>Hướng dẫn sử dụng</h3>", strHtml);
            Assert.Contains("<h3>Liên hệ</h3>", strHtml);
        }

        [Fact]
        public void LookupGetsEveryStopLoadedByTheMapPage()
        {
            // The page load fills the all-stops lists that the getters below read. This count
            // comes back as the string "8", not as a number.
            Site.Get("GUI/PCWebPackage/DefaultU.aspx");
            Assert.Equal("8", Site.Ajax(typeof(DefaultU), "loadAllBusStopIndex"));
            Assert.Equal(new[] { "10.7725", "10.7797", "10.7826", "10.7867", "10.792", "10.799", "10.786", "10.7905" },
                Site.AjaxList(typeof(DefaultU), "loadAllBusStopCoorX"));
            Assert.Equal("106.6925", Site.AjaxList(typeof(DefaultU), "loadAllBusStopCoorY")[7]);
            // switchType gives back no value.
            Assert.Null(Site.Ajax(typeof(DefaultU), "switchType", 1));
        }

        [Fact]
        public void SavedWalkingRouteLetsThePathChangeRoutesOnFoot()
        {
            try
            {
                // BS03 và BS07 cách nhau dưới 0.005 theo cả hai chiều và không chung tuyến nào
                string strHtml = Site.Get("GUI/AdminPackage/UpdateVirtualRouteUI.aspx");
                // The page writes the proxy itself and calls GetDistanceAndTimeTravel for each
                // stop pair it finds.
                Assert.Contains("var UpdateVirtualRouteUI = {GetDistanceAndTimeTravel: function", strHtml);
                // Each match captures the two stop ids of one call. Exactly one pair is found,
                // once in each direction.
                MatchCollection arrPairs = Regex.Matches(strHtml, @"GetDistanceAndTimeTravel\('(\w+)','(\w+)'");
                Assert.Equal(new[] { "BS03-BS07", "BS07-BS03" }, new[] { arrPairs[0].Groups[1] + "-" + arrPairs[0].Groups[2], arrPairs[1].Groups[1] + "-" + arrPairs[1].Groups[2] });
                Assert.Equal(2, arrPairs.Count);
                Assert.Contains("alert('Update Successful')", strHtml);

                // Before the walking link is saved, no path joins BS01 and BS08.
                Assert.Equal("", FindBusPathTests.FindBusPath("BS01", "BS08"));
                // Saves the BS03–BS07 link, with the two numbers passed as they are.
                Site.Ajax(typeof(UpdateVirtualRouteUI), "GetDistanceAndTimeTravel", "BS03", "BS07", 0.53, 6.4);
                FindBusPathTests.FindBusPath("BS01", "BS08");
                // The new path has five points: BS01, BS02 and BS03 by bus, then BS07 on foot,
                // then BS08. Its X values show that order.
                Assert.Equal(5, Site.Ajax(typeof(DefaultU), "loadPoint_Index"));
                Assert.Equal(new[] { "10.7725", "10.7797", "10.7826", "10.786", "10.7905" }, Site.AjaxList(typeof(DefaultU), "loadPoint_CoorX"));
            }
            finally
            {
                // Runs even when an assertion fails, so later tests see the sample routes without
                // the saved link.
                Site.ReloadData();
            }
        }
    }
}
