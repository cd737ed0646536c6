// Stand-in for the sign-in service: forms authentication against the credentials kept in Web.config.
using System.Web.Mvc;
using System.Web.Security;

namespace VfAccountApps.Controllers
{
    public class AccountController : Controller
    {
        //
        // GET: /Account/LogOn
        public ActionResult LogOn()
        {
            return View();
        }

        //
        // POST: /Account/LogOn
        [HttpPost]
        public ActionResult LogOn(string userName, string password, string returnUrl)
        {
            if (FormsAuthentication.Authenticate(userName, password))
            {
                FormsAuthentication.SetAuthCookie(userName, false);
                return Redirect(returnUrl ?? "~/");
            }
            ModelState.AddModelError("", "The user name or password provided is incorrect.");
            return View();
        }
    }
}
