/*
 * Checks the input validation helpers: PhoneNumberUtil formatting, partial and full phone checks,
 * splitting a number into country code and rest, the e-mail test, the Profile and
 * RegistrationProfile field rules, and ErrorHelper. Profile checks record failures in the
 * profile's Errors, so each test reads both the boolean result and the message stored for the
 * field. That message disappears once the field is valid. Among the codes tried, +1 and +44 are
 * supported and +33 is refused.
 */
using System;
using System.Linq;
using Chat.Core.Helpers;
using Chat.Core.Model;
using Chat.Core.Resources;
using Xunit;

namespace Chat.Core.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// This password passes every password rule in these tests.
        /// </summary>
        const string Strong = "Abcdef12!xyz";

        /// <summary>
        /// "(0)20 7946 0000" with +44 loses the bracketed 0 and the separators, leaving 2079460000
        /// after the code. A null code falls back to +1. A number already starting with + keeps its
        /// own code over the one passed. A + between digits is dropped. Five digits give null,
        /// since ten are needed after the code.
        /// </summary>
        [Theory]
        [InlineData("(0)20 7946 0000", "+44", "+442079460000")]
        [InlineData("15551234567", "+1", "+15551234567")]
        [InlineData("555-123-4567", null, "+15551234567")]
        [InlineData("+44 20 7946 0000", "+1", "+442079460000")]
        [InlineData("+1 555 123 4567", "+44", "+15551234567")]
        [InlineData("555+123+4567", "+1", "+15551234567")]
        [InlineData("12345", "+1", null)]
        public void Format_NormalisesToCodeAndTenDigits(string number, string code, string expected)
        {
            Assert.Equal(expected, PhoneNumberUtil.Format(number, code));
        }

        [Fact]
        public void Format_RejectsUnsupportedCountryCode()
        {
            // The passed code is checked even when the number carries its own supported +1.
            Assert.Throws<ArgumentException>(() => PhoneNumberUtil.Format("+15551234567", "+33"));
        }

        /// <summary>
        /// The result replaces the field's text. "+1555" is kept. "abc" and a blank give "".
        /// "+155512345678", one digit too many, is cut to "+15551234567". With a null code "555" is
        /// kept. "+440" comes back as "+44".
        /// </summary>
        [Theory]
        [InlineData("+1555", "+155", "+1", "+1555")]
        [InlineData("abc", "+1555", "+1", "")]
        [InlineData("+155512345678", "+1555", "+1", "+15551234567")]
        [InlineData("555", "55", null, "555")]
        [InlineData(" ", "+1", "+1", "")]
        [InlineData("+440", "+44", "+44", "+44")]
        public void ValidatePartialPhoneNumber_KeepsTypedTextOnlyWhileItFits(string newValue, string current, string code, string expected)
        {
            Assert.Equal(expected, newValue.ValidatePartialPhoneNumber(current, code));
        }

        /// <summary>
        /// A valid number returns "". A short number returns "" when reporting is off. A +44 number
        /// checked against +1 returns BadPhoneNumberString. An empty value counts as no error.
        /// </summary>
        [Theory]
        [InlineData("+15551234567", "+1", true, "")]
        [InlineData("+1555", "+1", false, "")]
        [InlineData("+442079460000", "+1", true, PhoneNumberUtil.BadPhoneNumberString)]
        [InlineData("", "+1", true, "")]
        public void ValidateFullPhoneNumber_ReportsBadNumberOnlyWhenAsked(string value, string code, bool report, string expected)
        {
            Assert.Equal(expected, value.ValidateFullPhoneNumber(code, report));
        }

        [Fact]
        public void ValidateFullPhoneNumber_RejectsUnsupportedCountryCode()
        {
            Assert.Throws<ArgumentException>(() => "+15551234567".ValidateFullPhoneNumber("+33"));
        }

        /// <summary>
        /// The code comes from the + prefix. A number without one and a null number both give +1,
        /// and a null number gives "" as the rest.
        /// </summary>
        [Theory]
        [InlineData("+442079460000", "+44", "2079460000")]
        [InlineData("+15551234567", "+1", "5551234567")]
        [InlineData("5551234567", "+1", "5551234567")]
        [InlineData(null, "+1", "")]
        public void CountryCodeSplit(string phone, string code, string rest)
        {
            Assert.Equal(code, PhoneNumberUtil.GetCountryCodeFromPhoneNumber(phone));
            Assert.Equal(rest, PhoneNumberUtil.GetPhoneNumberWithoutCountryCode(phone));
        }

        /// <summary>
        /// An unsupported code gives a null name here instead of the exception Format throws.
        /// </summary>
        [Theory]
        [InlineData("+44", "United Kingdom")]
        [InlineData("+33", null)]
        public void CountryCodeName(string code, string expected)
        {
            Assert.Equal(expected, PhoneNumberUtil.GetCountryCodeNameFromCountryCode(code));
        }

        /// <summary>
        /// Dots, + and hyphens are accepted, but a host without a dot fails. Null gives false
        /// without throwing.
        /// </summary>
        [Theory]
        [InlineData("a.b+c@x-y.co.uk", true)]
        [InlineData("user@host", false)]
        [InlineData(null, false)]
        public void IsEmail(string value, bool expected)
        {
            Assert.Equal(expected, value.IsEmail());
        }

        [Fact]
        public void Profile_NamesErrorsAddedThenCleared()
        {
            // A blank first name fails and is recorded on FirstNameField only. The valid rerun
            // clears it, so HasErrors turns false.
            var profile = new Profile { FirstName = " ", LastName = "Doe" };

            Assert.False(profile.IsFirstAndLastNameValid());
            Assert.Equal(Profile.FirstNameField, profile.Errors.GetFirstErrorFieldName());
            Assert.Null(profile.Errors.GetErrors(Profile.LastNameField));

            profile.FirstName = "John";
            Assert.True(profile.IsFirstAndLastNameValid());
            Assert.False(profile.HasErrors);
        }

        /// <summary>
        /// Each failing case breaks one rule: null is empty, "Ab1!" matches its confirmation but is
        /// too short, and Strong with a different confirmation does not match.
        /// </summary>
        [Theory]
        [InlineData(null, null, "Registration_Error_PasswordEmpty")]
        [InlineData("Ab1!", "Ab1!", "Registration_Error_PasswordLength")]
        [InlineData(Strong, "other", "Registration_Error_PasswordNotMatch")]
        [InlineData(Strong, Strong, null)]
        public void Profile_PasswordRules(string password, string confirm, string resource)
        {
            var profile = new Profile { Password = password, ConfirmPassword = confirm };

            Assert.Equal(resource == null, profile.IsPasswordsValid());
            // The expected text is read by reflection from the LocalizedResources property named
            // in the case, so it follows the current resources. A valid pair leaves "".
            var expected = resource == null ? string.Empty : typeof(LocalizedResources).GetProperty(resource).GetValue(null);
            Assert.Equal(expected, profile.Errors.GetFirstErrorMessage(Profile.PasswordField));
        }

        /// <summary>
        /// A key equal to SecurityQuestionNotApplicable is valid even when the answer is checked. A
        /// real key without an answer fails only when checkAnswer is true. A null key fails even
        /// unchecked. Each failure marks one of the two fields.
        /// </summary>
        [Theory]
        [InlineData(Profile.SecurityQuestionNotApplicable, null, true, true, 0)]
        [InlineData("pet", null, true, false, 1)]
        [InlineData("pet", null, false, true, 0)]
        [InlineData(null, null, false, false, 1)]
        [InlineData("pet", "Rex", true, true, 0)]
        public void Profile_SecurityQuestionRules(string key, string answer, bool checkAnswer, bool valid, int errorFields)
        {
            var profile = new Profile { SecurityQuestionKey = key };
            if (answer != null) profile.SecurityAnswer = answer;

            Assert.Equal(valid, profile.IsSecurityQuestionValid(checkAnswer));
            Assert.Equal(errorFields, new[] { Profile.SecurityAnswerField, Profile.SecurityQuestionKeyField }.Count(f => profile.Errors.GetErrors(f) != null));
        }

        /// <summary>
        /// No code is passed in, so the phone is checked against the code in its own prefix: a +44
        /// number passes here, although a check against +1 refuses it.
        /// </summary>
        [Theory]
        [InlineData("+442079460000", true)]
        [InlineData("+1555", false)]
        public void Profile_PhoneCheckedAgainstItsOwnCountryCode(string phone, bool valid)
        {
            var profile = new Profile { Phone = phone };

            Assert.Equal(valid, profile.IsPhoneValid());
            Assert.Equal(valid ? string.Empty : PhoneNumberUtil.BadPhoneNumberString, profile.Errors.GetFirstErrorMessage(Profile.PhoneField));
        }

        [Fact]
        public void Profile_PhoneWithValidationAndDisplay()
        {
            var profile = new Profile { Phone = "+44" };

            // The validated setter runs the typed text through the partial check, so "+440" is
            // stored as "+44". The full number then splits into display digits, code and country
            // name.
            profile.PhoneWithValidation = "+440";
            Assert.Equal("+44", profile.Phone);

            profile.PhoneWithValidation = "+442079460000";
            Assert.Equal("2079460000", profile.PhoneDisplay);
            Assert.Equal("+44", profile.CountryCode);
            Assert.Equal("United Kingdom", profile.CountryCodeName);
        }

        [Fact]
        public void Profile_NamesCutToForty()
        {
            // The validated setter cuts a 45-character name to 40 and leaves a short name as
            // given.
            var profile = new Profile { FirstNameWithValidation = new string('a', 45), LastNameWithValidation = "Doe" };

            Assert.Equal(40, profile.FirstName.Length);
            Assert.Equal("Doe", profile.LastName);
        }

        [Fact]
        public void RegistrationProfile_UserNameRequired()
        {
            // A user name of only spaces counts as empty.
            var profile = new RegistrationProfile { UserName = "  " };

            Assert.False(profile.IsUserNameValid());
            Assert.Equal(LocalizedResources.QuickRegistration_Error_UserNameEmpty, profile.Errors.GetFirstErrorMessage(RegistrationProfile.UserNameProperty));

            profile.UserName = "jdoe";
            Assert.True(profile.IsUserNameValid());
            Assert.False(profile.HasErrors);
        }

        [Fact]
        public void ErrorHelper_ErrorsBeforeWarningsNoDuplicates()
        {
            // Field a gets a warning, then the same error twice, which is stored once; field b
            // gets an error.
            var errors = new ErrorHelper();
            errors.AddError("a", "warn", true);
            errors.AddError("a", "err", false);
            errors.AddError("a", "err", false);
            errors.AddError("b", "other", false);

            // The error of a comes first although its warning was added first. GetErrors lists
            // each field's errors before its warnings, field by field, so b's error follows a's
            // warning.
            Assert.Equal("err", errors.GetFirstErrorMessage("a"));
            Assert.Equal(new[] { "err", "warn", "other" }, errors.GetErrors().Cast<string>());
            // An unknown field gives the first message over all fields, while GetErrors for it is
            // null.
            Assert.Equal("err", errors.GetFirstErrorMessage("missing"));
            Assert.Null(errors.GetErrors("missing"));

            // Removing both messages of a drops the field, so b becomes the first field with an
            // error.
            errors.RemoveError("a", "err");
            errors.RemoveError("a", "warn");
            Assert.Null(errors.GetErrors("a"));
            Assert.Equal("b", errors.GetFirstErrorFieldName());
        }
    }
}
