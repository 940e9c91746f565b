/*
 * Article entity for forms: the title and content are required, and the Display names set each
 * field's label. Id comes from BaseEntity. Validate adds no checks beyond the attributes and
 * returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations;
using DS.Bases;

namespace DS.Models
{
	public class ArticleModel :BaseEntity, IValidatableObject
	{
		[Display(Name = "Title")]
		[Required]
		public string ArticleName { get; set; }

		[Required]
		[Display(Name = "Content")]
		public string Body { get; set; }

		[Display(Name = "Date Added")]
		public DateTime DateAdded { get; set; }

		[Display(Name = "Is Active")]
		public bool IsActive { get; set; }

		public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
		{
			return new List<ValidationResult>();
		}
	}
	//end of ArticleModel
}
