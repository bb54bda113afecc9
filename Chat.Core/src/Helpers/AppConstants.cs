namespace Chat.Core.Helpers
{
    public static class AppConstants
    {
        /// <summary>
        /// The company's short name, which selects its policy defaults and texts.
        /// </summary>
        public static string CompanyNickname
        {
            get { return BrandingStrings.UniqueApplicationName; }
        }
    }
}
