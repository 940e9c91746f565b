/*
 * Stops a demo user's request before the action runs. A POST gets a JSON failure result and any
 * other method gets empty content. Setting filterContext.Result this early keeps the action from
 * executing. Other users pass through unchanged.
 */
using System.Web;
using System.Security.Principal;
using System.Web.Mvc;
using DS.Libraries;
using DS.Constants;
using DS.Models;

namespace DS.ActionFilterAttributes
{
    public class AuthenticationFilterAttribute : ActionFilterAttribute
    {

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // A null CurrentUser counts as not demo, so anonymous requests are not blocked here.
            var isDemo = (SiteSettings.Instance.CurrentUser != null) && SiteSettings.Instance.CurrentUser.IsDemo;
            if (isDemo)
            {
                var fakeController = new FakeController();

                var isChanges = filterContext.HttpContext.Request.HttpMethod == "POST";
                if (isChanges)
                {

                    filterContext.Result = fakeController.FakeJson(new JsonModel { resultMessage = JsonResultMessage.Failure, errorMsg = "Demo User does not have permition to create/delete/update records." });
                }
                else
                {
                    filterContext.Result = fakeController.FakeContent();
                }
            }
           
            base.OnActionExecuting(filterContext);
        }
    }

    /// <summary>
    /// Exists only to reach Controller's protected Json and Content helpers.
    /// </summary>
    class FakeController : Controller
    {

        public JsonResult FakeJson(object data)
        {
            return base.Json(data);
        }


        public ActionResult FakeContent()
        {
            return base.Content(string.Empty);
        }
    }


}
