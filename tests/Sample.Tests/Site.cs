using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Routing;
using Core;
using Sample.Controllers;

namespace Sample.Tests
{
    /// <summary>
    /// Requests as the site sees them: the routes of MvcApplication, and a ModelController with its
    /// ControllerContext, Url helper and HttpContext.Current for the query string the grid reads.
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
            private readonly NameValueCollection query;

            public Request(string path, string query)
            {
                this.path = path;
                this.query = HttpUtility.ParseQueryString(query);
            }

            public override string AppRelativeCurrentExecutionFilePath { get { return "~" + path; } }
            public override string PathInfo { get { return ""; } }
            public override string ApplicationPath { get { return "/"; } }
            public override NameValueCollection QueryString { get { return query; } }
        }

        private sealed class Response : HttpResponseBase
        {
            public override string ApplyAppPathModifier(string virtualPath) { return virtualPath; }
        }

        private sealed class Context : HttpContextBase
        {
            private readonly HttpRequestBase request;
            private readonly HttpResponseBase response = new Response();

            public Context(HttpRequestBase request) { this.request = request; }

            public override HttpRequestBase Request { get { return request; } }
            public override HttpResponseBase Response { get { return response; } }
        }

        public static RouteData Route(string path)
        {
            RouteCollection routes = new RouteCollection();
            MvcApplication.RegisterRoutes(routes);
            return routes.GetRouteData(new Context(new Request(path, "")));
        }

        public static ModelController Controller(string path, string query = "")
        {
            RouteCollection routes = new RouteCollection();
            MvcApplication.RegisterRoutes(routes);
            HttpContextBase context = new Context(new Request(path, query));
            RequestContext request = new RequestContext(context, routes.GetRouteData(context));
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost" + path, query), new HttpResponse(new StringWriter()));
            ModelController controller = new ModelController();
            controller.ControllerContext = new ControllerContext(request, controller);
            controller.Url = new UrlHelper(request, routes);
            return controller;
        }
    }
}
