/*
 * Registration form data: user name, display name, email and password are required, and the
 * password must be 4 to 50 characters long.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace DS.Models
{
    public class RegisterModel
    {
        [Required]
        [Display(Name = "User name")]
        public string UserName { get; set; }

		[Display(Name = "Display Name")]
		[Required]
		public string DisplayName { get; set; }

		[Required]
		[Display(Name = "Email address")]
		[DataType(DataType.EmailAddress)]
		public string Email { get; set; }

		[Display(Name = "Password")]
		[DataType(DataType.Password)]
		[StringLength(50, MinimumLength = 4, ErrorMessage = "Password should contain 4-50 chars.")]
		[Required]
		public string Password { get; set; }

		/// <summary>
		/// ConfirmPassword is not marked Required, but Compare still fails when it differs from
		/// Password, including when it is left empty while Password is set.
		/// </summary>
		[Display(Name = "Confirm password")]
		[DataType(DataType.Password)]
		[Compare("Password", ErrorMessage = "The password and confirmation password do not match.")]
		public string ConfirmPassword { get; set; }

    }

}
