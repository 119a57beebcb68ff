using System.Net;
using System.Text;

namespace BusMapProject.Tests
{
    /// <summary>
    /// Gọi site đang chạy (./run.sh test khởi động nó) trên http://127.0.0.1:8080/.
    /// </summary>
    public static class Site
    {
        public const string Url = "http://127.0.0.1:8080/";

        public static string Get(string strPath)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                return wc.DownloadString(Url + strPath);
            }
        }
    }
}
