/*
 * Log-on form data: email and password are required, the password is marked for password input,
 * and RememberMe is optional.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;

namespace DS.Models
{
    public class LogOnModel
    {
        [Required]
        [Display(Name = "Email")]
        public string Email { get; set; }

        [Required]
        [DataType(DataType.Password)]
        [Display(Name = "Password")]
        public string Password { get; set; }

        [Display(Name = "Remember me?")]
        public bool RememberMe { get; set; }
    }
	//end of LogOnModel
}
