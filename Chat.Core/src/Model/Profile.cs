/*
 * Extends Contact with the user's own account data: email, phone, password, security question and
 * answer, organization-driven settings and presence. Properties marked [Ignore] are left out of
 * the SQLite mapping and live only in memory, while unmarked ones are stored. Each Is...Valid
 * method checks its fields and both adds and clears entries in one shared ErrorHelper under the
 * field-name constants, so calling it again after edits updates HasErrors. Phone state lives in
 * _phone, and CountryCode, PhoneDisplay and PhoneWithValidation each derive from it or rewrite it
 * through PhoneNumberUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Chat.Core.Helpers;
using Chat.Core.Resources;
using Cirrious.MvvmCross.Community.Plugins.Sqlite;

namespace Chat.Core.Model
{
    public partial class Profile : Contact, IEquatable<Profile>
     {
        /// <summary>
        /// Error text used for empty first and last names; the other validators take their text
        /// from LocalizedResources.
        /// </summary>
        private const string InvalidFirstName = "Invalid first name";
        public const string FirstNameErrorText = "Please enter valid first name to proceed";

        private const string InvalidLastName = "Invalid last name";
        public const string LastNameErrorText = "Please enter valid last name to proceed";

        public const string PhoneErrorText = "Please enter valid phone number to proceed";
        public const string UnknownErrorText = "Sorry, the profile is invalid or this phone number is already taken.";
        public const string NetworkErrorText = "Any profile change will be lost once you leave profile screen.";

        /// <summary>
        /// Keys under which Errors stores messages; each matches the name of the property it
        /// describes, such as EMail or SecurityQuestionKey.
        /// </summary>
        public const string FirstNameField = "FirstName";
        public const string LastNameField = "LastName";
        public const string PhoneField = "Phone";
        public const string EmailField = "EMail";
        public const string PhoneDisplayField = "PhoneDisplay";
        public const string SecurityQuestionKeyField = "SecurityQuestionKey";
        public const string SecurityAnswerField = "SecurityAnswer";
        public const string PasswordField = "Password";
        public const string ConfirmPasswordField = "ConfirmPassword";
        /// <summary>
        /// A SecurityQuestionKey equal to exactly this value turns the security question off, as
        /// read by IsSecurityQuestionEnabled.
        /// </summary>
        public const string SecurityQuestionNotApplicable = "not_applicable";

        /// <summary>
        /// The name setters cut input to these 40-character limits, and IsPasswordsValid rejects
        /// passwords shorter than 8.
        /// </summary>
        private const int FirstNameLengthLimit = 40;
        private const int LastNameLengthLimit = 40;
        private const byte MinPasswordLength = 8;

        private string _phone;

        private string _password;
        [Ignore]
        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged(() => Password);
            }
        }

        private string _confirmPassword;
        [Ignore]
        public string ConfirmPassword
        {
            get { return _confirmPassword; }
            set
            {
                _confirmPassword = value;
                RaisePropertyChanged(() => ConfirmPassword);
            }
        }

        [Ignore]
        public bool IsPasswordChanged
        {
            // True when either password box holds anything, even when the two differ.
            get { return Password.HasValue() || ConfirmPassword.HasValue(); }
        }

        private bool _securityQuestionChanged;
        [Ignore]
        public bool SecurityQuestionChanged
        {
            get { return _securityQuestionChanged; }
            set
            {
                _securityQuestionChanged = value;
                RaisePropertyChanged("SecurityQuestionChanged");
            }
        }

        /// <summary>
        /// Holds the key and answer pair; SecurityAnswer reads from it and writes through it.
        /// </summary>
        [Ignore]
        public SecurityAnswer SavedSecurityAnswer { get; set; }

        [Ignore]
        public bool IsSecurityQuestionEnabled
        {
            get
            {
                // A null or empty key still counts as enabled, so only the exact value
                // not_applicable disables the question.
                return SecurityQuestionKey.IsNullOrEmpty()
                       || !string.Equals(SecurityQuestionKey, SecurityQuestionNotApplicable);
            }
        }

        private string _securityQuestionKey;

        public string SecurityQuestionKey
        {
            get { return _securityQuestionKey; }
            set
            {
                _securityQuestionKey = value;
                RaisePropertyChanged(() => SecurityQuestionKey);
            }
        }
        
        [Ignore]
        public bool IsSecurityAnswerChanged
        {
            // True only when the question is enabled and an answer has been entered.
            get { return IsSecurityQuestionEnabled && SecurityAnswer.HasValue(); }
        }

        [Ignore]
        public string SecurityAnswer
        {
            get { return SavedSecurityAnswer != null ? SavedSecurityAnswer.answer : null; }
            set
            {
                // Created lazily on the first write, taking the key current at that moment; later
                // changes to SecurityQuestionKey do not update the key stored here.
                var savedAnswer = SavedSecurityAnswer ?? new SecurityAnswer { key = _securityQuestionKey };
                SavedSecurityAnswer = savedAnswer;
                SavedSecurityAnswer.answer = value;
            }
        }

        private bool _awayOn;

        private readonly HashSet<char> specialCharacters = new HashSet<char>
                    {
                        '!',
                        '@',
                        '#',
                        '$',
                        '%',
                        '^',
                        '&',
                        '*',
                        '(',
                        ')',
                    };

        /// <summary>
        /// Compares the account fields held here, then defers to Contact for the rest; other must
        /// not be null, because its members are read directly.
        /// </summary>
        public bool Equals(Profile other)
        {
            return 
                   EMail == other.EMail &&
                   Phone == other.Phone &&
                   SecurityQuestionKey == other.SecurityQuestionKey &&
                   SecurityAnswer == other.SecurityAnswer &&
                   base.Equals(other);
         }

        public override string ToString()
        {
            return "p{0}. {1}".FormatEx(UserId, Name);
        }

        private ErrorHelper _errors;

        [Ignore]
        public ErrorHelper Errors { get { _errors = _errors ?? new ErrorHelper(); return _errors; } }

        /// <summary>
        /// Returns true at once, without touching Errors, when the question is disabled. With
        /// checkAnswer false, an empty answer is accepted and its errors are cleared. The answer
        /// and the key are checked independently, so one call can record two errors.
        /// </summary>
        public bool IsSecurityQuestionValid(bool checkAnswer = true)
        {
            var isValid = true;
            if(!IsSecurityQuestionEnabled) return isValid;
            if(SecurityAnswer.IsNullOrWhiteSpace() && checkAnswer)
            {
                isValid = false;
                Errors.AddError(SecurityAnswerField, LocalizedResources.Registration_Error_SecurityQuestionAnswerEmpty);
            }
            else
                Errors.RemoveAllErrors(SecurityAnswerField);

            if (SecurityQuestionKey.IsNullOrWhiteSpace())
            {
                isValid = false;
                Errors.AddError(SecurityQuestionKeyField, LocalizedResources.Registration_Error_SecurityQuestionKeyEmpty);
            }
            else
                Errors.RemoveAllErrors(SecurityQuestionKeyField);

            return isValid;
        }

        /// <summary>
        /// Checks both names even when the first fails, so both errors can be recorded in one call.
        /// </summary>
        public bool IsFirstAndLastNameValid()
        {
            bool isValid = true;
            if(FirstName.IsNullOrWhiteSpace())
            {
                isValid = false;
                Errors.AddError(FirstNameField, InvalidFirstName);
            }
            else
                Errors.RemoveAllErrors(FirstNameField);

            if(LastName.IsNullOrWhiteSpace())
            {
                isValid = false;
                Errors.AddError(LastNameField, InvalidLastName);
            }
            else
                Errors.RemoveAllErrors(LastNameField);

            return isValid;
        }

        public bool IsEmailValid()
        {
            var isValid = true;

            if(EMail.IsNullOrWhiteSpace())
            {
                isValid = false;
                Errors.AddError(EmailField, LocalizedResources.Registration_Error_EmailEmpty);
            }
            else
                Errors.RemoveAllErrors(EmailField);

            return isValid;
        }

        /// <summary>
        /// Runs its checks in order: empty, shorter than 8, then strength, and records only the
        /// first failure. The match with ConfirmPassword is checked only when those pass, and its
        /// error also goes under PasswordField. For example, "abcdefgh" has 8 letters and no other
        /// character, so it fails strength, while "abcdefg1" passes and must then equal
        /// ConfirmPassword.
        /// </summary>
        public bool IsPasswordsValid()
        {
            var isValid = true;

            if(Password.IsNullOrWhiteSpace())
            {
                isValid = false;
                Errors.AddError(PasswordField, LocalizedResources.Registration_Error_PasswordEmpty);
            }
            else if(Password.Length < MinPasswordLength)
            {
                isValid = false;
                Errors.AddError(PasswordField, LocalizedResources.Registration_Error_PasswordLength);
            }            
            else if(!IsPasswordStrengthEnough(Password))
            {
                isValid = false;
                Errors.AddError(PasswordField, LocalizedResources.Registration_Error_PasswordNotSecure);
            }
            else
            {
                // Clears earlier password errors, including a previous mismatch, before the
                // mismatch check below runs again.
                Errors.RemoveAllErrors(PasswordField);
            }

            if(isValid && !string.Equals(Password, ConfirmPassword))
            {
                isValid = false;
                Errors.AddError(PasswordField, LocalizedResources.Registration_Error_PasswordNotMatch);
            }

            return isValid;
        }

        /// <summary>
        /// Examples: "12345678" fails for lack of a letter, "abcdefg!" passes, and a space counts
        /// as a non-letter.
        /// </summary>
        private static bool IsPasswordStrengthEnough(string password)
        {
            // Strong enough when letters are mixed with digits or symbols.
            return password.Any(char.IsLetter) && password.Any(c => !char.IsLetter(c));
        }

        public bool IsPhoneValid()
        {
            // A null or empty error string from PhoneNumberUtil means valid; otherwise that string
            // itself becomes the recorded phone error.
            var error = PhoneNumberUtil.ValidateFullPhoneNumber(_phone, CountryCode, true);
            var isValid = error.IsNullOrEmpty();
            if(isValid)
            {
                Errors.RemoveAllErrors(PhoneField);
            }
            else
            {
                Errors.AddError(PhoneField, error);
            }

            return isValid;
        }

        public string EMail { get; set; }
        
        [Ignore]
        public string CountryCode
        {
            get
            {
                // Recomputed from _phone on every read, and empty when there is no phone.
                return _phone.IsNullOrWhiteSpace() ? string.Empty : PhoneNumberUtil.GetCountryCodeFromPhoneNumber(_phone);
            }
        }

        [Ignore]
        public string CountryCodeName { get { return PhoneNumberUtil.GetCountryCodeNameFromCountryCode(CountryCode); } }

        [Ignore]
        public string PhoneDisplay
        {
            get
            {
                if (_phone.HasValue())
                {
                    // Reading this has a side effect. It rewrites Phone as CountryCode followed by
                    // the national part, which raises Phone's change only when that text differs.
                    var displayStr = PhoneNumberUtil.GetPhoneNumberWithoutCountryCode(_phone);
                    Phone = CountryCode + displayStr;
                    return displayStr;
                }
                
                return String.Empty;
            }
        }

        public string Phone
        {
            get { return _phone; }
            set
            {
                // Raises only on a real change, so the rewrite in PhoneDisplay fires no event when
                // the value is already in that form.
                if(_phone != value)
                {
                    _phone = value;
                    RaisePropertyChanged(()=>Phone);
                }
            }
        }

        [Ignore]
        public string PhoneWithValidation
        {
            get { return _phone; }
            set
            {
                // CountryCode is computed from the previous _phone before the assignment. The
                // result goes straight into _phone, bypassing the Phone setter's change check, and
                // both Phone and PhoneDisplay are then announced.
                _phone = PhoneNumberUtil.ValidatePartialPhoneNumber(value, _phone, CountryCode);
                RaiseChanges("Phone;PhoneDisplay");
            }
        }

        [Ignore]
        public string FirstNameWithValidation
        {
            get { return FirstName; }
            // Input longer than 40 characters keeps only its first 40, so a 45-character name
            // loses its last 5; a null value throws on Length.
            set { FirstName= value.Length <= FirstNameLengthLimit ? value : value.Substring(0, FirstNameLengthLimit);}
        }


        [Ignore]
        public string LastNameWithValidation
        {
            get { return LastName; }
            set { LastName = value.Length <= LastNameLengthLimit ? value : value.Substring(0, LastNameLengthLimit); }
        }

        public string PrivateKey { get; set; }

        /// <summary>
        /// Reflects whatever the validators last recorded; reading it runs no validation.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                return Errors.HasErrors;         
            }
        }

        [Ignore]
        public PresenceSettings PresenceSettings { get; set; }

        /// <summary>
        /// These settings carry no [Ignore] mark, so they are part of the stored profile.
        /// </summary>
        public DateTime LastEnforceRetentionRun { get; set; }
        
        public int MessageRetentionInDays { get; set; }
        
        public bool EnforcePasscode { get; set; }

        public bool DirectoryAccess { get; set; }

        public bool VideoCallDisabled { get; set; }

        public bool ClosedNetworkEnabled { get; set; }

        public bool PhotoAccessAllowed { get; set; }

        public int PasscodeTimeoutInMinutes { get; set; }

        /// <summary>
        /// IsActiveDirectoryEnabled and IsFreeUser are exact opposites: a null or empty
        /// Organizations array makes the user free.
        /// </summary>
        [Ignore]
        public bool IsActiveDirectoryEnabled { get { return Organizations != null && Organizations.Length != 0; } }

        [Ignore]
        public bool IsFreeUser { get { return Organizations == null || Organizations.Length == 0; } }

        public bool AwayOn
        {
            get { return _awayOn; }
            set
            {
                // Raises only on a real change.
                if (_awayOn != value)
                {
                    _awayOn = value;
                    RaisePropertyChanged(()=>AwayOn);
                }
            }
        }

        /// <summary>
        /// Only PresenceSettings and the saved answer are copied on their own; the other reference
        /// fields, including Errors, stay shared with the original.
        /// </summary>
        public Profile DeepCopy()
        {
            var copy = (Profile) MemberwiseClone();
            copy.PresenceSettings = PresenceSettings != null ? PresenceSettings.ShallowCopy() : null;
            // A fresh SecurityAnswer, so setting SecurityAnswer on the copy leaves the original's
            // answer unchanged.
            copy.SavedSecurityAnswer = SavedSecurityAnswer != null
                ? new SecurityAnswer { key = SavedSecurityAnswer.key, answer = SavedSecurityAnswer.answer }
                : null;
            return copy;
        }
    }
}
