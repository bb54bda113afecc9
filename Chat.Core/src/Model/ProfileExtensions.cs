/*
 * Converts between the local Profile model, the server's ProfileData and the upload and
 * registration request types. It also serializes organizations to and from a delimited string kept
 * in OrganizationsInternal, and merges previously known values into profiles.
 * UpdateAndMergeProfile drives a refresh: it fetches from IChatService, checks the result with
 * HasValue, saves it through IDataService, then fills blanks through MergeWithSavedValues before
 * passing the profile to the caller's setter. Organizations are written by ToOrganizationsDBString
 * and read back by ToOrganizations and ToOrganization. The dialog helpers resolve IDeviceService
 * and IDialogService from the Mvx container.
 */
using System;
using System.Linq;
using Chat.Core.Exceptions;
using Chat.Core.Helpers;
using Chat.Core.Interfaces;
using Chat.Core.Resources;

using Cirrious.CrossCore;

namespace Chat.Core.Model
{
    public static class ProfileExtensions
    {
        /// <summary>
        /// Overwrites the profile's server-backed fields from newData in place.
        /// OrganizationsInternal gets the ToOrganizationsDBString form, and ClosedNetworkEnabled is
        /// derived from the same array. Fields it does not name, such as DbId, emails, phones and
        /// the saved security answer, keep their values.
        /// </summary>
        public static void Update(this Profile current, ProfileData newData)
        {
            current.UserId = newData.id;
            current.FirstName = newData.first_name;
            current.LastName = newData.last_name;
            current.EMail = newData.email;
            current.Title = newData.title;
            current.Location = newData.location;
            current.Url = newData.url;
            current.Phone = newData.phone;
            current.AwayOn = newData.in_presence;
            current.PrivateKey = newData.private_key;
            current.SharedKey = newData.shared_key;
            current.OrganizationsInternal = newData.organizations.ToOrganizationsDBString();
            current.SecurityQuestionKey = newData.security_question_key;
            current.ClosedNetworkEnabled = newData.organizations.IsClosedNetworkEnabled();
        }

        /// <summary>
        /// Copies one local profile onto another field by field, including DbId. Password, the
        /// change flags and SavedSecurityAnswer are not in the list, so the target keeps its own
        /// values for them.
        /// </summary>
        public static void UpdateProfile(this Profile current, Profile newData)
        {
            current.DbId = newData.DbId;
            current.UserId = newData.UserId;
            current.IsRegisteredUser = newData.IsRegisteredUser;
            current.FirstName = newData.FirstName;
            current.LastName = newData.LastName;
            current.Title = newData.Title;
            current.Location = newData.Location;
            current.EmailsInternal = newData.EmailsInternal;
            current.PhonesInternal = newData.PhonesInternal;
            current.DigestHashSet = newData.DigestHashSet;
            current.OrganizationsInternal = newData.OrganizationsInternal;
            current.Url = newData.Url;
            current.SharedKey = newData.SharedKey;
            current.AppName = newData.AppName;
            current.TemporaryContact = newData.TemporaryContact;
            current.SecurityQuestionKey = newData.SecurityQuestionKey;
            current.Phone = newData.Phone;
            current.AwayOn = newData.AwayOn;
            current.EMail = newData.EMail;
            current.PrivateKey = newData.PrivateKey;
            current.ClosedNetworkEnabled = newData.ClosedNetworkEnabled;
        }

        /// <summary>
        /// Builds a new Profile from server data with the same mapping as Update. Properties it
        /// does not name stay at their defaults.
        /// </summary>
        public static Profile Convert(this ProfileData profile)
        {
            return new Profile
                {
                    UserId = profile.id,
                    FirstName = profile.first_name,
                    LastName = profile.last_name,
                    EMail = profile.email,
                    Title = profile.title,
                    Location = profile.location,
                    Url = profile.url,
                    Phone = profile.phone,
                    AwayOn = profile.in_presence,
                    PrivateKey = profile.private_key,
                    SharedKey = profile.shared_key,
                    OrganizationsInternal = profile.organizations.ToOrganizationsDBString(),
                    SecurityQuestionKey = profile.security_question_key,
                    ClosedNetworkEnabled = profile.organizations.IsClosedNetworkEnabled(),
                };
        }

