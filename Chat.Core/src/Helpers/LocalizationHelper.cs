using System.Globalization;
using Chat.Core.Resources;

namespace Chat.Core.Helpers
{
    public static class LocalizationHelper
    {
        /// <summary>
        /// Makes the device's culture the default of every thread and of the text resources.
        /// </summary>
        public static void SetDefaultCulture()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;
            LocalizedResources.Culture = CultureInfo.CurrentUICulture;
        }
    }
}
