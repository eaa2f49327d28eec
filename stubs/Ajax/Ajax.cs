// Stand-in for Ajax.NET (outside library, namespace Ajax, not served by any registry): the members
// that 005_melvaTorManagementWeb calls, written from its callers. RegisterTypeForAjax gives the page
// a script object named after the class, with one function per [AjaxMethod]; each call posts its
// arguments as JSON to AjaxHandler (web.config maps "ajax/*.ashx" to "Ajax.AjaxHandler, Ajax"), which
// runs the method on a new instance of the class and answers {"value":…,"error":…}. A function passed
// as the last argument gets that answer; without one the call waits and returns it.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;
using System.Web.UI;

namespace Ajax
{
    [AttributeUsage(AttributeTargets.Method)]
    public class AjaxMethodAttribute : Attribute { }

    public static class Utility
    {
        private const string CallScript =
            "function __ajaxCall(url, method, args) {\n" +
            "  var a = Array.prototype.slice.call(args), cb = null;\n" +
            "  if (a.length && typeof a[a.length - 1] == 'function') cb = a.pop();\n" +
            "  var x = new XMLHttpRequest();\n" +
            "  x.open('POST', url + '?m=' + encodeURIComponent(method), cb != null);\n" +
            "  x.setRequestHeader('Content-Type', 'application/json; charset=utf-8');\n" +
            "  var done = function () { var r; try { r = JSON.parse(x.responseText); } catch (e) { r = { value: null, error: x.status + ' ' + x.statusText }; } r.request = x; if (cb) cb(r); return r; };\n" +
            "  if (cb) x.onreadystatechange = function () { if (x.readyState == 4) done(); };\n" +
            "  x.send(JSON.stringify(a));\n" +
            "  return cb ? null : done();\n" +
            "}\n";

        public static void RegisterTypeForAjax(Type type)
        {
            var page = (Page)HttpContext.Current.Handler;
            string url = VirtualPathUtility.ToAbsolute("~/ajax/" + type.FullName + "," + type.Assembly.GetName().Name + ".ashx");
            var script = new System.Text.StringBuilder();
            script.AppendFormat("var {0} = {{\n", type.Name);
            foreach (MethodInfo method in AjaxMethods(type))
                script.AppendFormat("  {0}: function () {{ return __ajaxCall('{1}', '{0}', arguments); }},\n", method.Name, url);
            script.Append("  url: '" + url + "'\n};\n");
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), "__ajaxCall", CallScript, true);
            page.ClientScript.RegisterClientScriptBlock(typeof(Utility), type.FullName, script.ToString(), true);
        }

        internal static MethodInfo[] AjaxMethods(Type type)
        {
            return type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.IsDefined(typeof(AjaxMethodAttribute), true)).ToArray();
        }
    }

    /// <summary>Runs one [AjaxMethod] of the class named by the request's file name.</summary>
    public class AjaxHandler : IHttpHandler, IRequiresSessionState
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            var serializer = new JavaScriptSerializer();
            object value = null;
            string error = null;
            try
            {
                string typeName = Path.GetFileNameWithoutExtension(context.Request.FilePath);
                Type type = Type.GetType(typeName, true);
                string name = context.Request.QueryString["m"];
                MethodInfo method = Utility.AjaxMethods(type).First(m => m.Name == name);
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, System.Text.Encoding.UTF8))
                    body = reader.ReadToEnd();
                var args = body.Length == 0 ? new object[0] : (object[])serializer.DeserializeObject(body);
                ParameterInfo[] parameters = method.GetParameters();
                var values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                    values[i] = Convert(i < args.Length ? args[i] : null, parameters[i].ParameterType);
                object target = method.IsStatic ? null : Activator.CreateInstance(type);
                value = method.Invoke(target, values);
            }
            catch (Exception ex)
            {
                error = (ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex).Message;
            }
            context.Response.ContentType = "application/json";
            context.Response.Write(serializer.Serialize(new { value = value, error = error }));
        }

        private static object Convert(object arg, Type type)
        {
            if (arg == null || type.IsInstanceOfType(arg))
                return arg;
            if (type == typeof(Guid))
                return new Guid(arg.ToString());
            return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }
    }
}
