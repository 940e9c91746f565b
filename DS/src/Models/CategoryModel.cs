/*
 * Carries one category with a required name, an optional parent given by id and name, a product
 * count and child categories for a tree.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DS.Models
{
    public class CategoryModel : DS.Bases.BaseEntity, IValidatableObject
    {
        [Required]
        [Display(Name = "Category Name")]
        public string CategoryName { get; set; }

        [Display(Name="Parent Category Name")]
        public string ParentCategoryName { get; set; }
        [Display(Name = "Parent Category")]
        public int? ParentCategoryId { get; set; }

        public int TotalProducts { get; set; }

        /// <summary>
        /// Adds no checks of its own, so only the attribute rules apply.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            return new List<ValidationResult>();
        }

        /// <summary>
        /// Starts empty, so children can be appended without a null check.
        /// </summary>
        public List<CategoryModel> Child = new List<CategoryModel>();
    }

}
