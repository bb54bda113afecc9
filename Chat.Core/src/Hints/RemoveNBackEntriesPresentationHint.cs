/*
 * Presentation hint carrying a count, NumberOfCloses, that is fixed at construction because its
 * setter is private.
 */
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core.Hints
{
    public class RemoveNBackEntriesPresentationHint : MvxPresentationHint
    {
        public RemoveNBackEntriesPresentationHint(int numberOfCloses)
        {
            NumberOfCloses = numberOfCloses;
        }
        public int NumberOfCloses { get; private set; }
    }
}