        /// <summary>
        /// Maps a profile back to server data. Organizations are parsed from OrganizationsInternal,
        /// so a null or blank string becomes an empty array. ClosedNetworkEnabled is not written,
        /// because on the server side it is derived from the organizations array.
        /// </summary>
        public static ProfileData Convert(this Profile profile)
        {
            return new ProfileData
                {
                    id = profile.UserId,
                    first_name = profile.FirstName,
                    last_name = profile.LastName,
                    email = profile.EMail,
                    title = profile.Title,
                    organizations = profile.OrganizationsInternal.ToOrganizations(),
                    location = profile.Location,
                    url = profile.Url,
                    phone = profile.Phone,
                    in_presence = profile.AwayOn,
                    private_key = profile.PrivateKey,
                    shared_key = profile.SharedKey,
                    security_question_key = profile.SecurityQuestionKey,
                };
        }

        /// <summary>
        /// Chooses the upload type from the two change flags. The combined case must be tested
        /// first; otherwise a profile with both changes would fall into a single-change branch and
        /// drop the other value. With neither flag set, only the common fields from
        /// FillDataFromProfile are sent.
        /// </summary>
        public static ProfileDataUpload ConvertToUpload(this Profile profile)
        {
            if (profile.IsSecurityAnswerChanged && profile.IsPasswordChanged)
            {
                return new PasswordAndQuestionProfileDataUpload
                    {
                        security_question = profile.SavedSecurityAnswer,
                        password = profile.Password
                    }.FillDataFromProfile(profile);
            }

            if (profile.IsSecurityAnswerChanged)
            {
                return new QuestionProfileDataUpload
                    {
                        security_question = profile.SavedSecurityAnswer,
                    }.FillDataFromProfile(profile);
            }

            if (profile.IsPasswordChanged)
            {
                return new PasswordProfileDataUpload
                    {
                        password = profile.Password,
                    }.FillDataFromProfile(profile);
            }

            return new ProfileDataUpload().FillDataFromProfile(profile);
        }

        /// <summary>
        /// Writes the shared profile fields into data and returns the same instance, which lets the
        /// branches above chain it onto their object initializers. The private, shared and security
        /// question keys are not copied here.
        /// </summary>
        public static ProfileDataUpload FillDataFromProfile(this ProfileDataUpload data, Profile profile)
        {
            data.id = profile.UserId;
            data.first_name = profile.FirstName;
            data.last_name = profile.LastName;
            data.email = profile.EMail;
            data.title = profile.Title;
            data.organizations = profile.OrganizationsInternal.ToOrganizations();
            data.location = profile.Location;
            data.url = profile.Url;
            data.phone = profile.Phone;
            data.in_presence = profile.AwayOn;
            return data;
        }

        /// <summary>
        /// Maps registration input, including the user name, password and saved security answer,
        /// into a quick-register upload. Title, location and organizations are not sent.
        /// </summary>
        public static QuickRegisterProfileDataUpload ConvertToUpload(this RegistrationProfile profile)
        {
            return new QuickRegisterProfileDataUpload
                {
                    id = profile.UserId,
                    first_name = profile.FirstName,
                    last_name = profile.LastName,
                    email = profile.EMail,
                    url = profile.Url,
                    phone = profile.Phone,
                    security_question = profile.SavedSecurityAnswer,
                    username = profile.UserName,
                    password = profile.Password
                };
        }

