// Stand-in for the Ajax.NET library (no package registry serves it here): only the members the
// site calls, AjaxMethodAttribute (with HttpSessionStateRequirement) and Utility.RegisterTypeForAjax, and the
// handler they need, which gives the methods the caller's Session.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Ajax
{
    public enum HttpSessionStateRequirement
    {
        ReadWrite, Read, None
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
        public AjaxMethodAttribute()
        {
        }

        // Stand-in này luôn cấp Session đọc-ghi (AjaxHandler), bất kể yêu cầu
        public AjaxMethodAttribute(HttpSessionStateRequirement requireSessionState)
        {
        }
    }

    public class Utility
    {
        // Đăng ký trên trang hiện tại một đối tượng JavaScript mang tên lớp, mỗi [AjaxMethod] một hàm
        public static void RegisterTypeForAjax(Type t)
        {
            Page page = (Page)HttpContext.Current.CurrentHandler;
            string strUrl = VirtualPathUtility.ToAbsolute("~/ajax.ashx");
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), "AjaxCall", "<script>function __ajaxCall(t, m, a) {"
                + "var x = new XMLHttpRequest(); x.open('POST', '" + strUrl + "', false);"
                + "x.setRequestHeader('Content-Type', 'application/json');"
                + "x.send(JSON.stringify({type: t, method: m, args: Array.prototype.slice.call(a)}));"
                + "return JSON.parse(x.responseText); }</script>");
            StringBuilder sb = new StringBuilder("<script>var " + t.Name + " = {");
            string strType = t.FullName + ", " + t.Assembly.GetName().Name;
            foreach (MethodInfo m in t.GetMethods())
            {
                if (m.IsDefined(typeof(AjaxMethodAttribute), false))
                {
                    sb.Append(m.Name + ": function () { return __ajaxCall('" + strType + "', '" + m.Name + "', arguments); },");
                }
            }
            sb.Append("};</script>");
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), t.FullName, sb.ToString());
        }
    }

    /// <summary>
    /// Chạy một [AjaxMethod] của lớp được nêu, trả về {value, error} dạng JSON.
    /// </summary>
    public class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            Dictionary<string, object> result = new Dictionary<string, object>();
            try
            {
                Dictionary<string, object> req = js.Deserialize<Dictionary<string, object>>(new StreamReader(context.Request.InputStream).ReadToEnd());
                Type t = Type.GetType((string)req["type"], true);
                MethodInfo m = t.GetMethod((string)req["method"]);
                if (m == null || !m.IsDefined(typeof(AjaxMethodAttribute), false))
                {
                    throw new MissingMethodException(t.Name, (string)req["method"]);
                }
                ParameterInfo[] arrParams = m.GetParameters();
                IList arrArgs = (IList)req["args"];
                object[] arrValues = new object[arrParams.Length];
                for (int i = 0; i < arrParams.Length; i++)
                {
                    object value = i < arrArgs.Count ? arrArgs[i] : null;
                    arrValues[i] = value == null ? null : Convert.ChangeType(value, arrParams[i].ParameterType, CultureInfo.InvariantCulture);
                }
                result["value"] = m.Invoke(m.IsStatic ? null : Activator.CreateInstance(t), arrValues);
            }
            catch (Exception ex)
            {
                result["value"] = null;
                result["error"] = (ex is TargetInvocationException ? ex.InnerException : ex).Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(js.Serialize(result));
        }
    }
}
