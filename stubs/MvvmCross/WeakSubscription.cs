// Stands in for MvvmCross 3 Cirrious.CrossCore.WeakSubscription.
using System;
using System.ComponentModel;
using System.Reflection;

namespace Cirrious.CrossCore.WeakSubscription
{
    // The source's event holds this subscription, so it lives as long as the source even when the
    // returned object is dropped; only the handler's target is held weakly.
    public class MvxWeakEventSubscription<TSource, TEventArgs> : IDisposable where TSource : class
    {
        /// <summary>
        /// The source is held strongly in this stub, unlike MvvmCross, which keeps only a weak
        /// reference to it, as it does to the target.
        /// </summary>
        private readonly TSource _source;
        private readonly EventInfo _eventInfo;
        private readonly WeakReference _targetReference;
        private readonly MethodInfo _method;
        private readonly Delegate _ourHandler;
        private bool _subscribed;

        public MvxWeakEventSubscription(TSource source, EventInfo eventInfo, EventHandler<TEventArgs> targetEventHandler)
        {
            _source = source;
            _eventInfo = eventInfo;
            _targetReference = targetEventHandler.Target == null ? null : new WeakReference(targetEventHandler.Target);
            _method = targetEventHandler.Method;
            var onSourceEvent = GetType().GetMethod(nameof(OnSourceEvent), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            _ourHandler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, onSourceEvent);
            eventInfo.AddEventHandler(source, _ourHandler);
            _subscribed = true;
        }

        private void OnSourceEvent(object sender, TEventArgs e)
        {
            object target = _targetReference == null ? null : _targetReference.Target;
            if (_targetReference != null && target == null)
            {
                Dispose();
                return;
            }
            var handler = (EventHandler<TEventArgs>)Delegate.CreateDelegate(typeof(EventHandler<TEventArgs>), target, _method);
            handler(sender, e);
        }

        public void Dispose()
        {
            lock (this)
            {
                if (!_subscribed)
                    return;
                _subscribed = false;
            }
            _eventInfo.RemoveEventHandler(_source, _ourHandler);
        }
    }

    public static class MvxWeakSubscriptionExtensionMethods
    {
        public static MvxWeakEventSubscription<INotifyPropertyChanged, PropertyChangedEventArgs> WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
        {
            return new MvxWeakEventSubscription<INotifyPropertyChanged, PropertyChangedEventArgs>(source, typeof(INotifyPropertyChanged).GetEvent("PropertyChanged"), eventHandler);
        }

        public static MvxWeakEventSubscription<TSource, TEventArgs> WeakSubscribe<TSource, TEventArgs>(this EventInfo eventInfo, TSource source, EventHandler<TEventArgs> eventHandler) where TSource : class
        {
            return new MvxWeakEventSubscription<TSource, TEventArgs>(source, eventInfo, eventHandler);
        }
    }
}
