/*
 * Maps article rows in the DSE context to ArticleModel objects and back, with create-or-update,
 * delete, single lookup and name-ordered paging. Update goes through
 * Getds_ArticleFromArticleModel. That method either loads and edits the tracked row, or builds a
 * new row with Id -1, and that -1 then tells Update whether to add the row before SaveChanges.
 * Reads turn each row into one model through ConvertToModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DS.DataModel;
using DS.Bases;
using DS.Common;
using DS.Models;
using DS.Interfaces;

namespace DS.Repositories{
    public class ArticleRepository:BaseRepository, IArticleRepository
      { 

        #region IBaseMidel



        /// <summary>
        /// Returns the same item it was given. For a new article, its Id is filled in from the
        /// entity after the save, so q.Id is read only once SaveChanges has run.
        /// </summary>
        public ArticleModel Update(ArticleModel item)
        {
            var q = Getds_ArticleFromArticleModel(item);
            if (q.Id == -1)
            {
                _db.AddTods_Article(q);
                _db.SaveChanges();
                item.Id = q.Id;
            }
            else
            {
                
                // The row was loaded from _db and edited in place, so saving the context writes
                // the changes without attaching anything.
                _db.SaveChanges();
            }
            return item;
        }
        public bool Delete(int itemId)
        { 
            // Returns false unless exactly one row has the id. A failure while deleting or saving
            // surfaces as an Exception with the message Article:Delete instead of the original
            // error.
            var itemQuery = from i in _db.ds_Article where i.Id == itemId select i;
            List<ds_Article> qResult = itemQuery.ToList();
            if (qResult.Count() == 1)
            {
                try
                {
                    _db.ds_Article.DeleteObject(qResult[0]);
                    _db.SaveChanges();
                    return true;
                }
                catch 
                {
                    throw new Exception("Article:Delete");
                }
            }
            else
                return false;
        }

        public ArticleModel GetItemById(int id)
        {
            var itemQuery = from i in _db.ds_Article where i.Id == id select i;
            List<ds_Article> qResult = itemQuery.ToList();
            if (qResult.Count() == 1)
                return qResult[0].ConvertToModel();
            else
                return null;
        }

        

        public List<ArticleModel> GetList(int pageIndex =1, int pageSize=15)
        {
            // Page numbers start at 1: pageIndex 3 with pageSize 15 skips 30 rows and takes rows
            // 31 to 45 in ArticleName order.
            List<ds_Article> articles = (
                from q 
                    in _db.ds_Article
                orderby q.ArticleName
                select q).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

            return GetListArticleModelFromListDs_Article(articles);     
        }



        #endregion

        #region Get Model From DataEntity
        private List<ArticleModel> GetListArticleModelFromListDs_Article(List<ds_Article> entities)
        {
            List<ArticleModel> items = new List<ArticleModel>();
            foreach (ds_Article entity in entities)
                items.Add(entity.ConvertToModel());
            return items;
        }



        private ds_Article Getds_ArticleFromArticleModel(ArticleModel model)
        {
            ds_Article result;
            if (model.Id.HasValue)
            {
                result = _db.ds_Article.FirstOrDefault(d => d.Id == model.Id);
                if (result == null) throw new Exception("Article:Update");
                result.Id = model.Id.Value;
                result.ArticleName = model.ArticleName;
                result.Body = model.Body;
                result.DateAdded = model.DateAdded;
                result.IsActive = model.IsActive;

            }
            else
            {
                // Id -1 marks the row as new for Update. For a new article, DateAdded comes from
                // the clock, while an edit copies it from the model.
                result = new ds_Article { Id = -1 };
                result.ArticleName = model.ArticleName;
                result.Body = model.Body;
                result.IsActive = model.IsActive;
                result.DateAdded = DateTime.Now;
              
            }
          return result;

        }
        #endregion



    }
}
