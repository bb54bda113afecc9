/*
 * Internal three-way option: SendNow, SendOnThread or NeverSend.
 */
namespace Chat.Core.Services
{
    internal enum SendFake
    {
        SendNow,
        SendOnThread,
        NeverSend
    };
}
