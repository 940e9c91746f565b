/*
 * Gates controller actions on the user held in the session: each action it is applied to, other
 * than one named exactly "logon", needs a current user flagged as admin or demo. Without one, a
 * GET is redirected to the admin logon page and any other method gets a JSON failure result.
 */
using System.Web;
using System.Web.Mvc;

namespace DS.ActionFilterAttributes
{
	public class LoggingFilterAttribute : ActionFilterAttribute
	{
		public override void OnActionExecuting(ActionExecutingContext filterContext)
		{

			var actionName = filterContext.ActionDescriptor.ActionName;
			FakeController fakeController;

			//EXCEPTIONS NOTE: Log On must be a valid
			if (actionName != "logon")
			{
				// CurrentUser is read from the session through SiteSettings, so a missing user and
				// a user who is neither admin nor demo are rejected alike.
				if (!(SiteSettings.Instance.CurrentUser != null
						&& (SiteSettings.Instance.CurrentUser.IsAdmin || SiteSettings.Instance.CurrentUser.IsDemo)))
				{
					if (filterContext.HttpContext.Request.HttpMethod == "GET")
					{
						// Assigning Result stops MVC from running the action itself.
						filterContext.Result = new RedirectResult("~/admin/account/logon");
					}
					else
					{
						fakeController = new FakeController();
						// The body has the same shape JsonResultFailure in BaseController builds:
						// the failure marker plus an error text.
						filterContext.Result = fakeController.FakeJson(new Models.JsonModel
						{
							resultMessage = Constants.JsonResultMessage.Failure,
							errorMsg = "You are not logined."
						});
					}
				}
				//end of checking user
			}

			base.OnActionExecuting(filterContext);
		}

		public override void OnActionExecuted(ActionExecutedContext filterContext)
		{
			base.OnActionExecuted(filterContext);
		}

	}
}
