/*
 * Maps numeric API error codes to names; the values are explicit, so declaration order carries no
 * meaning.
 */
namespace Chat.Core.Model
{
    public enum SMApiErrorCodes
    {
        DiffConfirmedPassword = 800,
        ServerError = 500,
        EmailTaken = 900,
        UsernameTaken = 901,
        ValidationFailed = 600,
        IncorrectAnswerForSecurityQuestion = 601
    }
}
