/*
 * Thin pass-throughs to Task.Run, Task.Delay and Task.FromResult, giving the core one place to
 * start background work and to build finished tasks.
 */
using System;
using System.Threading.Tasks;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// The task helpers the core calls, handed on to Task.
    /// </summary>
    public static class TaskEx
    {
        public static Task Run(Action action)
        {
            return Task.Run(action);
        }

        /// <summary>
        /// This overload unwraps the inner task. The returned task ends when the async work
        /// finishes, not when it merely starts.
        /// </summary>
        public static Task Run(Func<Task> function)
        {
            return Task.Run(function);
        }

        public static Task<TResult> Run<TResult>(Func<TResult> function)
        {
            return Task.Run(function);
        }

        /// <summary>
        /// Unwraps like the overload above and carries the inner task's result.
        /// </summary>
        public static Task<TResult> Run<TResult>(Func<Task<TResult>> function)
        {
            return Task.Run(function);
        }

        public static Task Delay(int millisecondsDelay)
        {
            return Task.Delay(millisecondsDelay);
        }

        public static Task<TResult> FromResult<TResult>(TResult result)
        {
            return Task.FromResult(result);
        }
    }
}
