/*
 * Defines the Entity Framework ObjectContext model for a shop database: the DSE context plus
 * entity classes for users, categories, articles, products and product images, each mapped to a
 * DiamondShopModel entity type. Callers get or add entities through the DSE context, whose object
 * sets and AddTo methods all route through the ObjectContext base class. Every scalar setter wraps
 * its assignment in ReportPropertyChanging and ReportPropertyChanged, so the context's change
 * tracking sees each edit. Navigation properties read and write relationships through the
 * RelationshipManager, using the association and role names from the model. Several entities offer
 * ConvertToModel, which copies loaded values into the DS.Models types that the rest of the program
 * uses.
 */
namespace DS.DataModel
{
    using DS.Models;
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Entity for a user account; IsReference=true on the data contract lets object graphs that
    /// share an instance serialize as references rather than as duplicated copies.
    /// </summary>
    [Serializable, DataContract(IsReference=true), EdmEntityType(NamespaceName="DiamondShopModel", Name="ds_User")]
    public class ds_User : EntityObject
    {
        private int _Id;
        private string _UserName;
        private string _DisplayName;
        private string _Email;
        private string _Password;
        private bool _IsActived;
        private string _ActivateCode;
        private int _Role;

        /// <summary>
        /// Copies the user into a UserModel. UserName becomes the model's Name, and Password and
        /// ActivateCode are not carried over. Role is formatted as its decimal text and parsed back
        /// into Enums.UserRole: for example, Role 2 becomes "2", which Enum.Parse turns into the
        /// UserRole whose underlying value is 2. Enum.Parse accepts a numeric string even when no
        /// named member has that value.
        /// </summary>
        public UserModel ConvertToModel()
        {
            return new UserModel
            {
                Id = this.Id,
                Email = this.Email,
                Name = this.UserName,
                DisplayName = this.DisplayName,
                IsActived = this.IsActived,
                Role = (Enums.UserRole)Enum.Parse(typeof(Enums.UserRole), this.Role.ToString())
            };
        }

        /// <summary>
        /// Factory that takes every non-nullable column. ActivateCode is nullable and is left null,
        /// so callers set it afterwards if it is needed.
        /// </summary>
        public static ds_User Createds_User(int id, string userName, string displayName, string email, string password, bool isActived, int role)
        {
            return new ds_User { Id = id, UserName = userName, DisplayName = displayName, Email = email, Password = password, IsActived = isActived, Role = role };
        }

