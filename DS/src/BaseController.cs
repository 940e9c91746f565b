/*
 * Base for the site's controllers. Before every action it stores the request's Session in
 * SiteSettings, so code outside controllers can reach session data through that shared instance.
 * It also renders partial views to strings, copies errors into model state, and wraps output in a
 * JsonModel with a success or failure marker. SafeView joins these: a GET returns the full view,
 * and any other method renders the underscore-prefixed partial and sends it as JSON html.
 */
using System;
using System.Web;
using System.Web.Mvc;
using DS.Libraries;
using System.IO;
using DS.Models;
using DS.Common;


namespace DS
{
	public class BaseController : Controller
	{
		/// <summary>
		/// Called before the action method is invoked.
		/// </summary>
		/// <param name="filterContext">Information about the current request and action.</param>
		protected override void OnActionExecuting(ActionExecutingContext filterContext)
		{
			//Making SessionWrapper available globally
			SiteSettings.Instance.SessionWrapper = this.Session;
			 
			base.OnActionExecuting(filterContext);
		}

		#region --- Partial view to string ---

		protected string RenderPartialViewToString()
		{
			return RenderPartialViewToString(null, null);
		}

		protected string RenderPartialViewToString(string viewName)
		{
			return RenderPartialViewToString(viewName, null);
		}

		protected string RenderPartialViewToString(object model)
		{
			return RenderPartialViewToString(null, model);
		}

		protected string RenderPartialViewToString(string viewName, object model)
		{
			// With no view name, the route's action name is used, so action Edit renders partial
			// "Edit".
			if (string.IsNullOrEmpty(viewName))
				viewName = ControllerContext.RouteData.GetRequiredString("action");

			// This sets the controller's own ViewData model, replacing any model set earlier in
			// the action.
			ViewData.Model = model;

			using (StringWriter sw = new StringWriter())
			{
				ViewEngineResult viewResult = ViewEngines.Engines.FindPartialView(ControllerContext, viewName);
				ViewContext viewContext = new ViewContext(ControllerContext, viewResult.View, ViewData, TempData, sw);
				viewResult.View.Render(viewContext, sw);
				// Surrounding whitespace is trimmed from the rendered text.
				return sw.GetStringBuilder().ToString().Trim();
			}
		}
		#endregion

		protected void AddErrors(ModelStateDictionary modelState, ExceptionWrapper ex)
		{
			// Each error becomes a model-state entry under its own key, so several errors sharing
			// a key collect under that key.
			foreach (var e in ex.Errors)
			{
				modelState.AddModelError(e.Key, e.ErrorMessage);
			}
		}

		protected void AddSystemError(ModelStateDictionary modelState, Exception ex)
		{
			// All system failures share the key "System error" and carry only the exception
			// message.
			modelState.AddModelError("System error", ex.Message);
		}

		#region --- DS* Views ---

		public ActionResult SafeView(string _view, object model)
		{
			if (Request.HttpMethod == "GET")
			{
				// retrieve the content
				return View(_view, model);
			}
			else
			{
				// If we're posting then we want to return partial views
				_view = "_" + _view;
				// For example, SafeView("Edit", m) on a POST renders partial "_Edit" and returns
				// resultMessage "success" with the markup in html.
				var content = this.RenderPartialViewToString(_view, model);

				return JsonResultSuccess(content);
			}
		}

		public ActionResult JsonResultFailure(string error)
		{
			JsonModel result = new JsonModel();
			result.resultMessage = Constants.JsonResultMessage.Failure;
			result.errorMsg = error;

			// Json is called without AllowGet, so MVC rejects this result on a GET request;
			// SafeView only uses it for other methods.
			return Json(result);
		}

		public ActionResult JsonResultSuccess(string content)
		{
			JsonModel result = new JsonModel();
			result.resultMessage = Constants.JsonResultMessage.Success;
			result.html = content;

			return Json(result);
		}

		#endregion

	}
}