        /// <summary>
        /// Returns null for a null or empty array. Otherwise it joins "id|name" pairs with ";", so
        /// ids a and b named X and Y give "a|X;b|Y". With only two fields per entry, ToOrganization
        /// would turn each entry of this form into a default OrganizationData.
        /// </summary>
        public static string ToOrganizationsDisplayString(this OrganizationData[] source)
        {
            if (source == null || source.Length == 0)
            {
                return null;
            }

            var result = source.Select(o => string.Format("{0}|{1}", o.id, o.name));
            return string.Join(";", result.ToArray());
        }

        /// <summary>
        /// Writes nine fields per organization in a fixed order that ToOrganization reads back by
        /// position. Booleans format as True or False, which bool.Parse accepts. Null or empty
        /// input gives null. Nothing escapes "|" or ";", so field values must not contain them.
        /// Example: id 7, name Ops, timeout 5, policy 0, passcode on and the rest off give
        /// "7|Ops|5|0|True|False|False|False|False".
        /// </summary>
        public static string ToOrganizationsDBString(this OrganizationData[] source)
        {
            if (source == null || source.Length == 0)
            {
                return null;
            }

            var result = source.Select(
                o =>
                    string.Format(
                        "{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}",
                        o.id,
                        o.name,
                        o.client_passcode_timeout_in_minutes,
                        o.client_retention_policy,
                        o.client_passcode,
                        o.directory_enabled,
                        o.video_disabled,
                        o.closed_network,
                        o.photo_access));
            return string.Join(";", result.ToArray());
        }

        /// <summary>
        /// Null or whitespace input yields an empty array, never null, so an organization list
        /// stored as null comes back as an empty array. Empty segments between ";" separators are
        /// dropped before each entry is parsed.
        /// </summary>
        public static OrganizationData[] ToOrganizations(this string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                return new OrganizationData[] { };
            }

            var organizations = source.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);

