/*
 * Normalises, validates and splits phone numbers for the two supported country codes, +1 and +44.
 * Format keeps only digits and a leading plus, lets a +1 or +44 prefix in the number override the
 * given code, and drops a leading 0 for +44 or a leading 1 for +1. It then accepts only 10
 * remaining digits. The partial validator checks text as it is typed against a per-code regex and
 * length limit held in PhoneNumberInfo. The full validator checks a finished number against a
 * stricter pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Chat.Core.Helpers
{
    public static class PhoneNumberUtil
    {
        public const string BadPhoneNumberString = "Invalid Phone Number";
        /// <summary>
        /// Keyed by country code, and unknown codes make the indexer throw KeyNotFoundException.
        /// MaxLength is the length of the full form, the code plus 10 digits: 12 for +1 and 13 for
        /// +44.
        /// </summary>
        private static Dictionary<string, PhoneNumberInfo> CountryCodePhoneInfo = new Dictionary<string, PhoneNumberInfo>()
        {
            { "+1", new PhoneNumberInfo(@"^((\+)||(\+1)||(\+1\d{1,10})||\d{1,10})$", "(^\\+1\\d{10}$)", 12) },
            { "+44", new PhoneNumberInfo(@"^((\+)||(\+44)||(\+44(?!0)\d{1,10})||\d{1,10})$", "(^\\+44(?!0)\\d{10}$)", 13) },
        };

        /// <summary>
        /// Example: "+44 (0)12 3456 7890" becomes "+4401234567890", loses "+44" and the leading 0,
        /// and returns "+441234567890". "1 (555) 123-4567" with no code returns "+15551234567".
        /// Null comes back when the digits left are not exactly 10.
        /// </summary>
        public static string Format(string number, string countryCode)
        {
            string myNumber = GetNumber(number);
            string myCode = (string.IsNullOrEmpty(countryCode)) ? "+1" : countryCode;
            // The given code is checked before the number's own prefix can replace it, so an
            // unsupported code throws even when the number starts with +44 or +1.
            if (!ValidCountryCode(myCode))
            {
                throw new ArgumentException("Country Code passed to PhoneNumberUtil::Format is invalid");
            }

            if (myNumber.StartsWith("+44"))
            {
                myCode = "+44";
                myNumber = myNumber.Remove(0, 3);
            }
            else if (myNumber.StartsWith("+1"))
            {
                myCode = "+1";
                myNumber = myNumber.Remove(0, 2);
            }

            if (myCode == "+44")
            {
                if (myNumber.StartsWith("0"))
                {
                    myNumber = myNumber.Remove(0, 1);
                }

            }
            else if (myNumber.StartsWith("1"))
            {
                myNumber = myNumber.Remove(0, 1);
            }

            if (myNumber.Length != 10)
            {
                return null;
            }

            string formattedNumber;
            switch (myCode)
            {
                case "+44":
                    formattedNumber = "+44" + myNumber;
                    break;

                case "+1":
                    formattedNumber = "+1" + myNumber;
                    break;
                default: formattedNumber = null;
                    break;
            }

            return formattedNumber;
        }

        private static bool ValidCountryCode(string countryCode)
        {
            if (countryCode == "+44" || countryCode == "+1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps digits, and keeps a plus only as the first kept character. A null number throws on
        /// Length.
        /// </summary>
        private static string GetNumber(string number)
        {
            char[] nameResult = new char[number.Length];
            int length = 0;
            foreach (char current in number)
            {
                if (current >= '0' && current <= '9')
                {
                    nameResult[length] = current;
                    length++;
                }
                else if (current == '+' && length == 0)
                {
                    nameResult[length] = current;
                    length++;
                }
            }
            return new string(nameResult, 0, length);
        }

        /// <summary>
        /// Returns the value to keep in an input field: the new text if it passes, otherwise the
        /// previous text or empty. Blank input gives an empty string. An unsupported code throws
        /// KeyNotFoundException because the code is not checked here.
        /// </summary>
        public static string ValidatePartialPhoneNumber(this string newValue, string currentValue, string countryCode)
        {
            string code = string.IsNullOrWhiteSpace(countryCode) ? "+1" : countryCode;

            if (!string.IsNullOrWhiteSpace(newValue))
                return ValidatePartialPhoneNumberInternal(CountryCodePhoneInfo[code], newValue, currentValue);
            else 
                return string.Empty;
        }

        /// <summary>
        /// Returns an empty string when the value is blank or matches. It returns
        /// BadPhoneNumberString only when the value fails and throwIfNotValid is set; an invalid
        /// value itself causes no exception.
        /// </summary>
        public static string ValidateFullPhoneNumber(this string value, string countryCode, bool throwIfNotValid = false)
        {
            string code = string.IsNullOrWhiteSpace(countryCode) ? "+1" : countryCode;

            if (!ValidCountryCode(code))
            {
                throw new ArgumentException("Country Code passed to PhoneNumberUtil::ValidateFullPhoneNumber is invalid");
            }

            if (!string.IsNullOrWhiteSpace(value))
                return ValidateFullPhoneNumberInternal(value, CountryCodePhoneInfo[code].FullNumberPattern, throwIfNotValid);
            else
                return string.Empty;
        }

        private static string ValidateFullPhoneNumberInternal(string value, string pattern, bool throwIfNotValid = false)
        {
            bool isMatch = false;
            if (!string.IsNullOrWhiteSpace(value))
            {
                isMatch = Regex.IsMatch(value, pattern, RegexOptions.Singleline);
            }

            if (throwIfNotValid && !isMatch)
            {
                return BadPhoneNumberString;
            }
            return string.Empty;
        }

        private static string ValidatePartialPhoneNumberInternal(PhoneNumberInfo phoneNumberInfo, string newValue, string currentValue)
        {
            var result = string.Empty;
            // Text longer than the full form is cut to MaxLength before matching, so extra typed
            // characters are dropped rather than failing the whole input.
            if (newValue.Length > phoneNumberInfo.MaxLength)
                newValue = newValue.Substring(0, phoneNumberInfo.MaxLength);

            bool isMatch = Regex.IsMatch(newValue, phoneNumberInfo.PartialPhonePattern, RegexOptions.Singleline);
            // On a failed match the old text is kept when it is shorter than the new text: "+12"
            // followed by "+12a" returns "+12". When the old text is at least as long, the result
            // is empty.
            if (!isMatch 
            && currentValue != null 
            && currentValue.Length >= newValue.Length)
                currentValue = string.Empty;
            result = isMatch ? newValue : currentValue;

            return result;
        }

        /// <summary>
        /// Defaults to +1 for blank numbers and for any number without a +44 or +1 prefix.
        /// </summary>
        public static string GetCountryCodeFromPhoneNumber(string phone)
        {
            if (!string.IsNullOrWhiteSpace(phone))
            {
                if (phone.StartsWith("+44"))
                    return "+44";
                else if (phone.StartsWith("+1"))
                    return "+1";
            }

            return "+1";
        }

        /// <summary>
        /// Blank input gives an empty string, and a number without a known prefix comes back
        /// unchanged.
        /// </summary>
        public static string GetPhoneNumberWithoutCountryCode(this string phone)
        {
            if (!string.IsNullOrWhiteSpace(phone))
            {
                if (phone.StartsWith("+44"))
                {
                    return phone.Substring("+44".Length);
                }
                else if (phone.StartsWith("+1"))
                {
                    return phone.Substring("+1".Length);
                }
                else
                {
                    return phone;
                }
            }
            return string.Empty;
        }

        public static string GetCountryCodeNameFromCountryCode(string countryCode)
        {
            // Reverse lookup: returns the key of the first supported country whose value equals
            // the code.
            return ChatConstants.SupportedCountries.FirstOrDefault(x => x.Value == countryCode).Key;
        }
    }

    internal class PhoneNumberInfo
    {
        public string PartialPhonePattern { get; set; }

        public string FullNumberPattern { get; set; }

        public int MaxLength { get; set; }

        public PhoneNumberInfo(string partialPattern, string fullPattern, int maxLength)
        {
            PartialPhonePattern = partialPattern;
            FullNumberPattern = fullPattern;
            MaxLength = maxLength;
        }
    }
}
