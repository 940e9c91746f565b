/*
 * Admin list, edit, save and delete actions for articles, all going through one ArticleRepository.
 * Every result passes through SafeView or the JSON failure helper, so a POST always gets JSON.
 * LoggingFilter on the class guards every action. Save and Delete also need AuthenticationFilter,
 * which the MVC tests show turning away Demo users.
 */
using System;
using System.Web.Mvc;
using DS;
using DS.ActionFilterAttributes;
using DS.Models;
using DS.Repositories;

namespace Example.Controllers
{
    /// <summary>
    /// Admin pages for articles: GET gives the page, POST (DS.Ajax.Submit) the partial as JSON.
    /// </summary>
    [LoggingFilter]
    public class ArticlesController : BaseController
    {
        readonly ArticleRepository articles = new ArticleRepository();

        public ActionResult Index(int page = 1)
        {
            ViewBag.Page = page;
            return SafeView("Index", articles.GetList(page));
        }

        public ActionResult Edit(int? id)
        {
            // With no id, the form starts from a new article that is already marked active.
            return SafeView("Edit", id.HasValue ? articles.GetItemById(id.Value) : new ArticleModel { IsActive = true });
        }

        /// <summary>
        /// ValidateInput(false) lets the posted article carry HTML, such as the editor's Body,
        /// which request validation would reject.
        /// </summary>
        [HttpPost, AuthenticationFilter, ValidateInput(false)]
        public ActionResult Save(ArticleModel model)
        {
            if (ModelState.IsValid)
            {
                try
                {
                    articles.Update(model);
                    // After a save the list is fetched without a page argument, unlike Index,
                    // which passes the requested page.
                    return SafeView("Index", articles.GetList());
                }
                catch (Exception ex)
                {
                    // A repository failure becomes a "System error" model-state entry, and the
                    // edit form comes back with the posted values.
                    AddSystemError(ModelState, ex);
                }
            }
            return SafeView("Edit", model);
        }

        [HttpPost, AuthenticationFilter]
        public ActionResult Delete(int id)
        {
            try
            {
                // False from Delete means no article had that id, so a failure message is returned
                // instead of the list.
                if (articles.Delete(id))
                    return SafeView("Index", articles.GetList());
                return JsonResultFailure("The article was not found.");
            }
            catch (Exception ex)
            {
                return JsonResultFailure(ex.Message);
            }
        }
    }
}
