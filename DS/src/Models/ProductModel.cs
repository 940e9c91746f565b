/*
 * Product entity for forms with a required name, short and long descriptions and category id, plus
 * a category name, date added, active flag and image list. Id comes from BaseEntity, and Validate
 * returns no extra results.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using DS.Bases;
using DS.Libraries;

namespace DS.Models
{
	public class ProductModel: BaseEntity, IValidatableObject
	{
		[Required]
		public string ProductName { get; set; }
		[Required]
		public string DescriptionShort { get; set; }
		[Required]
		public string DescriptionLong { get; set; }
		[Required]
		[Display(Name = "Category")]
		public int CategoryId { get; set; }
		/// <summary>
		/// Images is a field set to an empty list, so it is not null on a new product; being a
		/// field rather than a property, default model binding does not fill it.
		/// </summary>
		public List<ProductImageModel> Images = new List<ProductImageModel>();

		public string CategoryName { get; set; }

		public DateTime DateAdded { get; set; }

		public bool IsActive { get; set; }

		public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			return new List<ValidationResult>();
		}
	}
	//end of ProductModel

}
