namespace Chat.Core.Model
{
    /// <summary>
    /// Reads ForgotPasswordResponse.status: 0 the user was found with a security question,
    /// 1 the user has not been migrated, 2 the user has set up no security question.
    /// </summary>
    public static class ForgotPasswordResponseExtensions
    {
        private const int StatusNotMigrated = 1;
        private const int StatusNoSecurityQuestion = 2;

        public static bool UserHasNotBeenMigrated(this ForgotPasswordResponse response)
        {
            return response.status == StatusNotMigrated;
        }

        public static bool SecurityQuestionsNotSetupForEBUser(this ForgotPasswordResponse response)
        {
            return response.status == StatusNoSecurityQuestion;
        }
    }
}
