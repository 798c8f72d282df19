/*
 * Races a Response task against a delay: the task's result is returned if it finishes first,
 * otherwise the caller's token source is cancelled and a TimeoutException is thrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using POPsServiceClient.Models;

namespace POPsServiceClient
{
    static class ExtensionMethods
    {
        internal static async Task<Response> TimeoutAfter(this Task<Response> task, CancellationTokenSource cancellationTokenSource, TimeSpan timeout)
        {
            using(var timeoutCancellationTokenSource = new CancellationTokenSource())
            {
                var completedTask = await Task.WhenAny(task, Task.Delay(timeout, timeoutCancellationTokenSource.Token));
                if (completedTask == task)
                {
                    // Cancels the losing delay so its timer does not outlive the call.
                    timeoutCancellationTokenSource.Cancel();
                    return await task;
                }
                // Skipped when no source is passed or it is already cancelled.
                if(cancellationTokenSource?.IsCancellationRequested == false)
                    cancellationTokenSource?.Cancel();
                throw new TimeoutException("The operation has timed out.");
            }
        }
    }
}
