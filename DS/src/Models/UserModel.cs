/*
 * Carries one user account with attribute-checked name, display name, email and password, plus a
 * role and two flags. Each role property compares Role to a single value, so Unknown makes all
 * three false.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DS.Enums;

namespace DS.Models
{
    public class UserModel : DS.Bases.BaseEntity, IValidatableObject
    {
        [Display(Name = "Account")]
        [Required]
        [StringLength(100)]
        public string Name { get; set; }

        [Display(Name = "Display Name")]
        [Required]
        [StringLength(100)]
        public string DisplayName { get; set; }

        [Display(Name = "Email")]
        [Required]
        [RegularExpression(@"^[\w-\.]{1,}\@([\w]{1,}\.){1,}[a-z]{2,4}$")]
        [StringLength(100)]
        public string Email { get; set; }

        [Display(Name = "Password")]
        [StringLength(100)]
        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        /// <summary>
        /// Defaults to Unknown, so a new model passes none of the role checks below.
        /// </summary>
        public UserRole Role { get; set; }
        public bool IsActived { get; set; }
        public bool IsRegistration { get; set; }

        public bool IsAdmin
        {
            get
            {
                return UserRole.Admin == Role ;
            }
        }

        public bool IsDemo
        {
            get
            {
                return UserRole.Demo == Role;
            }
        }

        public bool IsUser
        {
            get
            {
                return UserRole.User == Role;
            }
        }

        

        /// <summary>
        /// Replaces the incoming context with a fresh one for each property, naming that member,
        /// and collects every attribute failure into one list.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            var result = new List<ValidationResult>();
            

            validationContext = new ValidationContext(this, null, null);
            validationContext.MemberName = "Name";
            Validator.TryValidateProperty(Name, validationContext, result);


            validationContext = new ValidationContext(this, null, null);
            validationContext.MemberName = "DisplayName";
            Validator.TryValidateProperty(DisplayName, validationContext, result);

            validationContext = new ValidationContext(this, null, null);
            validationContext.MemberName = "Email";
            Validator.TryValidateProperty(Email, validationContext, result);

            validationContext = new ValidationContext(this, null, null);
            validationContext.MemberName = "Password";
            Validator.TryValidateProperty(Password, validationContext, result);

            // This is empty when all four properties pass; a null Email fails only Required and
            // adds one result.
            return result;
        }
    }

    
}
