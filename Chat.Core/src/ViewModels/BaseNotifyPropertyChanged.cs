/*
 * Raises change notifications for several properties named in one semicolon-separated string. All
 * of them are raised in one batch on the main thread. If raising one name throws, the exception is
 * traced and the loop goes on to the next name instead of stopping.
 */
using Cirrious.CrossCore;
using Cirrious.MvvmCross.ViewModels;
using System;
using System.Collections.Generic;

namespace Chat.Core.ViewModels
{
    public abstract class BaseNotifyPropertyChanged : MvxNotifyPropertyChanged
    {
        protected void RaiseChanges(string properties)
        {
            // Split keeps empty entries, so "A;;B" or a trailing semicolon also raises a
            // notification with an empty property name.
            RaiseChanges(properties.Split(';'));
        }

        private void RaiseChanges(IEnumerable<string> properties)
        {
            InvokeOnMainThread(() =>
            {
                foreach (var propertyName in properties)
                {
                    try
                    {
                        RaisePropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                    }
                    catch(Exception ex)
                    {
                        Mvx.TaggedTrace("[BVM]", "{0}.RaiseChanges({1}) failed with {2}", GetType().Name, propertyName, ex);
                    }
                }                
            });
        }
    }
}
