/*
 * Sets up the ASP.NET MVC application at startup by registering areas, a global error-handling
 * filter and the default route.
 */
namespace Core
{
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;

    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            // Requests for .axd handler resources skip MVC routing.
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // A bare "/" runs ModelController's DefinedColumns action, and id may be left out.
            routes.MapRoute(
                "Default",                                              // Route name
                "{controller}/{action}/{id}",                           // URL with parameters
                new { controller = "Model", action =  "DefinedColumns",
                id = UrlParameter.Optional }                            // Parameter defaults
            );
        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            // Filters and routes are registered once here, before any request is handled.
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
