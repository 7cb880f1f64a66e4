// Stands in for AjaxPro (AjaxPro.2, not available): [AjaxMethod] methods of a type registered with
// Utility.RegisterTypeForAjax become script functions that call them through AjaxHandler.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace AjaxPro
{
    /// <summary>
    /// Marks a public method that script may call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute
    {
    }

    /// <summary>
    /// Writes the client proxy of a type into the current page's &lt;head runat="server"&gt;.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Adds a script object named after the type's full name (e.g. PRINOFEN.Web.BasicPage) with one
        /// function per [AjaxMethod] method. A call waits for the answer and returns {value, error}.
        /// </summary>
        public static void RegisterTypeForAjax(Type type)
        {
            Page page = (Page)HttpContext.Current.Handler;
            string root = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            string url = root + "/ajaxpro/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx";
            StringBuilder js = new StringBuilder("<script type=\"text/javascript\">");
            js.Append("function AjaxPro_call(u,m){var x=new XMLHttpRequest();x.open('POST',u,false);x.setRequestHeader('X-AjaxPro-Method',m);x.send();");
            js.Append("try{return x.status==200?{value:JSON.parse(x.responseText)}:{error:x.responseText};}catch(e){return {error:x.responseText};}}\n");
            js.Append("(function(){var p=window,s='" + type.FullName + "'.split('.'),i;for(i=0;i<s.length;i++)p=p[s[i]]=p[s[i]]||{};\n");
            foreach (MethodInfo m in type.GetMethods())
            {
                if (m.IsDefined(typeof(AjaxMethodAttribute), true))
                {
                    js.Append("p." + m.Name + "=function(){return AjaxPro_call('" + url + "','" + m.Name + "');};\n");
                }
            }
            js.Append("})();</script>");
            page.Header.Controls.Add(new LiteralControl(js.ToString()));
        }
    }

    /// <summary>
    /// Handles ajaxpro/{type full name},{assembly}.ashx: calls the [AjaxMethod] method named by the
    /// X-AjaxPro-Method header (the site's one such method takes no arguments) and answers the result as JSON.
    /// </summary>
    public class AjaxHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            string name = Path.GetFileNameWithoutExtension(context.Request.FilePath);
            Type type = Type.GetType(name, false);
            MethodInfo method = type == null ? null : type.GetMethod(context.Request.Headers["X-AjaxPro-Method"] ?? "");
            if (method == null || !method.IsDefined(typeof(AjaxMethodAttribute), true))
            {
                context.Response.StatusCode = 404;
                return;
            }
            try
            {
                object result = method.Invoke(Activator.CreateInstance(type), null);
                context.Response.ContentType = "application/json";
                context.Response.Write(new JavaScriptSerializer().Serialize(result));
            }
            catch (TargetInvocationException e)
            {
                context.Response.StatusCode = 500;
                context.Response.ContentType = "text/plain";
                context.Response.Write(e.InnerException.Message);
            }
        }
    }
}
