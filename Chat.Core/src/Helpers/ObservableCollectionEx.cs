/*
 * Extends ObservableCollection<T> with two mutually exclusive ways to hold back notifications.
 * Silent mode, entered with GoSilent, drops collection-changed events and ends with StopSilence,
 * or with PublishChanges, which raises one event supplied by the caller. A batch, opened by
 * BatchUpdate and closed by disposing the returned object, only records that something changed,
 * then raises Count, Item[] and a Reset on the main thread. Each entry method throws
 * InvalidOperationException while either mode is already active.
 */
using Cirrious.CrossCore;
using Cirrious.CrossCore.Core;
using Chat.Core.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Chat.Core.Helpers
{
    public class ObservableCollectionEx<T> : ObservableCollection<T>
    {
        public ObservableCollectionEx() { }

        public ObservableCollectionEx(IEnumerable<T> initialSource)
            : base(initialSource)
        { }

        #region Slience mode methods

        public void GoSilent()
        {
            if (this._inBatchUpdate)
            {
                throw new InvalidOperationException("Batch update in progress");
            }
            if (this._silentMode)
            {
                throw new InvalidOperationException("Silent mode already in progress");
            }

            this._silentMode = true;
        }

        public void StopSilence()
        {
            if (this._inBatchUpdate)
            {
                throw new InvalidOperationException("Batch update in progress");
            }
            if (!this._silentMode)
            {
                throw new InvalidOperationException("Silent mode not in progress");
            }

            this._silentMode = false;
        }

        #endregion

        #region BatchUpdate methods

        public IDisposable BatchUpdate()
        {
            if (this._inBatchUpdate)
            {
                throw new InvalidOperationException("Batch update already in progress");
            }
            if (this._silentMode)
            {
                throw new InvalidOperationException("Silent mode in progress");
            }

            this._inBatchUpdate = true;
            // Resetting the flag makes only changes made inside this batch trigger the closing
            // Reset.
            this._pendingChanges = false;

            return (new UpdateDisposable(this));
        }

        /// <summary>
        /// Ends silent mode and raises e, which should cover every change made while silent, since
        /// none of those were reported. On WPF, whose collection views reject multi-item events, a
        /// multi-item non-Reset event is split into single Add events: for example, three items at
        /// NewStartingIndex 4 become Adds at 4, 5 and 6.
        /// </summary>
        public void PublishChanges(NotifyCollectionChangedEventArgs e)
        {
            if (!this._silentMode)
            {
                throw new InvalidOperationException("Silent mode not in progress");
            }

            this._silentMode = false;

			if (e.Action != NotifyCollectionChangedAction.Reset && e.NewItems != null && e.NewItems.Count > 1 && Mvx.Resolve<IDeviceService> ().GetPlatform () == PlatformType.Wpf)
			{
				for (int i = 0; i < e.NewItems.Count; i++)
				{
					var item = e.NewItems [i];
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, e.NewStartingIndex + i));
                }
			}
			else
			{
				OnCollectionChanged (e);
			}
        }

        #endregion

        /// <summary>
        /// In silent mode the event is discarded, not deferred. During a batch it only sets
        /// _pendingChanges, and EndBatch later stands in for all such events with one Reset.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (this._silentMode)
            {
                return;
            }

            if (!this._inBatchUpdate)
            {
                base.OnCollectionChanged(e);
                return;
            }

            this._pendingChanges = true;
        }

        /// <summary>
        /// Only batches defer property changes, so silent mode still lets the Count and Item[]
        /// notifications through while dropping the matching collection events.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!this._inBatchUpdate)
            {
                base.OnPropertyChanged(e);
                return;
            }

            this._pendingChanges = true;
        }

        private bool _inBatchUpdate;
        private bool _silentMode;
        private bool _pendingChanges;

        private class UpdateDisposable : IDisposable
        {
            private readonly ObservableCollectionEx<T> _parent;

            public UpdateDisposable(ObservableCollectionEx<T> parent)
            {
                this._parent = parent;
            }

            public void Dispose()
            {
                this._parent.EndBatch();
            }
        }

        /// <summary>
        /// Returns early when no batch is open, so a second Dispose does nothing. The flags are
        /// cleared before dispatching, so the queued events reach the base handlers instead of
        /// being deferred again.
        /// </summary>
        private void EndBatch()
        {
            if (!this._inBatchUpdate)
            {
                return;
            }

            this._inBatchUpdate = false;

            if (!this._pendingChanges)
            {
                return;
            }

            this._pendingChanges = false;

            var dispatcher = Mvx.Resolve<IMvxMainThreadDispatcher>();

            dispatcher.RequestMainThreadAction(() =>
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                this.OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                this.OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            });
        }
    }
}
