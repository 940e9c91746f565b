/*
 * HtmlHelper extensions for admin views. They build labels, image tags and image links, resolving
 * app-relative URLs through UrlHelper. Others list every model-state error and render a textarea
 * with the MCE class for a model property. TinyEditorFor reads the property name and its current
 * value by reflection, so it expects a lambda that reads one property of the model directly, such
 * as m => m.Body. Most helpers return raw strings built with TagBuilder or string.Format.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;
using System.Linq.Expressions;

namespace DS {
	public static class DSHtmlHelpers {
		public static string DSLabel(this HtmlHelper helper, string target, string text) {
			return string.Format("<label for='{0}'>{1}</label>", target, text);
		}
		public static string DSImageLink(this HtmlHelper html, string LinkUrl, string imageURL, string alternateText, object linkHtmlAttributes, object imageHtmlAttributes) {
			/* Declare and initialize variables */
			UrlHelper urlHelper = new UrlHelper(html.ViewContext.RequestContext);
			TagBuilder linkContainer = new TagBuilder("a");
			TagBuilder image = new TagBuilder("img");

			/* Set properties for image */
			image.MergeAttribute("src", urlHelper.Content(imageURL));
			image.MergeAttribute("alt", alternateText);
			// MergeAttributes does not replace existing values here, so src and alt given in
			// imageHtmlAttributes are ignored.
			image.MergeAttributes(new RouteValueDictionary(imageHtmlAttributes));

			/* Set properties for the desired link */
			linkContainer.MergeAttribute("href", urlHelper.Content(LinkUrl));
			linkContainer.InnerHtml = image.ToString(TagRenderMode.SelfClosing);
			// For the same reason an href in linkHtmlAttributes is ignored, and the one set above
			// is kept.
			linkContainer.MergeAttributes(new RouteValueDictionary(linkHtmlAttributes));

			/* Return MVC compliant HTML (i.e. MvcHtmlString) */
			return linkContainer.ToString(TagRenderMode.Normal);
		}

		public static string DSImage(this HtmlHelper helper, string src, string alt) {
			// Wrapping alt in an anonymous object lets both overloads share one builder.
			return DSImage(helper, src, new { alt = alt });
		}

		public static string DSImage(this HtmlHelper helper, string src, object htmlAttributes) {
			var urlHelper = new UrlHelper(helper.ViewContext.RequestContext);
			var builder = new TagBuilder("img");

			builder.Attributes.Add("src", urlHelper.Content(src));
			// src is added first and is not replaced by the merge, so a src in htmlAttributes is
			// skipped; null attributes are allowed.
			if (null != htmlAttributes) builder.MergeAttributes(new RouteValueDictionary(htmlAttributes));

			return builder.ToString(TagRenderMode.SelfClosing);
		}

		public static string GetErrorMessages(this HtmlHelper helper) {
			// Only an empty ModelState returns an empty string. If entries exist but none has
			// errors, the result is an empty <ul></ul>.
			if (helper.ViewData.ModelState.Values.Count == 0)
				return string.Empty;

			TagBuilder ul = new TagBuilder("ul");

			foreach (ModelState modelState in helper.ViewData.ModelState.Values) {
				foreach (ModelError modelError in modelState.Errors) {
					TagBuilder li = new TagBuilder("li");
					li.SetInnerText(modelError.ErrorMessage);

					// SetInnerText encodes the message, and appending li.ToString() to InnerHtml
					// keeps the li markup itself raw.
					ul.InnerHtml += li.ToString();
				}
			}
			return ul.ToString();
		}
		/// <summary>
		/// add tiny editor to Admin UI views
		/// </summary>
		/// <typeparam name="TModel"></typeparam>
		/// <typeparam name="TProperty"></typeparam>
		/// <param name="helper"></param>
		/// <param name="expression"></param>
		/// <returns></returns>
		public static MvcHtmlString TinyEditorFor<TModel, TProperty>(this HtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression) {
			TagBuilder textarea = new TagBuilder("textarea");
			textarea.SetInnerText(GetValue(helper, expression));
			textarea.Attributes["data-val"] = "true";
			// id and name are the bare property name, so m => m.Body gives id and name "Body" and
			// class "MCE Body", and model binding maps the posted text back to that property.
			textarea.Attributes["id"] = MemberName(expression);
			textarea.Attributes["name"] = MemberName(expression);
			textarea.Attributes["class"] = "MCE " + MemberName(expression);
			textarea.Attributes["style"] = "width:80%";

			return new MvcHtmlString(textarea.ToString(TagRenderMode.Normal));
		}
		/// <summary>
		/// get values from Property Expression
		/// T: Model, V: Type of Property 
		/// </summary>
		/// <typeparam name="TModel"></typeparam>
		/// <typeparam name="TProperty"></typeparam>
		/// <param name="helper"></param>
		/// <param name="expression"></param>
		/// <returns></returns>
		private static string GetValue<TModel, TProperty>(HtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression) {
			// A direct cast: a body that is not a member access, such as a conversion, throws
			// InvalidCastException here, while MemberName throws InvalidOperationException.
			var memberExpression = (System.Linq.Expressions.MemberExpression)(expression.Body);
			String name = memberExpression.Member.Name;

			TModel model = helper.ViewData.Model;
			// The property is looked up on TModel by name. The value's ToString becomes the
			// textarea text, and a null value gives an empty string.
			object propertyValue = typeof(TModel).GetProperty(name).GetValue(model, null);

			if (null != propertyValue) return propertyValue.ToString();

			return string.Empty;
		}

		private static string MemberName<T, V>(this Expression<Func<T, V>> expression) {
			var memberExpression = expression.Body as System.Linq.Expressions.MemberExpression;

			if (memberExpression == null)
				throw new InvalidOperationException("Expression must be a member expression");

			return memberExpression.Member.Name;
		}
		/// <summary>
		/// Creates a TController with its parameterless constructor and calls its Index method with
		/// no arguments. The expression and Index's result are not used, and an empty string is
		/// always returned.
		/// </summary>
		public static string RenderControlAction<TController>(this HtmlHelper htmlHelper, Expression<Func<TController, object>> expression)
		{
			//get the instance of the server side controller
			object target = Activator.CreateInstance(typeof(TController));
			//invoke the actual requested action
			System.Reflection.MethodInfo method = typeof(TController).GetMethod("Index");
			method.Invoke(target, new object[0]);

			return string.Empty;
		}
	}
}