        /// <summary>
        /// Entity key. Only this setter skips the change reports when the value is unchanged, so
        /// assigning the current key again never reaches the change-tracking calls.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Non-nullable string: SetValidValue with false rejects a null value with an exception
        /// before the field is written, though the changing notice has already been raised.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string UserName
        {
            get
            {
                return this._UserName;
            }
            // The changing and changed reports bracket the write so that the tracker can record
            // the old value before the new one replaces it.
            set
            {
                this.ReportPropertyChanging("UserName");
                this._UserName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("UserName");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public string DisplayName
        {
            get
            {
                return this._DisplayName;
            }
            set
            {
                this.ReportPropertyChanging("DisplayName");
                this._DisplayName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DisplayName");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Email
        {
            get
            {
                return this._Email;
            }
            set
            {
                this.ReportPropertyChanging("Email");
                this._Email = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Email");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public string Password
        {
            get
            {
                return this._Password;
            }
            set
            {
                this.ReportPropertyChanging("Password");
                this._Password = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Password");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public bool IsActived
        {
            get
            {
                return this._IsActived;
            }
            set
            {
                this.ReportPropertyChanging("IsActived");
                this._IsActived = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsActived");
            }
        }

        /// <summary>
        /// Nullable column. SetValidValue with true lets null through, unlike the other string
        /// properties of this entity.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string ActivateCode
        {
            get
            {
                return this._ActivateCode;
            }
            set
            {
                this.ReportPropertyChanging("ActivateCode");
                this._ActivateCode = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ActivateCode");
            }
        }

        /// <summary>
        /// Stored as a plain int. ConvertToModel is what maps it onto Enums.UserRole.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int Role
        {
            get
            {
                return this._Role;
            }
            set
            {
                this.ReportPropertyChanging("Role");
                this._Role = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("Role");
            }
        }
    }

    /// <summary>
    /// Category entity with a self-referencing foreign key: ParentCategoryId points at another
    /// category, exposed as ds_Category2 for the parent and ds_Category1 for the children.
    /// </summary>
    [EdmEntityType(NamespaceName="DiamondShopModel", Name="ds_Category"), Serializable, DataContract(IsReference=true)]
    public class ds_Category : EntityObject
    {
        private int _Id;
        private string _CategoryName;
        private int? _ParentCategoryId;
        private int _TotalProducts;

        /// <summary>
        /// Builds a CategoryModel from the scalar columns and adds the parent's name only when the
        /// parent entity can be reached. For example, a category with ParentCategoryId 2 whose
        /// parent is loaded gets that parent's CategoryName. If the parent cannot be reached,
        /// ParentCategoryId is still copied but ParentCategoryName stays unset.
        /// </summary>
        public CategoryModel ConvertToModel()
        {
            var convertModel = new CategoryModel
            {
                Id = this.Id,
                CategoryName = this.CategoryName,
                ParentCategoryId = this.ParentCategoryId,
                TotalProducts = this.TotalProducts
            };

            // Reading ds_Category2 can run a query when the context has lazy loading on and the
            // entity is attached. When the category is detached and the parent was never loaded,
            // the value is null and this branch is skipped.
            if (this.ds_Category2 != null)
                convertModel.ParentCategoryName = this.ds_Category2.CategoryName;

            return convertModel;
        }

        /// <summary>
        /// ParentCategoryId is nullable, so the factory leaves it null, which creates a category
        /// with no parent.
        /// </summary>
        public static ds_Category Createds_Category(int id, string categoryName, int totalProducts)
        {
            return new ds_Category
                       {
                           Id = id,
                           CategoryName = categoryName,
                           TotalProducts = totalProducts
                       };
        }

        /// <summary>
        /// Key property, guarded the same way as ds_User.Id.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false), DataMember]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string CategoryName
        {
            get
            {
                return this._CategoryName;
            }
            set
            {
                this.ReportPropertyChanging("CategoryName");
                this._CategoryName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("CategoryName");
            }
        }

        /// <summary>
        /// Nullable foreign key to the parent category. SetValidValue accepts null here, meaning
        /// the category has no parent.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public int? ParentCategoryId
        {
            get
            {
                return this._ParentCategoryId;
            }
            set
            {
                this.ReportPropertyChanging("ParentCategoryId");
                this._ParentCategoryId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ParentCategoryId");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public int TotalProducts
        {
            get
            {
                return this._TotalProducts;
            }
            set
            {
                this.ReportPropertyChanging("TotalProducts");
                this._TotalProducts = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("TotalProducts");
            }
        }

        /// <summary>
        /// Child categories: the collection end of FK_ds_Category_ParentCategoryId, holding the
        /// categories whose parent is this one.
        /// </summary>
        [EdmRelationshipNavigationProperty("DiamondShopModel", "FK_ds_Category_ParentCategoryId", "ds_Category1"), XmlIgnore, SoapIgnore, DataMember]
        public EntityCollection<ds_Category> ds_Category1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ds_Category>("DiamondShopModel.FK_ds_Category_ParentCategoryId", "ds_Category1");
            }
            // A null assignment is ignored. A non-null collection is handed to
            // InitializeRelatedCollection, which attaches it as this entity's relationship
            // collection.
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ds_Category>("DiamondShopModel.FK_ds_Category_ParentCategoryId", "ds_Category1", value);
                }
            }
        }

        /// <summary>
        /// Parent category: the reference end of the same association, under the role name
        /// "ds_Category".
        /// </summary>
        [EdmRelationshipNavigationProperty("DiamondShopModel", "FK_ds_Category_ParentCategoryId", "ds_Category"), SoapIgnore, XmlIgnore, DataMember]
        public ds_Category ds_Category2
        {
            get
            {
                // Returns the related entity held by the reference, which is null when no parent
                // is set or loaded.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Category_ParentCategoryId", "ds_Category").Value;
            }
            // Assigning through Value changes the relationship itself; assigning null detaches the
            // parent.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Category_ParentCategoryId", "ds_Category").Value = value;
            }
        }

        /// <summary>
        /// Exposes the EntityReference behind ds_Category2, so callers can use members such as Load
        /// and IsLoaded on it. Browsable(false) hides it from property grids.
        /// </summary>
        [Browsable(false), DataMember]
        public EntityReference<ds_Category> ds_Category2Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Category_ParentCategoryId", "ds_Category");
            }
            // Null is ignored. A non-null reference is attached with InitializeRelatedReference,
            // using the same association and role names as ds_Category2.
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Category_ParentCategoryId", "ds_Category", value);
                }
            }
        }

        /// <summary>
        /// Products in this category, through FK_ds_Product_CategoryId. It is the collection
        /// counterpart of ds_Product.ds_Category.
        /// </summary>
        [SoapIgnore, XmlIgnore, DataMember, EdmRelationshipNavigationProperty("DiamondShopModel", "FK_ds_Product_CategoryId", "ds_Product")]
        public EntityCollection<ds_Product> ds_Product
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ds_Product>("DiamondShopModel.FK_ds_Product_CategoryId", "ds_Product");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ds_Product>("DiamondShopModel.FK_ds_Product_CategoryId", "ds_Product", value);
                }
            }
        }
    }

    /// <summary>
    /// Object context for the model. Each connection it opens targets the "DSE" entity container,
    /// and every constructor turns on lazy loading.
    /// </summary>
    public class DSE : ObjectContext
    {
        private ObjectSet<ds_Setting> _ds_Setting;
        private ObjectSet<ds_User> _ds_User;
        private ObjectSet<ds_Product> _ds_Product;
        private ObjectSet<ds_Article> _ds_Article;
        private ObjectSet<ds_Category> _ds_Category;
        private ObjectSet<ds_ProductImage> _ds_ProductImage;

        /// <summary>
        /// "name=DSE" makes the base class read the connection string named DSE from the
        /// application configuration.
        /// </summary>
        public DSE() : base("name=DSE", "DSE")
        {
            // With lazy loading on, reading a navigation property of an attached entity can query
            // the database. The ConvertToModel methods depend on this to reach parent categories,
            // product categories and images.
            base.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Takes an explicit connection string instead of the configured one; the container name
        /// stays "DSE".
        /// </summary>
        public DSE(string connectionString) : base(connectionString, "DSE")
        {
            base.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Uses a connection that has already been built, for example to share one EntityConnection
        /// between contexts.
        /// </summary>
        public DSE(EntityConnection connection) : base(connection, "DSE")
        {
            base.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Each object set is created on first access and then cached in its field, so repeated
        /// reads on one context return the same ObjectSet. The name given to CreateObjectSet must
        /// match the entity set name in the model.
        /// </summary>
        public ObjectSet<ds_Setting> ds_Setting
        {
            get
            {
                if ((this._ds_Setting == null))
                {
                    this._ds_Setting = base.CreateObjectSet<ds_Setting>("ds_Setting");
                }
                return this._ds_Setting;
            }
        }

        /// <summary>
        /// Same create-once pattern as ds_Setting, for users.
        /// </summary>
        public ObjectSet<ds_User> ds_User
        {
            get
            {
                if ((_ds_User == null))
                {
                    _ds_User = base.CreateObjectSet<ds_User>("ds_User");
                }
                return _ds_User;
            }
        }

        /// <summary>
        /// Same create-once pattern, for products.
        /// </summary>
        public ObjectSet<ds_Product> ds_Product
        {
            get
            {
                if ((_ds_Product == null))
                {
                    _ds_Product = base.CreateObjectSet<ds_Product>("ds_Product");
                }
                return _ds_Product;
            }
        }

        /// <summary>
        /// Same create-once pattern, for articles.
        /// </summary>
        public ObjectSet<ds_Article> ds_Article
        {
            get
            {
                if ((_ds_Article == null))
                {
                    _ds_Article = base.CreateObjectSet<ds_Article>("ds_Article");
                }
                return _ds_Article;
            }
        }

        /// <summary>
        /// Same create-once pattern, for categories.
        /// </summary>
        public ObjectSet<ds_Category> ds_Category
        {
            get
            {
                if ((_ds_Category == null))
                {
                    _ds_Category = base.CreateObjectSet<ds_Category>("ds_Category");
                }
                return _ds_Category;
            }
        }

        /// <summary>
        /// Same create-once pattern, for product images.
        /// </summary>
        public ObjectSet<ds_ProductImage> ds_ProductImage
        {
            get
            {
                if ((_ds_ProductImage == null))
                {
                    _ds_ProductImage = base.CreateObjectSet<ds_ProductImage>("ds_ProductImage");
                }
                return _ds_ProductImage;
            }
        }

        /// <summary>
        /// Each AddTo method hands the entity to AddObject under its entity set name. The entity is
        /// tracked as added and is only inserted when the context saves its changes.
        /// </summary>
        public void AddTods_Setting(ds_Setting ds_Setting)
        {
            base.AddObject("ds_Setting", ds_Setting);
        }

        /// <summary>
        /// Adds a user under the "ds_User" entity set, as described for AddTods_Setting.
        /// </summary>
        public void AddTods_User(ds_User ds_User)
        {
            base.AddObject("ds_User", ds_User);
        }

        public void AddTods_Product(ds_Product ds_Product)
        {
            base.AddObject("ds_Product", ds_Product);
        }

        public void AddTods_Article(ds_Article ds_Article)
        {
            base.AddObject("ds_Article", ds_Article);
        }

        /// <summary>
        /// Adds a category under "ds_Category"; a parent can be set beforehand through ds_Category2
        /// or ParentCategoryId.
        /// </summary>
        public void AddTods_Category(ds_Category ds_Category)
        {
            base.AddObject("ds_Category", ds_Category);
        }

        public void AddTods_ProductImage(ds_ProductImage ds_ProductImage)
        {
            base.AddObject("ds_ProductImage", ds_ProductImage);
        }
    }

    /// <summary>
    /// Article entity: a named body of text with the date it was added and an active flag.
    /// </summary>
    [EdmEntityType(NamespaceName="DiamondShopModel", Name="ds_Article"), Serializable, DataContract(IsReference=true)]
    public class ds_Article : EntityObject
    {
        private int _Id;
        private string _ArticleName;
        private string _Body;
        private DateTime _DateAdded;
        private bool _IsActive;

        /// <summary>
        /// Factory that sets every column of the article, since all of them are non-nullable.
        /// </summary>
        public static ds_Article Createds_Article(int id, string articleName, string body, DateTime dateAdded, bool isActive)
        {
            return new ds_Article { Id = id, ArticleName = articleName, Body = body, DateAdded = dateAdded, IsActive = isActive };
        }

        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false), DataMember]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Non-nullable string; null is rejected by SetValidValue.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string ArticleName
        {
            get
            {
                return this._ArticleName;
            }
            set
            {
                this.ReportPropertyChanging("ArticleName");
                this._ArticleName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ArticleName");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Body
        {
            get
            {
                return this._Body;
            }
            set
            {
                this.ReportPropertyChanging("Body");
                this._Body = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Body");
            }
        }

        /// <summary>
        /// DateTime is a value type, so SetValidValue here performs no null check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public DateTime DateAdded
        {
            get
            {
                return this._DateAdded;
            }
            set
            {
                this.ReportPropertyChanging("DateAdded");
                this._DateAdded = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DateAdded");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsActive");
            }
        }

        /// <summary>
        /// Copies all five columns into an ArticleModel. DateAdded is read from the backing field,
        /// which holds the same value as the property.
        /// </summary>
        public ArticleModel ConvertToModel()
        {
            return new ArticleModel
            {
                Id = this.Id,
                DateAdded = _DateAdded,
                ArticleName = this.ArticleName,
                Body = this.Body,
                IsActive = this.IsActive

            };
        }
    }

    /// <summary>
    /// Product entity that belongs to one category through CategoryId and owns a collection of
    /// product images.
    /// </summary>
    [EdmEntityType(NamespaceName="DiamondShopModel", Name="ds_Product"), Serializable, DataContract(IsReference=true)]
    public class ds_Product : EntityObject
    {
        private int _Id;
        private string _ProductName;
        private string _DescriptionShort;
        private string _DescriptionLong;
        private DateTime _DateAdded;
        private bool _IsActive;
        private int _CategoryId;

        /// <summary>
        /// Factory for the non-nullable columns. ProductName and DescriptionShort are nullable and
        /// stay null until set.
        /// </summary>
        public static ds_Product Createds_Product(int id, string descriptionLong, DateTime dateAdded, bool isActive, int categoryId)
        {
            return new ds_Product
            {
                Id = id,
                DescriptionLong = descriptionLong,
                DateAdded = dateAdded,
                IsActive = isActive,
                CategoryId = categoryId
            };
        }

        /// <summary>
        /// Key property, guarded the same way as the other Id setters.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false), DataMember]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Nullable, unlike DescriptionLong; SetValidValue with true accepts null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public string ProductName
        {
            get
            {
                return this._ProductName;
            }
            set
            {
                this.ReportPropertyChanging("ProductName");
                this._ProductName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("ProductName");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true), DataMember]
        public string DescriptionShort
        {
            get
            {
                return this._DescriptionShort;
            }
            set
            {
                this.ReportPropertyChanging("DescriptionShort");
                this._DescriptionShort = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("DescriptionShort");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string DescriptionLong
        {
            get
            {
                return this._DescriptionLong;
            }
            set
            {
                this.ReportPropertyChanging("DescriptionLong");
                this._DescriptionLong = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("DescriptionLong");
            }
        }

        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false), DataMember]
        public DateTime DateAdded
        {
            get
            {
                return this._DateAdded;
            }
            set
            {
                this.ReportPropertyChanging("DateAdded");
                this._DateAdded = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("DateAdded");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            set
            {
                this.ReportPropertyChanging("IsActive");
                this._IsActive = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsActive");
            }
        }

        /// <summary>
        /// Foreign key to ds_Category. It is separate from the ds_Category navigation property, and
        /// both describe the same FK_ds_Product_CategoryId relationship.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int CategoryId
        {
            get
            {
                return this._CategoryId;
            }
            set
            {
                this.ReportPropertyChanging("CategoryId");
                this._CategoryId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("CategoryId");
            }
        }

        /// <summary>
        /// The product's category, through the reference end of FK_ds_Product_CategoryId. Reading
        /// it can lazily load the category while the product is attached.
        /// </summary>
        [XmlIgnore, DataMember, EdmRelationshipNavigationProperty("DiamondShopModel", "FK_ds_Product_CategoryId", "ds_Category"), SoapIgnore]
        public ds_Category ds_Category
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Product_CategoryId", "ds_Category").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Product_CategoryId", "ds_Category").Value = value;
            }
        }

        /// <summary>
        /// The EntityReference behind ds_Category. A null assignment is ignored, and a non-null one
        /// is attached with InitializeRelatedReference.
        /// </summary>
        [Browsable(false), DataMember]
        public EntityReference<ds_Category> ds_CategoryReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Product_CategoryId", "ds_Category");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ds_Category>("DiamondShopModel.FK_ds_Product_CategoryId", "ds_Category", value);
                }
            }
        }

        /// <summary>
        /// Images of the product through FK_Image_ProductId. A null assignment to the setter is
        /// ignored.
        /// </summary>
        [DataMember, SoapIgnore, XmlIgnore, EdmRelationshipNavigationProperty("DiamondShopModel", "FK_Image_ProductId", "ds_ProductImage")]
        public EntityCollection<ds_ProductImage> ds_ProductImage
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ds_ProductImage>("DiamondShopModel.FK_Image_ProductId", "ds_ProductImage");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ds_ProductImage>("DiamondShopModel.FK_Image_ProductId", "ds_ProductImage", value);
                }
            }
        }

        /// <summary>
        /// Builds a ProductModel from the scalar columns, then adds category details and one
        /// ProductImageModel per related image. For example, a product with two images in a
        /// category named X yields a model with that category's Id and name X, and two Images
        /// entries with their Id, ImageName and ProductId.
        /// </summary>
        public ProductModel ConvertToModel()
        {
            var item = new ProductModel
            {
                Id = this.Id,
                DateAdded = this._DateAdded,
                DescriptionLong = this.DescriptionLong,
                DescriptionShort = this.DescriptionShort,
                IsActive = this.IsActive,
                ProductName = this.ProductName,
            };

            // CategoryId and CategoryName are copied only when the category entity can be reached.
            // If it cannot, both model fields keep their defaults, even though the entity's
            // CategoryId is set.
            if (this.ds_Category != null)
            {
                item.CategoryId = this.CategoryId;
                item.CategoryName = this.ds_Category.CategoryName;
            }

            // Enumerating the collection can trigger a lazy load of the images. Images are
            // appended in the order the collection yields them.
            if (this.ds_ProductImage != null)
            {
                foreach(var x in this.ds_ProductImage)
                {
                    var image = new ProductImageModel
                                    {
                                        Id = x.Id,
                                        ImageName = x.ImageName,
                                        ProductId = x.ProductId
                                    };

                    item.Images.Add(image);
                }
            }

            return item;
        }
    }

    /// <summary>
    /// Product image entity: one image name tied to one product through ProductId.
    /// </summary>
    [EdmEntityType(NamespaceName="DiamondShopModel", Name="ds_ProductImage"), Serializable, DataContract(IsReference=true)]
    public class ds_ProductImage : EntityObject
    {
        private int _Id;
        private int _ProductId;
        private string _ImageName;

        /// <summary>
        /// Factory for all three columns, each of which is non-nullable.
        /// </summary>
        public static ds_ProductImage Createds_ProductImage(int id, int productId, string imageName)
        {
            return new ds_ProductImage { Id = id, ProductId = productId, ImageName = imageName };
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Foreign key to ds_Product. It mirrors the ds_Product navigation property of the
        /// FK_Image_ProductId association.
        /// </summary>
        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int ProductId
        {
            get
            {
                return this._ProductId;
            }
            set
            {
                this.ReportPropertyChanging("ProductId");
                this._ProductId = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ProductId");
            }
        }

        [DataMember, EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string ImageName
        {
            get
            {
                return this._ImageName;
            }
            set
            {
                this.ReportPropertyChanging("ImageName");
                this._ImageName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("ImageName");
            }
        }

        /// <summary>
        /// The owning product, through the reference end of FK_Image_ProductId. Assigning null
        /// through Value removes the link.
        /// </summary>
        [EdmRelationshipNavigationProperty("DiamondShopModel", "FK_Image_ProductId", "ds_Product"), XmlIgnore, DataMember, SoapIgnore]
        public ds_Product ds_Product
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Product>("DiamondShopModel.FK_Image_ProductId", "ds_Product").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Product>("DiamondShopModel.FK_Image_ProductId", "ds_Product").Value = value;
            }
        }

        /// <summary>
        /// The EntityReference behind ds_Product. Null assignments are ignored, and non-null ones
        /// are attached with InitializeRelatedReference.
        /// </summary>
        [DataMember, Browsable(false)]
        public EntityReference<ds_Product> ds_ProductReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<ds_Product>("DiamondShopModel.FK_Image_ProductId", "ds_Product");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<ds_Product>("DiamondShopModel.FK_Image_ProductId", "ds_Product", value);
                }
            }
        }
    }
}
