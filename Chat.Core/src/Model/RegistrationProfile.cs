/*
 * Adds a user name to Profile. The setter raises a change notification on every assignment, even
 * when the value is unchanged. IsUserNameValid adds an error under the same UserNameProperty key
 * when the name is null or whitespace, and clears that key's errors otherwise.
 */
using Chat.Core.Helpers;
using Chat.Core.Resources;

namespace Chat.Core.Model
{
    public class RegistrationProfile : Profile
    {
        private string _userName;

        public const string UserNameProperty = "UserName";

        public string UserName
        {
            get
            {
                return this._userName;
            }

            set
            {
                this._userName = value;
                this.RaisePropertyChanged(UserNameProperty);
            }
        }

        public bool IsUserNameValid()
        {
            var result = true;
            if (this.UserName.IsNullOrWhiteSpace())
            {
                result = false;
                this.Errors.AddError(UserNameProperty, LocalizedResources.QuickRegistration_Error_UserNameEmpty);
            }
            else
            {
                this.Errors.RemoveAllErrors(UserNameProperty);
            }

            return result;
        }
    }
}
