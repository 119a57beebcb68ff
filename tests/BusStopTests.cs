/*
 * Calls the business layer in-process against the sample data. BusStopBL keeps each result in
 * static fields (the parallel coordinate and name lists, their counters and the route text), and
 * the next load replaces them. Failures come back as text in the ref log string rather than as
 * exceptions, so each test starts with an empty log. Because the fields are shared, the tests rely
 * on the assembly-wide setting in Site.cs that turns off parallel runs.
 */
using System.Data;
using System.Reflection;
using BusMapProject.BUS.BusinessLogic;
using BusMapProject.BUS.DataAccess;
using BusMapProject.BUS.DataTransferObject;
using Xunit;

namespace BusMapProject.Tests
{
    /// <summary>
    /// Gọi tầng nghiệp vụ trực tiếp trên dữ liệu mẫu (App.config trỏ đến stand-in SQL Server).
    /// </summary>
    public class BusStopTests
    {
        [Fact]
        public void StopsOfRouteFillTheListsInOrder()
        {
            string strLog = "";
            // Route 1 gives four stops, and the X, Y and name lists stay aligned by index, so
            // element 0 of each is Chợ Bến Thành.
            BusStopBL.LoadBusStopByRouteIDBL(ref strLog, "1");
            Assert.Equal("", strLog);
            Assert.Equal(4, BusStopBL.iBusStopByRouteIndex);
            Assert.Equal(new object[] { "10.7725", "10.7797", "10.7826", "10.7867" }, BusStopBL.arrBusStopByRouteCoorX.ToArray());
            Assert.Equal(new object[] { "106.698", "106.6992", "106.692", "106.684" }, BusStopBL.arrBusStopByRouteCoorY.ToArray());
            Assert.Equal("<b>Chợ Bến Thành</b><br>Quảng trường Quách Thị Trang, Quận 1", BusStopBL.arrBusStopByRouteName[0]);
            Assert.StartsWith("- Bến xe Chợ Bến Thành ở Quảng trường Quách Thị Trang, Quận 1<br>- Bến xe Nhà thờ Đức Bà ở", BusStopBL.strThongTinDuongDi);
        }

        [Theory]
        [InlineData("99")]
        [InlineData("abc")]
        public void UnknownRouteLeavesTheListsEmpty(string strRouteID)
        {
            string strLog = "";
            // Route 1 is loaded first so the assertions show that an unknown or non-numeric id
            // clears the earlier results instead of leaving them in place.
            BusStopBL.LoadBusStopByRouteIDBL(ref strLog, "1");
            BusStopBL.LoadBusStopByRouteIDBL(ref strLog, strRouteID);
            Assert.Equal(0, BusStopBL.iBusStopByRouteIndex);
            Assert.Empty(BusStopBL.arrBusStopByRouteCoorX);
            Assert.Equal("", BusStopBL.strThongTinDuongDi);
        }

        [Fact]
        public void UnreachableServerLeavesTheListsEmptyWithTheReason()
        {
            // không có máy chủ nào trên cổng 1
            FieldInfo fiConn = typeof(BusStopDA).GetField("strConn", BindingFlags.NonPublic | BindingFlags.Static);
            object strConn = fiConn.GetValue(null);
            // Port 1 with Connect Timeout=2 makes the open fail within seconds. The value read
            // just above is put back in finally so later tests reach the real server.
            fiConn.SetValue(null, "Data Source=127.0.0.1,1;Initial Catalog=BUS_demo;User ID=bus;Password=bus;Connect Timeout=2");
            try
            {
                string strLog = "";
                BusStopBL.LoadAllBusStopBL(ref strLog);
                // The error lands in the log and the counter stays at 0, rather than an exception
                // escaping.
                Assert.NotEqual("", strLog);
                Assert.Equal(0, BusStopBL.iAllBusStopIndex);
                strLog = "";
                // The begin/end lookup fills the same route counter, so a failed lookup must leave
                // that counter at 0 as well.
                BusStopBL.LoadBusStopByBusStopBegin_EndBL(ref strLog, "BS01", "BS04");
                Assert.NotEqual("", strLog);
                Assert.Equal(0, BusStopBL.iBusStopByRouteIndex);
            }
            finally
            {
                fiConn.SetValue(null, strConn);
            }
        }

        [Fact]
        public void BoundaryIsASquareAroundTheCentre()
        {
            // BS07 nằm ở góc hình vuông (lệch 0.0045 cả hai chiều), ngoài hình tròn bán kính 0.005;
            // BS04 lệch 0.0052 theo X nên ở ngoài
            string strLog = "";
            // Example: BS07 sits at the corner, √2 × 0.0045 ≈ 0.0064 from the centre, which is
            // more than the radius. Only a per-axis check of ±0.005 keeps it, which the expected
            // rows confirm.
            UpdateMapDTO umCentre = new UpdateMapDTO();
            umCentre.BusStopCoorX = "10.7815";
            umCentre.BusStopCoorY = "106.6909";
            umCentre.Radius = "0.005";
            DataTable dtb = UpdateMapBL.ViewBusStopInBoundaryBL(ref strLog, umCentre);
            // Column 0 holds the stop id, and the rows come back as BS03 then BS07. The count
            // check after it rules out extra rows.
            Assert.Equal(new[] { "BS03", "BS07" }, new[] { dtb.Rows[0][0], dtb.Rows[1][0] });
            Assert.Equal(2, dtb.Rows.Count);
        }

        [Fact]
        public void CheckBusStopInLineTellsWhetherTwoStopsShareARoute()
        {
            string strLog = "";
            // From these cases, 2 means the two stops are on a common route and 1 means they are
            // not. BS03 and BS07 share no route.
            Assert.Equal(2, UpdateMapBL.CheckBusStopInLineBL(ref strLog, "BS01", "BS03"));
            Assert.Equal(1, UpdateMapBL.CheckBusStopInLineBL(ref strLog, "BS03", "BS07"));
        }
    }
}
