/*
 * Runs network calls with retries, publishes each failure on the MvvmCross messenger, and keeps
 * process-wide timing and count statistics that NetworkStatistics exposes as a snapshot.
 * WrapRunAndSignalBusy waits on a shared semaphore before its attempts and releases it in finally.
 * WrapRunAndSignalBusyAsync instead brackets its work with Busy and BusyDone messages. Both try
 * func up to MaxNetworkRetries + 1 times and return defaultReturnValue when every attempt fails.
 * The local Stopwatch measures wall-clock time since its construction or last Reset.
 */
using System;
using System.Linq;
using System.Threading;
using System.Runtime.Serialization.Json;
using Cirrious.MvvmCross.Plugins.Messenger;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using System.Diagnostics;
using Chat.Core.Messages;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Chat.Core.Model;
using Chat.Core;

namespace Chat.Core.Helpers
{
	public static class WebTask
	{

		/// <summary>
		/// Each attempt runs inside TaskEx.Run, and the lambda catches func's exceptions and
		/// returns defaultReturnValue. So completedSuccessfully, not the task status, is what tells
		/// a real result from a fallback.
		/// </summary>
		public static async Task<T> WrapRunAndSignalBusy<T>(Func<Task<T>> func, object caller, T defaultReturnValue, int netTaskId, string uri, [CallerMemberName] string callerName = "")
		{
			var retryCount = 0;
			var completedSuccessfully = false;
			// The stopwatch starts at construction, so the time spent blocked in WaitOne is what
			// gets added to _totalWaitTime.
			var stopwatch = new Stopwatch ();

				_mCurrentOperations.WaitOne ();
				_totalWaitTime += stopwatch.ElapsedMilliseconds;
				_waitCount++;

			try {
				while (true) {
					var result = TaskEx.Run<T> (async () => {	
						stopwatch.Reset();
						try
						{
							var retVal = await func();
							completedSuccessfully = true;
							var time = stopwatch.ElapsedMilliseconds;
							if (time < _minTime){ _minTime = time; }
							if (time > _maxTime){ _maxTime = time; }
							_successCount++;
							_totalTime += time;

							return retVal;
						}
						catch (Exception e) 
						{
							_failedCount++;
							_totalFailTime += stopwatch.ElapsedMilliseconds;
							// An exception that wraps another, such as one surfaced from a task,
							// is unwrapped one level so the 401 check and the log see the
							// underlying message.
							Exception inner = e;
							if (e.InnerException != null){
								inner = e.InnerException;
							}

							// Unauthorized responses are recognised only by the text "401
							// (Unauthorized)" in the message. Both branches publish an Error
							// ConnectionMessage and differ only in the exception text.
							if (inner.Message.Contains ("401 (Unauthorized)")) {
								var ce = new ChatServiceException (StringHelper.FormatEx ("[WT] {0} error 401 (Unauthorized)", callerName), inner);
								Messenger.Publish (new ConnectionMessage (caller, ConnectionMessageType.Error, ce, "WrapRunAndSignalBusy")); 
							} else {
								var ce = new ChatServiceException (StringHelper.FormatEx ("[WT] {0} error", callerName), inner);
								Messenger.Publish (new ConnectionMessage (caller, ConnectionMessageType.Error, ce, "WrapRunAndSignalBusy")); 
							}
							Mvx.TaggedTrace (MvxTraceLevel.Warning, "[WT]", "WrapRunAndSignalBusy {0} failed with {1}" , netTaskId, inner.Message);
						}
						return defaultReturnValue;
					});
						
						await result;
						
						if ((result.Status == TaskStatus.RanToCompletion) && completedSuccessfully) {
							return result.Result;
						}
						
						// With MaxNetworkRetries at 3, for example, retryCount reaches 4 after the
						// fourth failed attempt and the method gives up, so four attempts are made
						// in total.
						if (++retryCount > ChatConstants.MaxNetworkRetries) {
							return defaultReturnValue;
						} else {
							Mvx.TaggedTrace (MvxTraceLevel.Warning, "[WT]", "WrapRunAndSignalBusy {0} failed with {1}, called from {2} ({3}/3)" , netTaskId, result.Status, callerName, retryCount);
						}
					}
			}
			catch(Exception e)
			{
				Mvx.TaggedTrace (MvxTraceLevel.Warning, "[WT]", "WrapRunAndSignalBusy {0} - this can't happen '{1}', called from {2}" , netTaskId, e, callerName);
			}
			finally {
				// Releasing in finally pairs with the earlier WaitOne on every exit path,
				// including the returns inside the loop.
				_mCurrentOperations.Release ();
			}

			return defaultReturnValue;
		}

