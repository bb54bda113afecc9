using System.Net.Http;
using Chat.Core.Model;

namespace Chat.Core.Interfaces
{
    /**
     * This service is intended to encapsulate all logic pertaining to enforcing certain policies
     * specified by the admin/server.
     */
    public interface IPolicyManagerService
    {
        /// <summary>
        /// skipStatusCode lets a response be judged without its HTTP status.
        /// </summary>
        bool IsValidResponse(HttpResponseMessage response, bool skipStatusCode = false);

        void EnforceOrganizationSettings(Profile profile);
        
        /// <summary>
        /// Compares the old profile with the update so only changed organisation settings are
        /// applied.
        /// </summary>
        void EnforceOrganizationSettings(Profile oldProfile, ProfileUpdate profileUpdate);
    }
}