            return organizations.Select(o => o.ToOrganization()).ToArray();
        }

        /// <summary>
        /// Builds one organization from a "|"-separated entry by position. Only entries with 7, 8
        /// or 9 fields are mapped; any other count returns an OrganizationData with default values.
        /// int.Parse and bool.Parse throw FormatException on malformed fields, and nothing here
        /// catches it.
        /// </summary>
        public static OrganizationData ToOrganization(this string source, bool isDisplay = true)
        {
            var result = new OrganizationData();

            // Empty fields, for example an empty name, are kept so later fields stay in place and
            // the count still matches.
            var data = source.Split(
                new[] { '|' },
                StringSplitOptions.None);

            // With seven fields, closed_network and photo_access are absent and keep their default
            // values.
            if (data.Length == 7)
            {
                result = new OrganizationData
                    {
                        id = data[0],
                        name = data[1],
                        client_passcode_timeout_in_minutes = int.Parse(data[2]),
                        client_retention_policy = int.Parse(data[3]),
                        client_passcode = bool.Parse(data[4]),
                        directory_enabled = bool.Parse(data[5]),
                        video_disabled = bool.Parse(data[6])
                    };
            }
            else if (data.Length == 8)
            {
                // With eight fields, closed_network is added and photo_access keeps its default.
                result = new OrganizationData
                    {
                        id = data[0],
                        name = data[1],
                        client_passcode_timeout_in_minutes = int.Parse(data[2]),
                        client_retention_policy = int.Parse(data[3]),
                        client_passcode = bool.Parse(data[4]),
                        directory_enabled = bool.Parse(data[5]),
                        video_disabled = bool.Parse(data[6]),
                        closed_network = bool.Parse(data[7])
                    };
            }
            else if (data.Length == 9)
            {
                // Nine fields is the full layout that ToOrganizationsDBString writes.
                result = new OrganizationData
                    {
                        id = data[0],
                        name = data[1],
                        client_passcode_timeout_in_minutes = int.Parse(data[2]),
                        client_retention_policy = int.Parse(data[3]),
                        client_passcode = bool.Parse(data[4]),
                        directory_enabled = bool.Parse(data[5]),
                        video_disabled = bool.Parse(data[6]),
                        closed_network = bool.Parse(data[7]),
                        photo_access = bool.Parse(data[8])
                    };
            }

            return result;
        }

        /// <summary>
        /// Returns false for a null profile. Otherwise it returns true when the first name, last
        /// name or phone is blank. It also returns true when the security question key is blank and
        /// the login type is neither Unknown nor has any SSOLoginPages bit set, so SSO and unknown
        /// login types do not require a security question.
        /// </summary>
        public static bool ShouldGoToSignup(this Profile profile)
        {
            return profile != null
                   && (string.IsNullOrWhiteSpace(profile.FirstName) || string.IsNullOrWhiteSpace(profile.LastName)
                       || string.IsNullOrWhiteSpace(profile.Phone)
                       || (string.IsNullOrWhiteSpace(profile.SecurityQuestionKey)
                           && (Settings.LoginType & LoginScreenType.SSOLoginPages) == 0
                           && Settings.LoginType != LoginScreenType.Unknown));
        }

        /// <summary>
        /// Fills blanks in profile with previously known values and returns the same, mutated
        /// instance; a null profile comes back as null. Name, phone and photo are taken only when
        /// the profile's value is empty and the saved one is not blank, so non-empty values are
        /// never overwritten. Example: a profile FirstName of "" with saved "Ann" becomes "Ann",
        /// while "Bob" stays "Bob".
        /// </summary>
        private static Profile MergeWithSavedValues(
            Profile profile,
            string firstName,
            string lastName,
            string phone,
            string photo,
            SecurityAnswer security_answer = null)
        {
            if (profile != null)
            {
                if (profile.FirstName != firstName && string.IsNullOrEmpty(profile.FirstName) &&
                    !string.IsNullOrWhiteSpace(firstName))
                {
                    Mvx.TaggedTrace("[PE]", "Merged firstname");
                    profile.FirstName = firstName;
                }

                if (profile.LastName != lastName && string.IsNullOrEmpty(profile.LastName) &&
                    !string.IsNullOrWhiteSpace(lastName))
                {
                    Mvx.TaggedTrace("[PE]", "Merged lastname");
                    profile.LastName = lastName;
                }

                // Phones are compared after GetPhoneNumberWithoutCountryCode. A profile phone
                // whose number part is empty counts as missing, and a saved phone is taken only if
                // its own number part is present.
                if (profile.Phone != phone && string.IsNullOrEmpty(profile.Phone.GetPhoneNumberWithoutCountryCode()) &&
                    !string.IsNullOrEmpty(phone.GetPhoneNumberWithoutCountryCode()))
                {
                    Mvx.TaggedTrace("[PE]", "Merged phone");
                    profile.Phone = phone;
                }

                if (profile.Url != photo && string.IsNullOrEmpty(profile.Url) && !string.IsNullOrWhiteSpace(photo))
                {
                    Mvx.TaggedTrace("[PE]", "Merged avatar");
                    profile.Url = photo;
                }

                // Unlike the other fields, the answer is merged only when a value is supplied, and
                // UpdateAndMergeProfile never passes one.
                if (security_answer != null)
                {
                    // Replaces the answer when none is saved or it has no key. A differing answer
                    // is taken only when the saved answer is blank.
                    if (profile.SavedSecurityAnswer == null || profile.SavedSecurityAnswer.key == null
                        || (profile.SavedSecurityAnswer != null && profile.SavedSecurityAnswer.answer != security_answer.answer
                            && string.IsNullOrWhiteSpace(profile.SavedSecurityAnswer.answer)))
                    {
                        Mvx.TaggedTrace("[PE]", "Merged security_answer");
                        profile.SavedSecurityAnswer = security_answer;
                    }
                }
            }

            return profile;
        }

        /// <summary>
        /// b receives the values and a supplies them, so a.MergeProfiles(b) mutates b, not a. A
        /// null a returns b unchanged, and a null b gives null.
        /// </summary>
        public static Profile MergeProfiles(this Profile a, Profile b)
        {
            var p = a;
            return (p != null) ? MergeWithSavedValues(b, p.FirstName, p.LastName, p.Phone, p.Url, p.SavedSecurityAnswer) : b;
        }

        /// <summary>
        /// Order matters here. The current profile's name, phone and photo are captured before
        /// UpdateProfileAsync, then merged into the stored result, so blanks there are filled from
        /// what the profile had before. With no current profile the captured values are empty
        /// strings and the merge changes nothing. A null server response shows a dialog through
        /// HasValue, and the setter is not called. The security answer is not part of this merge.
        /// </summary>
        public static async System.Threading.Tasks.Task UpdateAndMergeProfile(
            this IChatService chatService,
            IDataService dataService,
            Func<Profile> getter,
            Action<Profile> setter)
        {
            var newProfile = await chatService.GetProfileAsync();
            if (!newProfile.HasValue())
            {
                return;
            }

            var profile = getter.Invoke();
            var initialPhotoUrl = profile != null ? profile.Url : string.Empty;
            var initialProfileFirstName = profile != null ? profile.FirstName : string.Empty;
            var initialProfileLastName = profile != null ? profile.LastName : string.Empty;
            var initialPhone = profile != null ? profile.Phone : string.Empty;

            profile = await dataService.UpdateProfileAsync(newProfile);

            setter.Invoke(MergeWithSavedValues(profile, initialProfileFirstName, initialProfileLastName, initialPhone, initialPhotoUrl));
        }

        /// <summary>
        /// This is not a pure check. For a null profile it shows a dialog before returning false:
        /// the server-error text when the device reports a network, or a fixed no-network text
        /// otherwise.
        /// </summary>
        internal static bool HasValue(this ProfileData profile)
        {
            if (profile != null)
            {
                return true;
            }

            var message = string.Empty;
            var title = LocalizedResources.Profile_UpdateError_Title;

            if (Mvx.Resolve<IDeviceService>().HasNetwork)
            {
                message = LocalizedResources.Generic_ServerError_Message;
            }
            else
            {
                title = LocalizedResources.Generic_NoNetwork_Title;
                message = "Any profile change will be lost once you leave profile screen.";
            }

            Mvx.Resolve<IDialogService>().Show(message, title);

            return false;
        }

        /// <summary>
        /// Shows the first validation error when the device is online, or the no-network text when
        /// it is offline. With needActionOnOK, the confirm dialog runs inside Task.Run, so this
        /// method returns before the user answers. In that case doOnOK, if given, runs on that
        /// background task only after the user confirms.
        /// </summary>
        public static void ShowWhyCannotSaveProfile(this Profile profile, bool needActionOnOK = false, Action doOnOK = null)
        {
            var error = string.Empty;
            var title = LocalizedResources.Profile_UpdateError_Title;

            if (Mvx.Resolve<IDeviceService>().HasNetwork)
            {
                error = profile.Errors.GetFirstErrorMessage();
            }
            else
            {
                title = LocalizedResources.Generic_NoNetwork_Title;
                error = "Any profile change will be lost once you leave profile screen.";
            }

            if (needActionOnOK)
            {
                System.Threading.Tasks.Task.Run(async () =>
                {
                    var confirmed = await Mvx.Resolve<IDialogService>().Confirm(error, title);
                    if (confirmed && doOnOK != null)
                    {
                        doOnOK();
                    }
                });
            }
            else
            {
                Mvx.Resolve<IDialogService>().Show(error, title);
            }
        }

        /// <summary>
        /// Builds a registration request with a fixed application name, copying the profile fields
        /// as they are without validating them here.
        /// </summary>
        public static RegisterUserRequest ConvertToRegistration(this RegistrationProfile profile)
        {
            var result = new RegisterUserRequest();
            result.application = "TaltaZo";
            result.confirmed_password = profile.ConfirmPassword;
            result.email = profile.EMail;
            result.password = profile.Password;
            result.security_answer = profile.SecurityAnswer;
            result.security_question = profile.SecurityQuestionKey;
            result.username = profile.UserName;
            return result;
        }
    }
}
