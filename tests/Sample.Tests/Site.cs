using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Web.Routing;
using Core;

namespace Sample.Tests
{
    /// <summary>
    /// Requests as the site sees them: the routes of MvcApplication, and the pages and JSON actions of the
    /// running site.
    /// </summary>
    internal static class Site
    {
        /// <summary>
        /// Outside a web host, Mono's System.Web swaps ConfigurationManager over to its web configuration
        /// system when it starts, which then loses the tests' connection string; the tests start that swap
        /// here, once, and put the application configuration system back.
        /// </summary>
        static Site()
        {
            const BindingFlags Static = BindingFlags.NonPublic | BindingFlags.Static;
            object application = typeof(ConfigurationManager).GetField("configSystem", Static).GetValue(null);
            typeof(WebConfigurationManager).GetMethod("Init", Static).Invoke(null, null);
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", Static).Invoke(null, new[] { application });
        }

        public static void Start()
        {
        }

        private sealed class Request : HttpRequestBase
        {
            private readonly string path;

            public Request(string path)
            {
                this.path = path;
            }

            public override string AppRelativeCurrentExecutionFilePath { get { return "~" + path; } }
            public override string PathInfo { get { return ""; } }
        }

        private sealed class Context : HttpContextBase
        {
            private readonly HttpRequestBase request;

            public Context(HttpRequestBase request) { this.request = request; }

            public override HttpRequestBase Request { get { return request; } }
        }

        public static RouteData Route(string path)
        {
            RouteCollection routes = new RouteCollection();
            MvcApplication.RegisterRoutes(routes);
            return routes.GetRouteData(new Context(new Request(path)));
        }

        /// <summary>
        /// A page or action of the site that the README's start command serves on 127.0.0.1:8080.
        /// </summary>
        public static string Get(string url)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString("http://127.0.0.1:8080" + url);
            }
        }

        /// <summary>
        /// A JSON action's answer: the records, and the total count before paging.
        /// </summary>
        public static ArrayList Records(string url, out int total)
        {
            Dictionary<string, object> answer = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(Get(url));
            total = (int)answer["TotalRecordsCount"];
            return (ArrayList)answer["Records"];
        }

        public static List<object> Column(IEnumerable records, string key)
        {
            return records.Cast<Dictionary<string, object>>().Select(r => r[key]).ToList();
        }
    }
}
