using System;
using System.Reflection;
using System.Web.Mvc;
using System.Web.Routing;

namespace VfAccountApps
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            // Mono's System.Data.Entity ships without its XSD schema files; EntityFramework 6 carries them
            // under the same resource names. This must be in place before the first context is made.
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) => Assembly.Load("EntityFramework");

            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "Budget", action = "Index", id = UrlParameter.Optional });
        }
    }
}
