using Chat.Core.Model;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// Flag tests on MessageState: IsSet needs every flag of the mask, AreSet any of them,
    /// IsNotSet none of them.
    /// </summary>
    public static class MessageStateExtensions
    {
        public static bool IsSet(this MessageState state, MessageState flags)
        {
            return (state & flags) == flags;
        }

        public static bool IsNotSet(this MessageState state, MessageState flags)
        {
            return (state & flags) == 0;
        }

        public static bool AreSet(this MessageState state, MessageState flags)
        {
            return (state & flags) != 0;
        }

        public static MessageState Set(this MessageState state, MessageState flags)
        {
            return state | flags;
        }

        public static MessageState Clear(this MessageState state, MessageState flags)
        {
            return state & ~flags;
        }

        public static bool IsFailed(this MessageState state)
        {
            return state.IsSet(MessageState.Failed);
        }

        /// <summary>
        /// Finished without failure; a failed send carries Finished too.
        /// </summary>
        public static bool IsFinished(this MessageState state)
        {
            return state.IsSet(MessageState.Finished) && state.IsNotSet(MessageState.Failed);
        }
    }
}
