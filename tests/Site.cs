using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BusMapProject.Tests
{
    /// <summary>
    /// Gọi site đang chạy (./run.sh test khởi động nó) trên http://127.0.0.1:8080/.
    /// </summary>
    public static class Site
    {
        public const string Url = "http://127.0.0.1:8080/";

        /// <summary>
        /// Cookie phiên (ASP.NET_SessionId) mà Ajax gửi kèm như trình duyệt; đặt "" là một người dùng mới.
        /// </summary>
        public static string strCookie = "";

        public static string Get(string strPath)
        {
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                return wc.DownloadString(Url + strPath);
            }
        }

        /// <summary>
        /// Gọi một [AjaxMethod] qua ajax.ashx như proxy JavaScript của trang, trả về value.
        /// </summary>
        public static object Ajax(Type t, string strMethod, params object[] arrArgs)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            using (WebClient wc = new WebClient())
            {
                wc.Encoding = Encoding.UTF8;
                string strRequest = js.Serialize(new { type = t.FullName + ", " + t.Assembly.GetName().Name, method = strMethod, args = arrArgs });
                wc.Headers[HttpRequestHeader.Cookie] = strCookie;
                Dictionary<string, object> result = js.Deserialize<Dictionary<string, object>>(wc.UploadString(Url + "ajax.ashx", strRequest));
                if (wc.ResponseHeaders["Set-Cookie"] != null)
                {
                    strCookie = wc.ResponseHeaders["Set-Cookie"].Split(';')[0];
                }
                Assert.False(result.ContainsKey("error"), result.ContainsKey("error") ? (string)result["error"] : "");
                return result["value"];
            }
        }

        /// <summary>
        /// Nạp lại dữ liệu mẫu sau một test đổi dữ liệu, bằng lệnh mà ./run.sh đặt vào BUSMAP_LOAD_DATA.
        /// </summary>
        public static void ReloadData()
        {
            ProcessStartInfo psi = new ProcessStartInfo("bash", "-c \"eval \\\"$BUSMAP_LOAD_DATA\\\"\"");
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        public static string[] AjaxList(Type t, string strMethod)
        {
            return Array.ConvertAll(((System.Collections.ArrayList)Ajax(t, strMethod)).ToArray(), o => (string)o);
        }
    }
}
