/*
 * Maps category rows to CategoryModel objects and saves models back as rows. Update relies on
 * Getds_CategoryFromCategoryModel, which either loads and edits the tracked row or builds one with
 * Id -1 that Update then adds. The parent is set through the ds_Category2 reference. GetList and
 * GetTree eagerly include ds_Category2 and pass their rows to
 * GetListCategoryModelFromListDs_Category, which copies each row's ds_Category1 entries into
 * Child.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using DS.DataModel;
using DS.Bases;
using DS.Common;
using DS.Models;
using DS.Interfaces;

namespace DS.Repositories{
    public class CategoryRepository:BaseRepository, ICategory
      { 

        #region IBaseMidel



        /// <summary>
        /// A new category gets its Id copied back after SaveChanges. An existing one was edited
        /// while tracked by _db, so saving alone persists it.
        /// </summary>
        public CategoryModel Update(CategoryModel item)
        {
            var q = Getds_CategoryFromCategoryModel(item);
            if (q.Id == -1)
            {
                _db.AddTods_Category(q);
                _db.SaveChanges();
                item.Id = q.Id;
            }
            else
            {
                
                _db.SaveChanges();
            }
            return item;
        }

        /// <summary>
        /// Returns false unless exactly one row has the id. A failed delete is rethrown as an
        /// ExceptionWrapper holding one Error with code 1 and the inner exception's message, or the
        /// exception's own message when there is no inner one.
        /// </summary>
        public bool Delete(int itemId)
        { 
            var itemQuery = from i in _db.ds_Category where i.Id == itemId select i;
            List<ds_Category> qResult = itemQuery.ToList();
            if (qResult.Count() == 1)
            {
                try
                {
                    _db.ds_Category.DeleteObject(qResult[0]);
                    _db.SaveChanges();
                    return true;
                }
                catch (Exception ex)
                {
                    throw new ExceptionWrapper(new List<Error> { new Error("1", (ex.InnerException ?? ex).Message) });
                }
            }
            else
                return false;
        }

        public CategoryModel GetItemById(int id)
        {
            var itemQuery = from i in _db.ds_Category where i.Id == id select i;
            List<ds_Category> qResult = itemQuery.ToList();
            if (qResult.Count() == 1)
                return qResult[0].ConvertToModel();
            else
                return null;
        }



        public List<CategoryModel> GetList(int pageIndex = 1, int pageSize = 15)
        {
            // ds_Category2 is loaded with each row. Paging is 1-based, so pageIndex 2 with
            // pageSize 15 returns rows 16 to 30 by CategoryName.
            List<ds_Category> categories = (
                from q 
                    in _db.ds_Category.Include("ds_Category2")
                orderby q.CategoryName
                select q).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();

            return GetListCategoryModelFromListDs_Category(categories);     
        }

        public List<CategoryModel> GetTree()
        {
            // Roots are rows whose ds_Category2 parent is null. The whole set is returned, ordered
            // by name, without paging.
            List<ds_Category> categories = (
              from q 
                  in _db.ds_Category.Include("ds_Category2")
               where q.ds_Category2 == null select q).OrderBy(i => i.CategoryName).ToList();

            return GetListCategoryModelFromListDs_Category(categories);

        }


        #endregion

        #region Get Model From DataEntity
        private List<CategoryModel> GetListCategoryModelFromListDs_Category(List<ds_Category> entities)
        {
            List<CategoryModel> items = new List<CategoryModel>();
            CategoryModel model;
            foreach (ds_Category entity in entities)
            {
                model = entity.ConvertToModel();
                // Children come from the ds_Category1 collection. Each child is converted on its
                // own and appended to the parent model's Child list.
                if (entity.ds_Category1 != null && entity.ds_Category1.Count>0)
                {
                    foreach (ds_Category item in entity.ds_Category1)
                    {
                        model.Child.Add(item.ConvertToModel());
                    } 
                }
                items.Add(model);
            }
            return items;
        }



        private ds_Category Getds_CategoryFromCategoryModel(CategoryModel model)
        {
            ds_Category result;
            if (model.Id.HasValue)
            {
                result = _db.ds_Category.FirstOrDefault(d => d.Id == model.Id);
                if (result == null) throw new Exception("Category:Update");
                result.Id = model.Id.Value;
                result.CategoryName = model.CategoryName;
            }
            else
            {
                result = new ds_Category { Id = -1 };
                result.CategoryName = model.CategoryName;
            }


            // A parent id is resolved to the parent row itself, and First throws when no row has
            // that id. Without a parent id, ParentCategoryId is cleared, so an edit can detach a
            // category from its parent.
            if (model.ParentCategoryId.HasValue)
            {
                result.ds_Category2 = _db.ds_Category.Where(i => i.Id == model.ParentCategoryId).First();
            }
            else
                result.ParentCategoryId = null;


            return result; 
        }


        #endregion



    }
}
