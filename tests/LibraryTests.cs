/*
 * Tests DS helper code and model validation. The helpers are MD5 hashing, URL text, string
 * shortening and the HTML error list. The validation rules cover UserModel through its own
 * Validate method, and RegisterModel and ChangePasswordModel through their attributes via
 * Validator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DS.Common;
using DS.Extensions;
using DS.Libraries;
using DS.Models;
using Xunit;

namespace DS.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void GetMD5HashGivesLowerCaseHex()
        {
            // The digest must come out as lowercase hexadecimal; Assert.Same checks that Instance
            // always returns one shared object.
            Assert.Equal("5f933566e6a228758725650790720349", MD5.Instance.GetMD5Hash("password"));
            Assert.Same(MD5.Instance, MD5.Instance);
        }

        [Fact]
        public void TextForUrlJoinsWordsWithUnderscores()
        {
            // The ampersand, comma and spaces between words collapse into single underscores, and
            // letter case and digits are kept.
            Assert.Equal("Rings_Pearls_2011", Utils.TextForUrl("Rings & Pearls, 2011"));
        }

        [Fact]
        public void SafeSubStringCutsOnlyPastLengthPlusOne()
        {
            // With length 8, the 10-character string becomes its first 8 characters plus "...".
            // The 9-character string, exactly length plus one, comes back whole.
            Assert.Equal("abcdefgh...", "abcdefghij".SafeSubString(8));
            Assert.Equal("abcdefghi", "abcdefghi".SafeSubString(8));
        }

        [Fact]
        public void ExceptionWrapperListsEveryMessage()
        {
            var ex = new ExceptionWrapper(new List<Error> { new Error("a", "first"), new Error("b", "second") });
            Assert.Equal("<ul><li>first</li><li>second</li></ul>", ex.ToString());
        }

        static List<ValidationResult> Validate(object model)
        {
            var results = new List<ValidationResult>();
            // Passing true checks every validation attribute; with false, Validator would check
            // only Required.
            Validator.TryValidateObject(model, new ValidationContext(model, null, null), results, true);
            return results;
        }

        [Fact]
        public void UserModelValidateCollectsEveryFailingField()
        {
            // A 101-character Name, no DisplayName or Password, and a malformed Email give exactly
            // these four members, in the order Validate yields them.
            var user = new UserModel { Name = new string('n', 101), Email = "not an email" };
            var members = user.Validate(null).SelectMany(r => r.MemberNames).ToList();
            Assert.Equal(new[] { "Name", "DisplayName", "Email", "Password" }, members);

            user = new UserModel { Name = "ann", DisplayName = "Ann", Email = "ann@shop.com", Password = "secret" };
            Assert.Empty(user.Validate(null));
        }

        [Fact]
        public void RegisterModelChecksLengthAndConfirmation()
        {
            // "abc" is one character under the minimum of 4, and "abd" differs from it, so both
            // messages are expected together.
            var model = new RegisterModel { UserName = "ann", DisplayName = "Ann", Email = "ann@shop.com", Password = "abc", ConfirmPassword = "abd" };
            var errors = Validate(model).Select(r => r.ErrorMessage).ToList();
            Assert.Contains("Password should contain 4-50 chars.", errors);
            Assert.Contains("The password and confirmation password do not match.", errors);

            model.Password = model.ConfirmPassword = "abcd";
            Assert.Empty(Validate(model));
        }

        [Fact]
        public void ChangePasswordModelAllowsAtMostSixCharacters()
        {
            // Seven characters fail only NewPassword, since the confirmation matches; six
            // characters pass.
            var model = new ChangePasswordModel { OldPassword = "old", NewPassword = "1234567", ConfirmPassword = "1234567" };
            Assert.Equal(new[] { "NewPassword" }, Validate(model).SelectMany(r => r.MemberNames));

            model.NewPassword = model.ConfirmPassword = "123456";
            Assert.Empty(Validate(model));
        }
    }
}
