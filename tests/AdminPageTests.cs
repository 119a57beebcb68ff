/*
 * Fetches the admin pages from the running site and checks their HTML for expected headings,
 * without using any control on them.
 */
using Xunit;

namespace BusMapProject.Tests
{
    public class AdminPageTests
    {
        [Fact]
        public void AdminDefaultPageShowsItsTenControls()
        {
            string strHtml = Site.Get("GUI/AdminPackage/DefaultA.aspx");
            foreach (string strHeading in new[] { "Tạo tuyến", "Chi tiết tuyến", "Sửa tuyến", "Danh sách tuyến", "Tìm tuyến",
                "Tạo trạm", "Chi tiết trạm", "Sửa trạm", "Danh sách trạm", "Tìm trạm" })
            {
                // Matches only the start of each heading, so any text that follows the name inside
                // the h3 still passes.
                Assert.Contains("<h3>" + strHeading, strHtml);
            }
        }

        [Fact]
        public void LoginPageAnswers()
        {
            Assert.Contains("<h1>Đăng nhập quản trị</h1>", Site.Get("GUI/AdminPackage/LoginUI.aspx"));
        }
    }
}
