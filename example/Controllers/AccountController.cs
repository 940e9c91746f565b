/*
 * Handles admin sign-in and sign-out through SiteSettings.Instance.CurrentUser. A valid form whose
 * email and password match a user stores that user and redirects to the article list. A failed
 * match re-shows the form with an error, and LogOff clears the user.
 */
using System.Web.Mvc;
using DS;
using DS.Models;
using DS.Repositories;

namespace Example.Controllers
{
    public class AccountController : BaseController
    {
        public ActionResult LogOn()
        {
            return View("LogOn", new LogOnModel());
        }

        [HttpPost]
        public ActionResult LogOn(LogOnModel model)
        {
            // An invalid model skips the user lookup and returns the posted form with its binding
            // errors.
            if (ModelState.IsValid)
            {
                var user = new UserRepository().GetUserByEmailAndPassword(model.Email, model.Password);
                if (user != null)
                {
                    SiteSettings.Instance.CurrentUser = user;
                    return Redirect("~/admin/articles");
                }
                // Keyed to "Email", so the message sits with the email field, although either
                // value may be wrong.
                ModelState.AddModelError("Email", "The email or password is wrong.");
            }
            return View("LogOn", model);
        }

        public ActionResult LogOff()
        {
            SiteSettings.Instance.CurrentUser = null;
            return Redirect("~/admin/account/logon");
        }
    }
}
