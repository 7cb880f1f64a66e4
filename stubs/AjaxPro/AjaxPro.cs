// Stands in for AjaxPro (AjaxPro.2, not available): [AjaxMethod] methods of a type registered with
// Utility.RegisterTypeForAjax become script functions that call them through AjaxHandler.
using System;
using System.Collections.Generic;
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
    /// Writes the client proxy of a type into the current page (its head, or else its server form).
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Adds a script object named after the type's full name (e.g. PRINOFEN.Web.BasicPage) with one
        /// function per [AjaxMethod] method. A call takes the method's arguments and, last, an optional
        /// callback; without a callback it waits and returns {value, error}.
        /// </summary>
        public static void RegisterTypeForAjax(Type type)
        {
            Page page = (Page)HttpContext.Current.Handler;
            string root = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
            string url = root + "/ajaxpro/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx";
            StringBuilder js = new StringBuilder();
            js.Append("function AjaxPro_call(u,m,n,a){var o={},i,x=new XMLHttpRequest(),cb=a[n.length];for(i=0;i<n.length;i++)o[n[i]]=a[i];");
            js.Append("function r(){try{return x.status==200?{value:JSON.parse(x.responseText)}:{error:x.responseText};}catch(e){return {error:x.responseText};}}");
            js.Append("x.open('POST',u,typeof cb=='function');x.setRequestHeader('X-AjaxPro-Method',m);x.setRequestHeader('Content-Type','application/json');");
            js.Append("if(typeof cb=='function'){x.onreadystatechange=function(){if(x.readyState==4)cb(r());};x.send(JSON.stringify(o));return;}x.send(JSON.stringify(o));return r();}\n");
            js.Append("(function(){var p=window,s='" + type.FullName + "'.split('.'),i;for(i=0;i<s.length;i++)p=p[s[i]]=p[s[i]]||{};\n");
            foreach (MethodInfo m in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
            {
                if (!m.IsDefined(typeof(AjaxMethodAttribute), true))
                {
                    continue;
                }
                List<string> names = new List<string>();
                foreach (ParameterInfo p in m.GetParameters())
                {
                    names.Add("'" + p.Name + "'");
                }
                js.Append("p." + m.Name + "=function(){return AjaxPro_call('" + url + "','" + m.Name + "',[" + string.Join(",", names.ToArray()) + "],arguments);};\n");
            }
            js.Append("})();");
            // A frameset page has no server form for ClientScript to write into, so a <head runat="server"> takes it first.
            if (page.Header != null)
            {
                page.Header.Controls.Add(new LiteralControl("<script type=\"text/javascript\">" + js + "</script>"));
            }
            else
            {
                page.ClientScript.RegisterClientScriptBlock(typeof(Utility), type.FullName, js.ToString(), true);
            }
        }
    }

    /// <summary>
    /// Handles ajaxpro/{type full name},{assembly}.ashx: calls the [AjaxMethod] method named by the
    /// X-AjaxPro-Method header with the arguments of the posted JSON object and answers the result as JSON.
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
            JavaScriptSerializer json = new JavaScriptSerializer();
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            Dictionary<string, object> values = body.Trim().Length == 0 ? new Dictionary<string, object>() : json.Deserialize<Dictionary<string, object>>(body);
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                object v;
                if (values.TryGetValue(parameters[i].Name, out v) && v != null)
                {
                    args[i] = json.ConvertToType(v, parameters[i].ParameterType);
                }
            }
            try
            {
                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                object result = method.Invoke(target, args);
                context.Response.ContentType = "application/json";
                context.Response.Write(json.Serialize(result));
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
