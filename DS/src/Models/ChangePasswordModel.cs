/*
 * Binds a password change form: current and new passwords are required, and the confirmation must
 * equal the new password.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace DS.Models
{
    public class ChangePasswordModel
    {
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Current password")]
        public string OldPassword { get; set; }

        /// <summary>
        /// StringLength(6) sets a maximum only: a 7-character new password fails, a 1-character one
        /// passes.
        /// </summary>
        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "New password")]
        [StringLength(6)]
        public string NewPassword { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "Confirm new password")]
        [System.Web.Mvc.Compare("NewPassword", ErrorMessage = "The new password and confirmation password do not match.")]
        public string ConfirmPassword { get; set; }
    }
}
