using System.Collections.Generic;
using System.Web;
using DS.Libraries;
using DS.Models;
using System.Web.SessionState;

namespace DS
{
	/// <summary>
	/// One instance serves all requests, so per-user state goes only through the session.
	/// </summary>
	public class SiteSettings : Singleton<SiteSettings>
	{
		public bool IsAdminSection { get; set; }
		public readonly string AdminViewFolder = "Views/Admin";

		public string CurrentTheme = "smoothness";

		/// <summary>
		/// Valid only during a request with session state. It is null when no user is stored.
		/// </summary>
		public UserModel CurrentUser {
			get {
				return SessionWrapper["CurrentUser"] as UserModel;
			}
			set {
				SessionWrapper["CurrentUser"] = value;
			}
		}

		/// <summary>
		/// Creates and stores an empty list in the session on first read.
		/// </summary>
		public List<CartModel> Carts {
			get {
				if (SessionWrapper["Carts"] == null)
					SessionWrapper["Carts"] = new List<CartModel>();
				return SessionWrapper["Carts"] as List<CartModel>;
			}
		}

		#region --- Images ---
		/// <summary>
		/// The path (without filename) to the folder where the thumbnail images will be uploaded
		/// </summary>
		public string ImageThumbFolder = "~/UploadImages/Thumb/";

		/// <summary>
		/// The full path (without filename) to the folderwhere the thumbnail images will be uploaded
		/// </summary>
		public string ImageThumbFullPath = HttpContext.Current.Server.MapPath("~/UploadImages/Thumb/");
		public int ImageThumbHeight = 150;
		public int ImageThumbWidth = 150;

		/// <summary>
		/// The path (without filename) to the folder where the full size images will be uploaded
		/// </summary>
		public string ImageFolder = "~/UploadImages/Screen/";

		/// <summary>
		/// The full path (without filename) to the folder where the full size images will be uploaded
		/// </summary>
		public string ImageFolderFullPath = HttpContext.Current.Server.MapPath("~/UploadImages/Screen/");
		public int ImageHeight = 800;
		public int ImageWidth = 800;
		#endregion

		private const string SessionWrapperKey = "SiteSettings.SessionWrapper";

		/// <summary>
		/// Prefers the wrapper stored in this request's Items by BaseController, and otherwise
		/// wraps the live session. It is null outside a request.
		/// </summary>
		public HttpSessionStateBase SessionWrapper {
			get {
				var context = HttpContext.Current;
				if (context == null)
					return null;

				var session = context.Items[SessionWrapperKey] as HttpSessionStateBase;
				if (session == null && context.Session != null)
					session = new HttpSessionStateWrapper(context.Session);

				return session;
			}
			// Items is per request, so one user's session is never shared with another. Outside a
			// request the value is dropped.
			set {
				var context = HttpContext.Current;
				if (context != null)
					context.Items[SessionWrapperKey] = value;
			}
		}
	}
}
