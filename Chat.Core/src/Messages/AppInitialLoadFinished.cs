namespace Chat.Core.Messages
{
    /// <summary>
    /// Message fired when if the initial load was finished.
    /// </summary>
    /// <remarks>
    /// The initial load will load all needed information to show
    /// the login page to the user. Basically its the bootstrapping
    /// information of the app, that is needed before a login.
    /// </remarks>
    public class AppInitialLoadFinished : BaseMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Chat.Core.Messages.AppInitialLoadFinished"/> class.
        /// </summary>
        public AppInitialLoadFinished(object sender)
            : base(sender)
        {
        }
    }
}
