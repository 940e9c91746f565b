using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects.DataClasses;
using DS.DataModel;

[assembly: EdmSchema]
[assembly: EdmRelationship("DiamondShopModel", "FK_ds_Category_ParentCategoryId", "ds_Category", RelationshipMultiplicity.ZeroOrOne, typeof(ds_Category), "ds_Category1", RelationshipMultiplicity.Many, typeof(ds_Category), true)]
[assembly: EdmRelationship("DiamondShopModel", "FK_ds_Product_CategoryId", "ds_Category", RelationshipMultiplicity.One, typeof(ds_Category), "ds_Product", RelationshipMultiplicity.Many, typeof(ds_Product), true)]
[assembly: EdmRelationship("DiamondShopModel", "FK_Image_ProductId", "ds_Product", RelationshipMultiplicity.One, typeof(ds_Product), "ds_ProductImage", RelationshipMultiplicity.Many, typeof(ds_ProductImage), true)]
