/*
 * Stores and reads products and their images through the shared _db context inherited from
 * BaseRepository, converting between ds_Product entities and ProductModel objects. Update sends
 * every save through Getds_ProductFromProductModel, which either loads and overwrites the tracked
 * entity or builds a new one marked with Id -1, so one SaveChanges call covers both cases. List
 * reads return products one page at a time, ordered by name, and convert each entity with
 * ConvertToModel. Delete and RemoveImage act only when exactly one row matches, and they rethrow
 * failures as plain exceptions tagged with the entity and action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DS.Models;
using DS.DataModel;

namespace DS.Repositories
{
    public class ProductRepository : BaseRepository, DS.Interfaces.IProductRepository
    {
        public ProductModel Update(ProductModel item)
        {
            ds_Product d = Getds_ProductFromProductModel(item);
            // Id -1 is the marker set on a new entity. An existing entity is already tracked by
            // the context with its fields overwritten, so it only needs SaveChanges.
            if (d.Id == -1)
            {
                _db.AddTods_Product(d);
                _db.SaveChanges();
                // The key generated on insert is copied back, so the caller's model gains its Id.
                item.Id = d.Id;
            }
            else
                _db.SaveChanges();

            return item;
        }
        public bool Delete(int itemId)
        {
            List<ds_Product> d = _db.ds_Product.Where(i => i.Id == itemId).ToList();
            // Returns false when no row has the given Id.
            if (d.Count() == 1)
            {
                try
                {
                    _db.ds_Product.DeleteObject(d[0]);
                    _db.SaveChanges();
                    return true;
                }
                catch
                {
                    // Only the tag reaches the caller, because the caught exception is not
                    // attached here.
                    throw new Exception("Product:Delete");
                }
            }
            return false;
        }
        public ProductModel GetItemById(int id)
        {
            // Include loads the ds_ProductImage navigation in the same query as the product.
            List<ds_Product> d = _db.ds_Product.Include("ds_ProductImage").Where(i => i.Id == id).ToList();
            if (d.Count() == 1)
                return d[0].ConvertToModel();

            return null;
        }
        public List<ProductModel> GetList(int pageIndex = 1, int pageSize = 15)
        {
            // pageIndex starts at 1, so page 3 with size 15 skips 30 rows and takes rows 31 to 45.
            // Ordering by name before Skip keeps the pages consistent.
            List<ds_Product> entities = _db.ds_Product.OrderBy(i=>i.ProductName).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return GetListProductModelFromListDs_Product(entities);
        }
        public List<ProductModel> GetListByCategory(int catId, int pageIndex = 1, int pageSize = 15)
        {
            // Uses the same paging as GetList, limited to products whose category Id equals catId.
            List<ds_Product> entities = _db.ds_Product.OrderBy(i => i.ProductName).Where(p=>p.ds_Category.Id==catId).Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            return GetListProductModelFromListDs_Product(entities);
        }

        private List<ProductModel> GetListProductModelFromListDs_Product(List<ds_Product> entities)
        {
            List<ProductModel> models = new List<ProductModel>();
            foreach (ds_Product e in entities)
                models.Add(e.ConvertToModel());

            return models;
        }

        private ds_Product Getds_ProductFromProductModel(ProductModel model)
        {
            ds_Product d;
            if (model.Id.HasValue)
            {
                // Update fails with "Product:Update" when the model carries an Id that no row has.
                d = _db.ds_Product.Where(i => i.Id == model.Id).FirstOrDefault();
                if (d == null) throw new Exception("Product:Update");
                d.Id = model.Id.Value;
                d.ProductName = model.ProductName;
                d.DescriptionShort = model.DescriptionShort;
                d.DescriptionLong = model.DescriptionLong;
                d.IsActive = model.IsActive;
            }
            else
            {
                // Update checks for -1 to decide whether to insert, and DateAdded is set only when
                // the product is created.
                d = new ds_Product() { Id = -1 };
                d.DescriptionShort = model.DescriptionShort;
                d.DescriptionLong = model.DescriptionLong;
                d.IsActive = model.IsActive;
                d.ProductName = model.ProductName;
                d.DateAdded = DateTime.Now;
            }
            // A CategoryId of zero or less, or one with no matching category row, leaves the
            // category as it was, or unset for a new product.
            if (model.CategoryId > 0)
            {
                IQueryable<ds_Category> category = _db.ds_Category.Where(i => i.Id == model.CategoryId);
                if (category.Count() > 0)
                    d.ds_Category = category.First();
            }
            return d;
        }

        public ProductImageModel RemoveImage(int Id)
        {
            List<ds_ProductImage> img = _db.ds_ProductImage.Where(i => i.Id == Id).ToList();
            if (img.Count() == 1)
            {
                try
                {
                    // Id and ImageName are copied before deletion so the returned model still
                    // holds them after the row is gone.
                    ProductImageModel m = new ProductImageModel() { Id = img[0].Id, ImageName = img[0].ImageName };
                    _db.ds_ProductImage.DeleteObject(img[0]);
                    _db.SaveChanges();
                    return m;
                }
                catch
                {
                    throw new Exception("ProductImage:Delete");
                }
            }
            return null;
        }

        public ProductImageModel AddImage(int productId, string imageName)
        {
            try
            {
                // productId is not checked here, so any failure on save is wrapped as
                // "ProductImage:Add".
                ds_ProductImage d = new ds_ProductImage() { ImageName = imageName, ProductId = productId };
                _db.AddTods_ProductImage(d);
                _db.SaveChanges();
                // d.Id holds the key generated by SaveChanges.
                return new ProductImageModel() { Id = d.Id, ImageName = d.ImageName };
            }
            catch (Exception ex)
            {
                // The cause goes on as the inner exception.
                throw new Exception("ProductImage:Add", ex);
            }
        }
    }
}
