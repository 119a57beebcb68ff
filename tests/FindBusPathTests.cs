/*
 * Exercises route finding over HTTP through DefaultU's Ajax methods, as the browser page does. The
 * two loading calls store their results in the caller's session. The getter methods (the Index,
 * CoorX, CoorY and Name families and loadPoint_*) only read what those calls left there. So each
 * test runs FindBusPath first and reads back with the same cookie that Site keeps. Changing
 * Site.strCookie switches to another user's session.
 */
using BusMapProject.BUS.GUI.PCWebPackage;
using Xunit;

namespace BusMapProject.Tests
{
    /// <summary>
    /// Tìm đường qua các hàm Ajax của DefaultU, theo thứ tự fnFindBusPath() gọi chúng.
    /// </summary>
    public class FindBusPathTests
    {
        /// <summary>
        /// Only the first call's text is returned. The second call is made for its effect of
        /// filling the loadPoint lists.
        /// </summary>
        internal static string FindBusPath(string strBegin, string strEnd)
        {
            string strText = (string)Site.Ajax(typeof(DefaultU), "LoadBusStopByBS_Begin_End", strBegin, strEnd);
            Site.Ajax(typeof(DefaultU), "LoadBusPathByBusStop", strBegin, strEnd);
            return strText;
        }

        [Fact]
        public void PathAlongOneRouteListsItsStopsAndPoints()
        {
            string strText = FindBusPath("BS01", "BS04");
            Assert.Equal("- Bến xe Chợ Bến Thành ở Quảng trường Quách Thị Trang, Quận 1<br>- Bến xe Nhà thờ Đức Bà ở Công xã Paris, Quận 1<br>"
                + "- Bến xe Hồ Con Rùa ở Công trường Quốc tế, Quận 3<br>- Bến xe Tao Đàn ở Nguyễn Thị Minh Khai, Quận 3<br>", strText);
            // The path stays on route 1, so the stop lists and the point lists hold the same four
            // places.
            Assert.Equal(4, Site.Ajax(typeof(DefaultU), "LoadBusStopByBS_Begin_End_Index"));
            Assert.Equal(new[] { "10.7725", "10.7797", "10.7826", "10.7867" }, Site.AjaxList(typeof(DefaultU), "LoadBusStopByBS_Begin_End_CoorX"));
            Assert.Equal(new[] { "106.698", "106.6992", "106.692", "106.684" }, Site.AjaxList(typeof(DefaultU), "LoadBusStopByBS_Begin_End_CoorY"));
            // Index 3 is the last stop, the end of the path.
            Assert.Equal("<b>Tao Đàn</b><br>Nguyễn Thị Minh Khai, Quận 3", Site.AjaxList(typeof(DefaultU), "LoadBusStopByBS_Begin_End_Name")[3]);
            Assert.Equal(4, Site.Ajax(typeof(DefaultU), "loadPoint_Index"));
            Assert.Equal(new[] { "10.7725", "10.7797", "10.7826", "10.7867" }, Site.AjaxList(typeof(DefaultU), "loadPoint_CoorX"));
            Assert.Equal(new[] { "106.698", "106.6992", "106.692", "106.684" }, Site.AjaxList(typeof(DefaultU), "loadPoint_CoorY"));
        }

        [Fact]
        public void FewestStopsWinAcrossAChangeOfBus()
        {
            // BS02 -> BS03 -> BS04 -> BS05 (tuyến 1, 2) dài hơn BS02 -> BS06 (tuyến 4) -> BS05 (tuyến 2, chiều về)
            string strText = FindBusPath("BS02", "BS05");
            // The path with a change of bus wins with three stops against four on a single route.
            // So the counter is 3, and the middle point is Chợ Tân Định at X 10.799.
            Assert.Equal(3, Site.Ajax(typeof(DefaultU), "LoadBusStopByBS_Begin_End_Index"));
            Assert.Contains("<br>- Bến xe Chợ Tân Định ở", strText);
            Assert.Equal(new[] { "10.7797", "10.799", "10.792" }, Site.AjaxList(typeof(DefaultU), "loadPoint_CoorX"));
        }

        [Fact]
        public void EachUserReadsBackTheirOwnPath()
        {
            // An empty cookie starts a new session. Site.Ajax stores the cookie the server sets,
            // which is then kept as user A's.
            Site.strCookie = "";
            FindBusPath("BS01", "BS04");
            string strUserA = Site.strCookie;
            Site.strCookie = "";
            FindBusPath("BS02", "BS05");
            // Going back to A's cookie must give A's four-stop path, not the three-stop path the
            // other user found last, which shows that results are kept per session.
            Site.strCookie = strUserA;
            Assert.Equal(4, Site.Ajax(typeof(DefaultU), "LoadBusStopByBS_Begin_End_Index"));
            Assert.Equal("<b>Tao Đàn</b><br>Nguyễn Thị Minh Khai, Quận 3", Site.AjaxList(typeof(DefaultU), "LoadBusStopByBS_Begin_End_Name")[3]);
            Assert.Equal(new[] { "10.7725", "10.7797", "10.7826", "10.7867" }, Site.AjaxList(typeof(DefaultU), "loadPoint_CoorX"));
        }

        [Theory]
        [InlineData("", "")]
        [InlineData("BS01", "XX")]
        public void NoPathGivesAnEmptyAnswer(string strBegin, string strEnd)
        {
            // A real path is loaded first so the checks show that a failed search clears it.
            FindBusPath("BS01", "BS04");
            // Both empty ids and an unknown end give an empty text, zero counters and empty lists.
            Assert.Equal("", FindBusPath(strBegin, strEnd));
            Assert.Equal(0, Site.Ajax(typeof(DefaultU), "LoadBusStopByBS_Begin_End_Index"));
            Assert.Equal(0, Site.Ajax(typeof(DefaultU), "loadPoint_Index"));
            Assert.Empty(Site.AjaxList(typeof(DefaultU), "loadPoint_CoorX"));
        }
    }
}
