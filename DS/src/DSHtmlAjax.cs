/*
 * HTML helpers that build icon links for Ajax-driven pages and return them as plain strings. The
 * icon is chosen by action type, and a click hands the URL to client script (DS.Ajax.Submit or the
 * MVC Ajax options) instead of following the href. Tags are built with TagBuilder, and placeholder
 * text is then swapped for the image markup.
 */
using System;
using System.Web;
using System.Web.Mvc.Ajax;
using System.Web.Mvc;
using System.Text.RegularExpressions;

namespace DS
{
	public static class DSHtmlAjax
	{
		/// <summary>
		/// actionType is matched case-insensitively and "details" and "view" share an icon; an
		/// unknown type returns an error text instead of a link, and a null one throws from
		/// ToLower. Content resolves app-relative URLs, so "~/admin/product/edit/3" becomes
		/// "/admin/product/edit/3" at the site root.
		/// </summary>
		public static string DSAjaxLink(this AjaxHelper helper, string actionUrl, string actionType)
		{
			var urlHelper = new UrlHelper(helper.ViewContext.RequestContext);

			var img = new TagBuilder("img");


			switch (actionType.ToLower())
			{
				case "edit":
					img.MergeAttribute("src", urlHelper.Content("~/Images/45.png"));
					img.MergeAttribute("alt", "Edit");
					break;
				case "delete":
					img.MergeAttribute("src", urlHelper.Content("~/Images/05.png"));
					img.MergeAttribute("alt", "Delete");
					break;
				case "create":
					img.MergeAttribute("src", urlHelper.Content("~/Images/01.png"));
					img.MergeAttribute("alt", "Create");
					break;
				case "details":
				case "view":
					img.MergeAttribute("src", urlHelper.Content("~/Images/38.png"));
					img.MergeAttribute("alt", "View");
					break;
				default:
					return "UNKNOWN TYPE OF IMAGE LINK!";
			}

			var a = new TagBuilder("a");
			a.MergeAttribute("href", urlHelper.Content(actionUrl));

			// Returning false keeps the browser from navigating to href, while the script submits
			// to the same resolved URL.
			a.MergeAttribute("onClick", string.Format("javascript:DS.Ajax.Submit('{0}'); return false;", urlHelper.Content(actionUrl)));

			a.InnerHtml = img.ToString(TagRenderMode.SelfClosing);	// NICE!!!!: in the string ends with "/>" 

			return a.ToString();
		}

		/// <summary>
		/// Builds a delete icon link whose click passes a fixed question and a callback to
		/// Utils.showConfirmationMessage; the callback calls DS.Ajax.Submit with the link's URL.
		/// </summary>
		public static string DeleteActionLink(this AjaxHelper helper, string actionUrl)
		{
			var urlHelper = new UrlHelper(helper.ViewContext.RequestContext);

			string aUrl = urlHelper.Content(actionUrl);
			// Braces in this template would be read as format items by the string.Format below, so
			// the markers are used until formatting is done.
			String onClickScript = @"javascript:Utils.showConfirmationMessage('{0}', function()#L# DS.Ajax.Submit('{1}'); #R#); return false;";

			var img = new TagBuilder("img");
			img.Attributes["src"] = urlHelper.Content("~/Images/05.png");

			// hack hack hack
			var aHtml = new TagBuilder("a");
			aHtml.Attributes["href"] = aUrl;

			// NOTE: '#L#' = '{' & '#R#' = '}' it seems you can't use '{' or '}'
			//       in tag inner text...TagBuilder must use string.Format
			aHtml.Attributes["onclick"] = string.Format(onClickScript
									, "Are you sure you want to delete this record?"
									, aUrl).Replace("#L#", "{").Replace("#R#", "}");
			// SetInnerText would encode an img tag, so a placeholder goes in and is replaced in
			// the rendered string with the raw image markup.
			aHtml.SetInnerText("INNER_IMG");

			return aHtml.ToString(TagRenderMode.Normal).Replace("INNER_IMG", img.ToString(TagRenderMode.SelfClosing));

		}

		/// <summary>
		/// Uses the MVC Ajax helper to get the attributes for a POST that replaces the element with
		/// id "content", then points the link at actionUrl. The delete case adds a confirm prompt,
		/// and unlike DSAjaxLink, "details" is not accepted.
		/// </summary>
		public static string DSActionLink(this AjaxHelper helper, string actionUrl, string actionType)
		{
			var urlHelper = new UrlHelper(helper.ViewContext.RequestContext);

			var img = new TagBuilder("img");

			var ajaxOptions = new AjaxOptions()
			{
				HttpMethod = "POST",
				UpdateTargetId = "content",
				OnBegin = "DS.Ajax.onBegin",
				OnComplete = "DS.Ajax.OnComplete",
				OnSuccess = "DS.Ajax.OnSuccess",
				InsertionMode = InsertionMode.Replace,
				OnFailure = "DS.Ajax.OnFailure"
			};

			switch (actionType.ToLower())
			{
				case "edit":
					img.MergeAttribute("src", urlHelper.Content("~/Images/45.png"));
					img.MergeAttribute("alt", "Edit");
					break;
				case "delete":
					img.MergeAttribute("src", urlHelper.Content("~/Images/05.png"));
					img.MergeAttribute("alt", "Delete");
					ajaxOptions.Confirm = "A you sure waht to delete?";
					break;
				case "create":
					img.MergeAttribute("src", urlHelper.Content("~/Images/01.png"));
					img.MergeAttribute("alt", "Create");
					break;
				case "view":
					img.MergeAttribute("src", urlHelper.Content("~/Images/38.png"));
					img.MergeAttribute("alt", "View");
					break;
				default:
					return "UNKNOWN TYPE OF IMAGE LINK!";
			}

			// The "[tml]" action only yields a placeholder href, and "[replaceme]" marks where the
			// image goes.
			string myLink = helper.ActionLink("[replaceme]", "[tml]", ajaxOptions).ToHtmlString();

			// Matches the href attribute's quoted value, so the generated placeholder URL is
			// swapped for the resolved actionUrl.
			Regex re = new Regex("href=\"([^\"]+)\"");

			var link = re.Replace(myLink, string.Format("href=\"{0}\"", urlHelper.Content(actionUrl)));

			return link.Replace("[replaceme]", img.ToString(TagRenderMode.SelfClosing));
		}

		/// <summary>
		/// Uses the same placeholder swap as DSActionLink, but with the caller's action, route
		/// values and options; imageUrl is used as given, without Content resolution.
		/// </summary>
		public static string ImageActionLink(this AjaxHelper helper, string imageUrl, string altText, string actionName, object routeValues, AjaxOptions ajaxOptions)
		{
			var img = new TagBuilder("img");
			img.MergeAttribute("src", imageUrl);
			img.MergeAttribute("alt", altText);

			var myLink = helper.ActionLink("[replaceme]", actionName, routeValues, ajaxOptions).ToHtmlString();
			return myLink.Replace("[replaceme]", img.ToString(TagRenderMode.SelfClosing));

		}

	}
	//END OF DSHtmlAjax
}
