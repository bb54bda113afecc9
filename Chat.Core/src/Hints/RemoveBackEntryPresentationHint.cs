/*
 * Carries no data; presenters can react to its type alone.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.Hints
{
    public class RemoveBackEntryPresentationHint : MvxPresentationHint
    {
    }
}
