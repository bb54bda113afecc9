/*
 * Starts the app by navigating to the view model type TViewModel, passing along a hint fixed when
 * the object is built.
 */
using Cirrious.MvvmCross.ViewModels;

namespace Chat.Core
{
    /// <summary>
    /// AppStart
    /// </summary>
    public class AppStart<TViewModel> : MvxNavigatingObject, IMvxAppStart
        where TViewModel : IMvxViewModel
    {
        private readonly object _hintToStart;

        public AppStart(object hintToStart = null)
        {
            _hintToStart = hintToStart;
        }

        public void Start(object hint = null)
        {
            // The hint given to Start is not used; navigation always takes the one from the
            // constructor.
            ShowViewModel<TViewModel>(_hintToStart);
        }
    }
}
