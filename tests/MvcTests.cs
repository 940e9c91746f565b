/*
 * Each test gets a fresh MvcTests object whose constructor sets HttpContext.Current, binds
 * ShopController to the fake Context, and installs View as the only view engine. Executing
 * prepares a filter context: it sets the request method, runs the controller's own
 * OnActionExecuting, and then sets or clears SiteSettings.Instance.CurrentUser. The filter tests
 * run a filter on that context and read context.Result, where null means the action would go
 * ahead. Test parallelization is off because SiteSettings.Instance, ViewEngines.Engines and
 * RouteTable.Routes are static and shared by every test.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Routing;
using DS.ActionFilterAttributes;
using DS.Common;
using DS.Enums;
using DS.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DS.Tests
{
    /// <summary>
    /// Jobs 7 to 10 in-process: a hand-made HttpContext serves SiteSettings, and the controller
    /// context carries the request method and the session.
    /// </summary>
    public class MvcTests
    {
        /// <summary>
        /// A missing key gives null rather than throwing, so absent session entries read as empty.
        /// </summary>
        class Session : HttpSessionStateBase
        {
            readonly Dictionary<string, object> values = new Dictionary<string, object>();
            public override object this[string name]
            {
                get { object value; return values.TryGetValue(name, out value) ? value : null; }
                set { values[name] = value; }
            }
        }

        /// <summary>
        /// Method is a writable field so tests can switch between GET and POST. The root
        /// application path and empty path info let "~/" URLs resolve to "/...".
        /// </summary>
        class Request : HttpRequestBase
        {
            public string Method = "GET";
            public override string HttpMethod { get { return Method; } }
            public override string ApplicationPath { get { return "/"; } }
            public override string AppRelativeCurrentExecutionFilePath { get { return "~/"; } }
            public override string PathInfo { get { return string.Empty; } }
            public override NameValueCollection ServerVariables { get { return new NameValueCollection(); } }
        }

        class Response : HttpResponseBase
        {
            /// <summary>
            /// Returns the path unchanged, so generated URLs are plain paths, such as "~/shop"
            /// becoming "/shop".
            /// </summary>
            public override string ApplyAppPathModifier(string virtualPath) { return virtualPath; }
        }

        class Context : HttpContextBase
        {
            public readonly Request request = new Request();
            readonly Session session = new Session();
            readonly Response response = new Response();
            public override HttpRequestBase Request { get { return request; } }
            public override HttpResponseBase Response { get { return response; } }
            public override HttpSessionStateBase Session { get { return session; } }
            /// <summary>
            /// Reads HttpContext.Current, set in the constructor, so both contexts share one Items
            /// dictionary.
            /// </summary>
            public override System.Collections.IDictionary Items { get { return HttpContext.Current.Items; } }
        }

        /// <summary>
        /// One object serves as both engine and view: any view or partial name finds it. Rendering
        /// writes the model inside a p element, which gives the "&lt;p&gt;rings&lt;/p&gt;" that the
        /// SafeView test expects.
        /// </summary>
        class View : IView, IViewEngine
        {
            public void Render(ViewContext viewContext, TextWriter writer) { writer.Write("<p>" + viewContext.ViewData.Model + "</p>"); }
            public ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache) { return new ViewEngineResult(this, this); }
            public ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache) { return new ViewEngineResult(this, this); }
            public void ReleaseView(ControllerContext controllerContext, IView view) { }
        }

        /// <summary>
        /// Index counts its calls for the RenderControlAction test. Errors and SystemError make
        /// BaseController's AddErrors and AddSystemError callable from the tests.
        /// </summary>
        public class ShopController : BaseController
        {
            /// <summary>
            /// Static, so the count does not depend on which ShopController instance the helper
            /// invokes; it is reset before use.
            /// </summary>
            public static int IndexCalls;
            public ActionResult Index() { IndexCalls++; return null; }
            public ActionResult Logon() { return null; }
            public void Errors(ExceptionWrapper ex) { AddErrors(ModelState, ex); }
            public void SystemError(Exception ex) { AddSystemError(ModelState, ex); }
        }

        readonly Context http = new Context();
        readonly ShopController controller = new ShopController();

        public MvcTests()
        {
            // Under Mono a HttpRequest made outside a host needs an application path, and the first
            // one puts System.Web's configuration, which reads the test host's config file, in place
            // of this assembly's, which the data layer's tests need: it is put back.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            var configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var config = configSystem.GetValue(null);
            HttpContext.Current = new HttpContext(new HttpRequest(string.Empty, "http://localhost/", string.Empty), new HttpResponse(TextWriter.Null));
            configSystem.SetValue(null, config);
            // "Shop" becomes the current controller that ImageActionLink falls back on, which
            // yields the "/Shop/Create/4" href.
            var routeData = new RouteData();
            routeData.Values["controller"] = "Shop";
            controller.ControllerContext = new ControllerContext(http, routeData, controller);
            // Clearing first means every view lookup in these tests finds View and never a
            // file-based engine.
            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new View());
        }

        /// <summary>
        /// The controller's hook runs before the user is set. The user is therefore stored through
        /// the session this test's context provides, which the first test reads back from
        /// http.Session["CurrentUser"].
        /// </summary>
        ActionExecutingContext Executing(string method, string action, UserRole? role)
        {
            http.request.Method = method;
            var context = new ActionExecutingContext(controller.ControllerContext,
                new ReflectedActionDescriptor(typeof(ShopController).GetMethod(action), action.ToLower(), new ReflectedControllerDescriptor(typeof(ShopController))),
                new Dictionary<string, object>());
            ((IActionFilter)controller).OnActionExecuting(context);
            // A null role means nobody is signed in.
            SiteSettings.Instance.CurrentUser = role.HasValue ? new UserModel { Role = role.Value } : null;
            return context;
        }

        static JsonModel Json(ActionResult result)
        {
            // Only valid for JSON results whose Data is a JsonModel; any other result makes the
            // cast throw.
            return (JsonModel)((JsonResult)result).Data;
        }

        [Fact]
        public void CurrentUserAndCartsAreKeptInTheSessionTheControllerHandsOver()
        {
            Executing("GET", "Index", UserRole.Admin);
            // The user is stored under the "CurrentUser" key, and SiteSettings returns that same
            // object.
            Assert.True(((UserModel)http.Session["CurrentUser"]).IsAdmin);
            Assert.Same(http.Session["CurrentUser"], SiteSettings.Instance.CurrentUser);

            SiteSettings.Instance.Carts.Add(new CartModel { Id = 1, Title = "Ring", Quantity = 2 });
            Assert.Same(http.Session["Carts"], SiteSettings.Instance.Carts);
            // Carts is read from whichever session SessionWrapper holds, so replacing it with an
            // empty session gives an empty list.
            SiteSettings.Instance.SessionWrapper = new Session();
            Assert.Empty(SiteSettings.Instance.Carts);
        }

        [Fact]
        public void LoggingFilterLetsOnlyAdminsAndDemoUsersThrough()
        {
            var filter = new LoggingFilterAttribute();
            // GET with no user: the filter sets a redirect to the logon page.
            var context = Executing("GET", "Index", null);
            filter.OnActionExecuting(context);
            Assert.Equal("~/admin/account/logon", ((RedirectResult)context.Result).Url);

            // A POST from a plain User gets a JSON failure instead of a redirect.
            context = Executing("POST", "Index", UserRole.User);
            filter.OnActionExecuting(context);
            Assert.Equal(new[] { "failure", "You are not logined." }, new[] { Json(context.Result).resultMessage, Json(context.Result).errorMsg });

            // Admin and Demo users both pass, leaving Result null.
            foreach (var role in new[] { UserRole.Admin, UserRole.Demo })
            {
                context = Executing("POST", "Index", role);
                filter.OnActionExecuting(context);
                Assert.Null(context.Result);
            }

            // The Logon action passes even with no user signed in.
            context = Executing("GET", "Logon", null);
            filter.OnActionExecuting(context);
            Assert.Null(context.Result);
        }

        [Fact]
        public void AuthenticationFilterStopsDemoUsers()
        {
            var filter = new AuthenticationFilterAttribute();
            // POST from a Demo user gives a JSON failure.
            var context = Executing("POST", "Index", UserRole.Demo);
            filter.OnActionExecuting(context);
            Assert.Equal("failure", Json(context.Result).resultMessage);

            // GET from a Demo user gives empty content rather than a redirect; an Admin's POST
            // passes.
            context = Executing("GET", "Index", UserRole.Demo);
            filter.OnActionExecuting(context);
            Assert.Equal(string.Empty, ((ContentResult)context.Result).Content);

            context = Executing("POST", "Index", UserRole.Admin);
            filter.OnActionExecuting(context);
            Assert.Null(context.Result);
        }

        [Fact]
        public void SafeViewGivesTheViewOnGetAndThePartialAsJsonOnPost()
        {
            // GET gives a ViewResult carrying the view name and the model.
            var view = (ViewResult)controller.SafeView("Index", "rings");
            Assert.Equal(new object[] { "Index", "rings" }, new[] { view.ViewName, view.ViewData.Model });

            // POST renders the partial through View and wraps "<p>rings</p>" in success JSON.
            http.request.Method = "POST";
            var json = Json(controller.SafeView("Index", "rings"));
            Assert.Equal(new[] { "success", "<p>rings</p>" }, new[] { json.resultMessage, json.html });

            json = Json(controller.JsonResultSuccess("<p/>"));
            Assert.Equal(new[] { "success", "<p/>" }, new[] { json.resultMessage, json.html });
            json = Json(controller.JsonResultFailure("gone"));
            Assert.Equal(new[] { "failure", "gone" }, new[] { json.resultMessage, json.errorMsg });
        }

        [Fact]
        public void ErrorsFillTheModelStateThatGetErrorMessagesShows()
        {
            // Built over the controller's ViewData, so GetErrorMessages reads the ModelState the
            // controller fills. With no errors it returns an empty string.
            var html = new HtmlHelper(new ViewContext(controller.ControllerContext, new View(), controller.ViewData, controller.TempData, TextWriter.Null), new ViewPage { ViewData = controller.ViewData });
            Assert.Equal(string.Empty, html.GetErrorMessages());

            controller.Errors(new ExceptionWrapper(new List<Error> { new Error("Name", "Name is taken"), new Error("Email", "Email is wrong") }));
            controller.SystemError(new InvalidOperationException("The value '<b>1x</b>' is not valid for Id."));
            // Keys keep insertion order: the two field errors, then the exception under "System
            // error". In the list, only the exception text is HTML-encoded, not the list markup.
            Assert.Equal(new[] { "Name", "Email", "System error" }, controller.ModelState.Keys);
            Assert.Equal("<ul><li>Name is taken</li><li>Email is wrong</li><li>The value &#39;&lt;b&gt;1x&lt;/b&gt;&#39; is not valid for Id.</li></ul>", html.GetErrorMessages());
        }

        [Fact]
        public void HtmlHelpersWriteTheirMarkup()
        {
            // Body holds a tag, an entity and a closing textarea tag. TinyEditorFor must encode
            // all of them, turning "&amp;" into "&amp;amp;", so that the text stays inside the
            // element.
            var model = new ArticleModel { Body = "<b>Shine</b> &amp; </textarea>" };
            var viewData = new ViewDataDictionary<ArticleModel>(model);
            var container = new ViewPage<ArticleModel> { ViewData = viewData };
            var html = new HtmlHelper<ArticleModel>(new ViewContext(controller.ControllerContext, new View(), viewData, controller.TempData, TextWriter.Null), container);

            // DSLabel writes single-quoted attributes, while the image helpers write double-quoted
            // ones.
            Assert.Equal("<label for='Body'>Content</label>", html.DSLabel("Body", "Content"));
            // The first anonymous object sets the link's attributes and the second the image's.
            // Both "~/" paths resolve against the root application path.
            Assert.Equal("<a class=\"logo\" href=\"/shop\"><img alt=\"Shop\" src=\"/Images/38.png\" width=\"16\" /></a>", html.DSImageLink("~/shop", "~/Images/38.png", "Shop", new { @class = "logo" }, new { width = 16 }));
            Assert.Equal("<img alt=\"Ring\" src=\"/Images/01.png\" />", html.DSImage("~/Images/01.png", "Ring"));
            Assert.Equal("<img class=\"icon\" src=\"/Images/05.png\" />", html.DSImage("~/Images/05.png", new { @class = "icon" }));
            Assert.Equal("<textarea class=\"MCE Body\" data-val=\"true\" id=\"Body\" name=\"Body\" style=\"width:80%\">&lt;b&gt;Shine&lt;/b&gt; &amp;amp; &lt;/textarea&gt;</textarea>", html.TinyEditorFor(m => m.Body).ToHtmlString());

            ShopController.IndexCalls = 0;
            // Index returns null, so nothing is written, but the action still runs exactly once.
            Assert.Equal(string.Empty, html.RenderControlAction<ShopController>(c => c.Index()));
            Assert.Equal(1, ShopController.IndexCalls);
        }

        [Fact]
        public void AjaxHelpersWriteTheirMarkup()
        {
            // RouteTable.Routes is static. Clearing it and mapping a route with no controller or
            // action defaults makes ImageActionLink take both from its arguments and the current
            // route data.
            RouteTable.Routes.Clear();
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { id = UrlParameter.Optional });
            var ajax = new AjaxHelper(new ViewContext(controller.ControllerContext, new View(), controller.ViewData, controller.TempData, TextWriter.Null), new ViewPage { ViewData = controller.ViewData });

            // The image and alt text are chosen by the text argument: "Edit" gives 45.png and
            // "details" gives 38.png with alt "View". An unknown text such as "print" returns an
            // error string instead of markup.
            Assert.Equal("<a href=\"/admin/articles/edit/3\" onClick=\"javascript:DS.Ajax.Submit(&#39;/admin/articles/edit/3&#39;); return false;\"><img alt=\"Edit\" src=\"/Images/45.png\" /></a>", ajax.DSAjaxLink("~/admin/articles/edit/3", "Edit"));
            Assert.Contains("<img alt=\"View\" src=\"/Images/38.png\" />", ajax.DSAjaxLink("~/a", "details"));
            Assert.Equal("UNKNOWN TYPE OF IMAGE LINK!", ajax.DSAjaxLink("~/a", "print"));
            // Unlike DSAjaxLink, the submit waits behind a confirmation prompt, and the image has
            // no alt text.
            Assert.Equal("<a href=\"/admin/articles/delete/3\" onclick=\"javascript:Utils.showConfirmationMessage(&#39;Are you sure you want to delete this record?&#39;, function(){ DS.Ajax.Submit(&#39;/admin/articles/delete/3&#39;); }); return false;\"><img src=\"/Images/05.png\" /></a>", ajax.DeleteActionLink("~/admin/articles/delete/3"));

            // This helper knows "delete" but not "details", so its set of texts differs from
            // DSAjaxLink's.
            var link = ajax.DSActionLink("~/admin/articles/delete/3", "delete");
            Assert.StartsWith("<a href=\"/admin/articles/delete/3\"", link);
            Assert.Contains("DS.Ajax.OnSuccess", link);
            Assert.EndsWith("><img alt=\"Delete\" src=\"/Images/05.png\" /></a>", link);
            Assert.Equal("UNKNOWN TYPE OF IMAGE LINK!", ajax.DSActionLink("~/a", "details"));

            // The href comes from the routes: action "Create" and id 4 from the arguments, and
            // controller "Shop" from the current route data.
            link = ajax.ImageActionLink("/Images/01.png", "Add", "Create", new { id = 4 }, new AjaxOptions());
            Assert.StartsWith("<a href=\"/Shop/Create/4\"", link);
            Assert.EndsWith("><img alt=\"Add\" src=\"/Images/01.png\" /></a>", link);
        }
    }
}