		public static async Task<T> WrapRunAndSignalBusyAsync<T>(Func<Task<T>> func, object caller, T defaultReturnValue, [CallerMemberName] string callerName = "")
		{
			// Busy is published before any attempt and BusyDone in finally, so each Busy is paired
			// with a BusyDone however the loop ends.
			Messenger.Publish(new ConnectionMessage(caller, ConnectionMessageType.Busy, callerName));
         
			var retryCount = 0;
			var returnValue = defaultReturnValue;
			Exception lastException = null;
			var success = false;
			var stopwatch = new Stopwatch ();

			try {
				while (true)
				{
					// Resetting per attempt means the recorded time covers only the latest call of
					// func.
					stopwatch.Reset ();
					try
				{
						returnValue = await func();
						success = true;
						var time = stopwatch.ElapsedMilliseconds;
						if (time < _minTime){ _minTime = time; }
						if (time > _maxTime){ _maxTime = time; }
						_successCount++;
						_totalTime += time;
						break;
					}
					catch (Exception e)
					{
						_failedCount++;
						Exception inner = e;
						if (e.InnerException != null)
						{
							inner = e.InnerException;
						}

						if (inner.Message.Contains("401 (Unauthorized)")) {
							lastException = new ChatServiceException (StringHelper.FormatEx ("[WT] {0} error 401 (Unauthorized)", callerName), inner);
							Messenger.Publish (new ConnectionMessage (caller, ConnectionMessageType.Error, lastException, "WrapRunAndSignalBusyAsync"));
						} else {
							lastException = new ChatServiceException (StringHelper.FormatEx ("[WT] {0} error", callerName), inner);
							Messenger.Publish (new ConnectionMessage (caller, ConnectionMessageType.Error, lastException, "WrapRunAndSignalBusyAsync"));
						}
						Mvx.TaggedTrace (MvxTraceLevel.Warning, "[WT]", "WrapRunAndSignalBusy failed with {0}, inner is '{1}'", lastException.Message, lastException.InnerException);
					}

					if (++retryCount > ChatConstants.MaxNetworkRetries)
					{
						returnValue = defaultReturnValue;
						break;
					} else {
						Mvx.TaggedTrace (MvxTraceLevel.Warning, "[WT]", "WrapRunAndSignalBusy failed with {0}, called from {1} ({2}/3)", lastException, callerName, retryCount);
					}

				}
			}
			catch (Exception e)
			{
				Mvx.TaggedTrace (MvxTraceLevel.Warning, "[WT]", "WrapRunAndSignalBusy - this can't happen '{0}', called from {1}", e, callerName);
			}
			finally {
				Messenger.Publish(new ConnectionMessage(caller, ConnectionMessageType.BusyDone, callerName));
			}

			return returnValue;
		}

		public static NetworkStatistics NetworkStatistics
		{
			get { return new NetworkStatistics (_minTime, _maxTime, _totalTime, _totalWaitTime, _totalFailTime, _waitCount, _successCount, _failedCount); }
		}

		private static IMvxMessenger Messenger
		{
			// Resolved lazily on first use, so IMvxMessenger must be registered with Mvx before
			// either wrapper runs.
			get { return _messenger ?? (_messenger = Mvx.Resolve<IMvxMessenger>()); }
		}

		private static IMvxMessenger _messenger;
		private static Semaphore _mCurrentOperations = new Semaphore(14);

		/// <summary>
		/// Starts high so the first successful call's time replaces it.
		/// </summary>
		private static double _minTime = 100000;
		private static double _maxTime = 0;
		private static double _totalTime = 0;
		private static double _totalWaitTime = 0;
		private static double _totalFailTime = 0;
		private static int _waitCount = 0;
		private static int _successCount = 0;
		private static int _failedCount = 0;
	}

	/// <summary>
	/// Elapsed values count from the last construction, Start or Reset. IsRunning is only a flag,
	/// and Stop does not freeze the reading.
	/// </summary>
	public class Stopwatch
	{
		private DateTime _startTime;

		public bool IsRunning { get; set; }

		public Stopwatch()
		{
			_startTime = DateTime.Now;
		}

		public long ElapsedTicks
		{
			get{ return DateTime.Now.Ticks - _startTime.Ticks; }
		}

		public double ElapsedMilliseconds
		{
			get { return (DateTime.Now - _startTime).TotalMilliseconds; }
		}

		public void Start()
		{
			this.IsRunning = true;
			_startTime = DateTime.Now;
		}

		public void Stop()
		{
			this.IsRunning = false;
		}

		public void Reset()
		{
			this.IsRunning = false;
			_startTime = DateTime.Now;
		}

	}

}
