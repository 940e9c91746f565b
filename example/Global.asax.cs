/*
 * Registers the routes at start-up and makes sure the admin and demo accounts named in appSettings
 * exist. Both routes default to Articles/Index; the first only matches URLs under "admin/".
 */
using System.Configuration;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using DS.Enums;
using DS.Models;
using DS.Repositories;

namespace Example
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            // Added before Default so that "admin/..." URLs match here and "admin" is never read
            // as a controller name.
            RouteTable.Routes.MapRoute("Admin", "admin/{controller}/{action}/{id}", new { controller = "Articles", action = "Index", id = UrlParameter.Optional });
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Articles", action = "Index", id = UrlParameter.Optional });

            AddUser(ConfigurationManager.AppSettings["AdminEmail"], "Admin", UserRole.Admin);
            AddUser(ConfigurationManager.AppSettings["DemoEmail"], "Demo", UserRole.Demo);
        }

        /// <summary>
        /// Makes the user when missing; a new user has the password "password".
        /// </summary>
        static void AddUser(string email, string name, UserRole role)
        {
            var users = new UserRepository();
            // An existing email leaves that account untouched, so restarts neither duplicate it
            // nor reset its details.
            if (users.GetUserByEmail(email) != null)
                return;
            users.Update(new UserModel { Name = name.ToLower(), DisplayName = name, Email = email, IsActived = true, Role = role });
        }
    }
}
