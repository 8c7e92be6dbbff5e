/*
 * Checks that the routes MvcApplication registers send the root path to DefinedColumns and a
 * two-segment path to BindDevelopers, both on the Model controller.
 */
using System.Web.Routing;
using Xunit;

namespace Sample.Tests
{
    public class RoutingTests
    {
        [Theory]
        [InlineData("/", "DefinedColumns")]
        [InlineData("/Model/BindDevelopers", "BindDevelopers")]
        public void ApplicationRoutesReachTheModelController(string path, string action)
        {
            RouteData route = Site.Route(path);

            Assert.Equal("Model", route.Values["controller"]);
            Assert.Equal(action, route.Values["action"]);
        }
    }
}
