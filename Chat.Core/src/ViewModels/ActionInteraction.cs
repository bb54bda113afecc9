/*
 * Turns an MvvmCross interaction into a plain callback: assigning Interaction weakly subscribes
 * the stored action to it, replacing any earlier subscription.
 */
using System;
using Cirrious.MvvmCross.ViewModels;
using Action = System.Action;

namespace Chat.Core.ViewModels
{
    public class ActionInteraction
    {
        private readonly Action _action;
        private IDisposable _subscription;
        private IMvxInteraction _interaction;

        public ActionInteraction(Action action)
        {
            _action = action;
        }

        public IMvxInteraction Interaction
        {
            get { return _interaction; }
            set
            {
                // Disposing the old subscription first keeps a replaced interaction from still
                // running the action.
                if (_subscription != null)
                {
                    _subscription.Dispose();
                    _subscription = null;
                }
                _interaction = value;
                // Assigning null leaves no subscription, so the action stops running.
                if (_interaction != null)
                    _subscription = _interaction.WeakSubscribe(DoAction);
            }
        }

        private void DoAction(object sender, EventArgs e)
        {
            _action();
        }
    }
}
