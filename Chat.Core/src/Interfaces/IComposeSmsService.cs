namespace Chat.Core.Interfaces
{
    /// <summary>
    /// Hands the message to the platform SMS composer.
    /// </summary>
    public interface IComposeSmsService
    {
        void ComposeSms(string body, string[] to);
    }
}
