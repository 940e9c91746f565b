/*
 * Integration tests that run each repository against the database through the DSE context. They
 * cover inserts and edits through Update, paging, tree building, lookups and deletes for articles,
 * categories, products and users, and settings read through the context. The constructor empties
 * the tables, and xUnit builds a new instance for each test, so every test starts from empty
 * tables and its orderings depend only on the rows it adds. Within a test, later steps reuse ids
 * and models returned by earlier ones, so the steps must run in the order written.
 */
using System;
using System.Linq;
using DS.Common;
using DS.DataModel;
using DS.Enums;
using DS.Models;
using DS.Repositories;
using Xunit;

namespace DS.Tests
{
    public class RepositoryTests
    {
        /// <summary>
        /// Runs before every test because xUnit creates a new class instance per test. One TRUNCATE
        /// statement clears the tables so rows from another test cannot change counts, page
        /// contents or single-match lookups.
        /// </summary>
        public RepositoryTests()
        {
            using (var db = new DSE())
                db.ExecuteStoreCommand("TRUNCATE \"ds_ProductImage\", \"ds_Product\", \"ds_Category\", \"ds_Article\", \"ds_User\", \"ds_Setting\"");
        }

        [Fact]
        public void ArticlesAreAddedEditedPagedAndDeleted()
        {
            var articles = new ArticleRepository();
            // A model with no Id given to Update is inserted as a new row.
            foreach (var name in new[] { "Care", "Anniversary", "Bridal" })
                articles.Update(new ArticleModel { ArticleName = name, Body = "About " + name, IsActive = true });

            // Paging takes the page number first, counted from 1, then the page size, over rows
            // sorted by name: Anniversary, Bridal, Care split into pages of two leaves only Care
            // on page 2.
            var page = new ArticleRepository().GetList(2, 2);
            Assert.Equal("Care", page.Single().ArticleName);

            var care = page[0];
            care.Body = "Cleaning";
            // A model that already carries an Id makes Update edit that row instead of adding one.
            new ArticleRepository().Update(care);
            Assert.Equal("Cleaning", new ArticleRepository().GetItemById(care.Id.Value).Body);

            // Delete returns true when it removed a row and false when the id no longer exists,
            // rather than throwing.
            Assert.True(new ArticleRepository().Delete(care.Id.Value));
            Assert.Null(new ArticleRepository().GetItemById(care.Id.Value));
            Assert.False(new ArticleRepository().Delete(care.Id.Value));
        }

        [Fact]
        public void CategoriesFormATreeAndRefuseDeleteWhileInUse()
        {
            var categories = new CategoryRepository();
            categories.Update(new CategoryModel { CategoryName = "Rings" });
            categories.Update(new CategoryModel { CategoryName = "Necklaces" });
            var rings = categories.GetList().Single(c => c.CategoryName == "Rings");
            categories.Update(new CategoryModel { CategoryName = "Silver", ParentCategoryId = rings.Id });
            categories.Update(new CategoryModel { CategoryName = "Gold", ParentCategoryId = rings.Id });

            // Sorted names are Gold, Necklaces, Rings, Silver, so page 1 of size 2 holds Gold and
            // Necklaces. Both the list and the single lookup fill ParentCategoryName from the
            // parent row.
            var page = new CategoryRepository().GetList(1, 2);
            Assert.Equal(new[] { "Gold", "Necklaces" }, page.Select(c => c.CategoryName));
            Assert.Equal("Rings", page[0].ParentCategoryName);
            Assert.Equal("Rings", new CategoryRepository().GetItemById(page[0].Id.Value).ParentCategoryName);

            // The tree's top level holds only root categories sorted by name, each with its
            // children in Child. The child order is not asserted, hence the OrderBy.
            var tree = new CategoryRepository().GetTree();
            Assert.Equal(new[] { "Necklaces", "Rings" }, tree.Select(c => c.CategoryName));
            Assert.Empty(tree[0].Child);
            Assert.Equal(new[] { "Gold", "Silver" }, tree[1].Child.Select(c => c.CategoryName).OrderBy(n => n));

            var gold = page[0];
            gold.CategoryName = "Yellow gold";
            new CategoryRepository().Update(gold);
            Assert.Equal("Yellow gold", new CategoryRepository().GetItemById(gold.Id.Value).CategoryName);

            categories = new CategoryRepository();
            var silver = categories.GetList().Single(c => c.CategoryName == "Silver");
            // Setting the parent to null on update makes Silver a root, so it joins the top level
            // of the tree.
            silver.ParentCategoryId = null;
            categories.Update(silver);
            Assert.Equal(new[] { "Necklaces", "Rings", "Silver" }, new CategoryRepository().GetTree().Select(c => c.CategoryName));

            // Rings still has Gold as a child after Silver moved out, so deleting it must throw
            // ExceptionWrapper. Gold has no children and deletes, and deleting it again returns
            // false.
            Assert.Throws<ExceptionWrapper>(() => new CategoryRepository().Delete(rings.Id.Value));
            Assert.True(new CategoryRepository().Delete(gold.Id.Value));
            Assert.False(new CategoryRepository().Delete(gold.Id.Value));
        }

        [Fact]
        public void ProductsKeepTheirCategoryAndImages()
        {
            var categories = new CategoryRepository();
            categories.Update(new CategoryModel { CategoryName = "Rings" });
            categories.Update(new CategoryModel { CategoryName = "Pearls" });
            // GetList sorts by name, so Pearls is at index 0 and Rings at index 1.
            var rings = categories.GetList()[1];
            var pearls = categories.GetList()[0];

            var products = new ProductRepository();
            foreach (var name in new[] { "Signet", "Band" })
                products.Update(new ProductModel { ProductName = name, DescriptionShort = name, DescriptionLong = "A ring", CategoryId = rings.Id.Value });
            products.Update(new ProductModel { ProductName = "Strand", DescriptionShort = "Strand", DescriptionLong = "Pearls", CategoryId = pearls.Id.Value });

            Assert.Equal(new[] { "Band", "Signet", "Strand" }, new ProductRepository().GetList().Select(p => p.ProductName));
            // Band sorts before Signet, so First picks Band.
            var band = new ProductRepository().GetListByCategory(rings.Id.Value).First();
            Assert.Equal(new[] { "Band", "Signet" }, new ProductRepository().GetListByCategory(rings.Id.Value).Select(p => p.ProductName));

            // AddImage returns the stored image with its Id, kept so the same image can be removed
            // later.
            var image = new ProductRepository().AddImage(band.Id.Value, "front.png");
            new ProductRepository().AddImage(band.Id.Value, "side.png");
            band = new ProductRepository().GetItemById(band.Id.Value);
            Assert.Equal("Rings", band.CategoryName);
            Assert.Equal(new[] { "front.png", "side.png" }, band.Images.Select(i => i.ImageName).OrderBy(n => n));
            // RemoveImage returns the image it removed, leaving side.png as the product's only
            // image.
            Assert.Equal("front.png", new ProductRepository().RemoveImage(image.Id.Value).ImageName);
            Assert.Single(new ProductRepository().GetItemById(band.Id.Value).Images);

            // An update with CategoryId 0 keeps the stored category, Rings, while still saving the
            // new long description. A real id then moves the product to Pearls.
            band.CategoryId = 0;
            band.DescriptionLong = "A plain ring";
            new ProductRepository().Update(band);
            band = new ProductRepository().GetItemById(band.Id.Value);
            Assert.Equal(new object[] { "A plain ring", rings.Id.Value }, new object[] { band.DescriptionLong, band.CategoryId });
            band.CategoryId = pearls.Id.Value;
            new ProductRepository().Update(band);
            Assert.Equal("Pearls", new ProductRepository().GetItemById(band.Id.Value).CategoryName);

            // Band still owns side.png, so its delete must fail. Assert.Throws needs the thrown
            // type to be exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => new ProductRepository().Delete(band.Id.Value));
            // Band now belongs to Pearls, so Signet is the only product left in Rings.
            var signet = new ProductRepository().GetListByCategory(rings.Id.Value).Single();
            Assert.True(new ProductRepository().Delete(signet.Id.Value));
            Assert.Null(new ProductRepository().GetItemById(signet.Id.Value));
            // front.png was already removed, so a second removal returns null.
            Assert.Null(new ProductRepository().RemoveImage(image.Id.Value));
        }

        [Fact]
        public void UsersKeepAHashedPasswordAndAreFoundWhateverTheEmailCase()
        {
            var users = new UserRepository();
            var ann = new UserModel { Name = "ann", DisplayName = "Ann", Email = "Ann@Shop.com", Password = "chosen", IsActived = true };
            users.Update(ann);
            users.Update(new UserModel { Name = "bob", DisplayName = "Bob", Email = "bob@shop.com", IsActived = true });
            // Reads the raw table to check that neither Ann's chosen password nor the one Bob
            // signs in with is stored as plain text.
            using (var db = new DSE())
                Assert.DoesNotContain(db.ds_User.ToList(), u => u.Password == "chosen" || u.Password == "password");

            // Bob was saved with no password yet signs in with "password", so Update supplies that
            // value when none is given.
            Assert.NotNull(new UserRepository().GetUserByEmailAndPassword("bob@shop.com", "password"));
            // The email matches whatever its case. A user saved without a role reads back as
            // Unknown.
            ann = new UserRepository().GetUserByEmailAndPassword("ann@shop.COM", "chosen");
            Assert.Equal(UserRole.Unknown, ann.Role);
            // The password must match exactly: "Chosen" fails, and so does the value Bob's account
            // was given.
            Assert.Null(new UserRepository().GetUserByEmailAndPassword("ann@shop.com", "Chosen"));
            Assert.Null(new UserRepository().GetUserByEmailAndPassword("ann@shop.com", "password"));
            Assert.Null(new UserRepository().GetUserByEmail("nobody@shop.com"));

            // ann is the model returned by the lookup, so it carries the Id that makes this Update
            // an edit.
            ann.Role = UserRole.Admin;
            ann.DisplayName = "Ann Admin";
            new UserRepository().Update(ann);
            var found = new UserRepository().GetUserByEmail("ANN@SHOP.COM");
            Assert.True(found.IsAdmin);
            Assert.Equal("Ann Admin", found.DisplayName);

            // Users page by name as well: page 2 of size 1 over ann, bob holds only bob.
            Assert.Equal(new[] { "bob" }, new UserRepository().GetList(2, 1).Select(u => u.Name));
            Assert.True(new UserRepository().Delete(ann.Id.Value));
            Assert.Null(new UserRepository().GetItemById(ann.Id.Value));
            Assert.False(new UserRepository().Delete(ann.Id.Value));
        }

        [Fact]
        public void SettingsAreSavedAndReadThroughTheContext()
        {
            using (var db = new DSE())
            {
                // The setting is written straight through the context, with no repository
                // involved.
                db.AddTods_Setting(ds_Setting.Createds_Setting(0, "Theme", "smoothness"));
                db.SaveChanges();
            }
            // A second context reads the row back. The lookup uses "theme" against the stored
            // "Theme", so it passes only when the database compares names regardless of case.
            using (var db = new DSE())
                Assert.Equal("smoothness", db.ds_Setting.Single(s => s.Name == "theme").Value);
        }
    }
}
