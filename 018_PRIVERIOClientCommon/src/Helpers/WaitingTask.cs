using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.Common.Helpers
{
  /// <summary>
  ///   Provided a task execution helper
  /// </summary>
  public class WaitingTask
  {
    /// <summary>
    ///   Executes and waits for validation
    /// </summary>
    /// <typeparam name="T">return type</typeparam>
    /// <param name="exec">Function to be executed</param>
    /// <param name="validate">Function to validate the result</param>
    /// <param name="timeout">Timeout for execution until is validated</param>
    /// <param name="repeatPeriod">Delay per repetition</param>
    /// <param name="cancelation">CancellationToken</param>
    /// <returns>last execution result</returns>
    public static async Task<T?> ExecUntil<T>( Func<T> exec, Predicate<T> validate, TimeSpan timeout, TimeSpan repeatPeriod, CancellationToken cancelation )
    {
      // Timer to timeout the task
      var timeoutTimer = new Stopwatch();

      var result = default(T);

      timeoutTimer.Start();
      // Exec runs at least once unless cancellation is already requested or the timeout is
      // negative. The timeout is only checked between attempts, so total time can overrun by one
      // exec plus one delay. If validation never passes, the last result is returned, or default
      // if exec never ran.
      while ( timeoutTimer.Elapsed.TotalSeconds <= timeout.TotalSeconds && !cancelation.IsCancellationRequested )
      {
        result = exec.Invoke();
        if ( validate.Invoke( result ) ) //Is that the valid result?
        {
          return result;
        }

        // ContinueWith swallows the cancellation from Task.Delay, so cancelling ends the loop
        // through the while condition instead of throwing.
        await Task.Delay( repeatPeriod, cancelation ).ContinueWith (tsk => { });
      }
      timeoutTimer.Stop();

      return result;

    }

    /// <summary>
    ///   Executes and waits for validation
    /// </summary>
    /// <typeparam name="T">return type</typeparam>
    /// <param name="exec">Function to be executed</param>
    /// <param name="validate">Function to validate the result</param>
    /// <param name="timeout">Timeout for execution until is validated</param>
    /// <param name="repeatPeriod">Delay per repetition</param>
    /// <param name="cancelation">CancellationToken</param>
    /// <returns>last execution result</returns>
    public static async Task<T?> ExecUntil<T>( Func<Task<T>> exec, Predicate<T> validate, TimeSpan timeout, TimeSpan repeatPeriod, CancellationToken cancelation )
    {
      // Timer to timeout the task
      var timeoutTimer = new Stopwatch();

      var result = default(T);

      timeoutTimer.Start();
      while ( timeoutTimer.Elapsed.TotalSeconds <= timeout.TotalSeconds && !cancelation.IsCancellationRequested )
      {
        // Exceptions from exec or validate are not caught and end the loop.
        result = await exec.Invoke();
        if ( validate.Invoke( result ) ) //Is that the valid result?
        {
          return result;
        }

        await Task.Delay( repeatPeriod, cancelation ).ContinueWith (tsk => { });
      }
      timeoutTimer.Stop();

      return result;

    }

    /// <summary>
    /// The bool variants return false on both timeout and cancellation, so callers cannot tell the
    /// two apart.
    /// </summary>
    public static async Task<bool> ExecUntil( Func<bool> exec, TimeSpan timeout, TimeSpan repeatPeriod, CancellationToken cancelation )
    {
      // Timer to timeout the task
      var timeoutTimer = new Stopwatch();

      timeoutTimer.Start();
      while ( timeoutTimer.Elapsed.TotalSeconds <= timeout.TotalSeconds && !cancelation.IsCancellationRequested )
      {
        if ( exec.Invoke() ) //Is that the valid result?
        {
          return true;
        }

        await Task.Delay( repeatPeriod, cancelation ).ContinueWith (tsk => { });
      }
      timeoutTimer.Stop();

      return false;
    }

    public static async Task<bool> ExecUntil( Func<Task<bool>> exec, TimeSpan timeout, TimeSpan repeatPeriod, CancellationToken cancelation )
    {
      // Timer to timeout the task
      var timeoutTimer = new Stopwatch();

      timeoutTimer.Start();
      while ( timeoutTimer.Elapsed.TotalSeconds <= timeout.TotalSeconds && !cancelation.IsCancellationRequested )
      {
        if ( await exec.Invoke() ) //Is that the valid result?
        {
          return true;
        }

        await Task.Delay( repeatPeriod, cancelation ).ContinueWith (tsk => { });
      }
      timeoutTimer.Stop();

      return false;
    }

    /// <summary>
    /// The delay is in milliseconds, and -1 waits until cancelled.
    /// </summary>
    public static async Task ExecAfter(
      int                      delay,
      Action                   action,
      Action                   cancelledAction,
      ILog                     log,
      CancellationTokenSource  cancellationTokenSource )
    {
      try
      {
        await Task.Delay( delay,
                          cancellationTokenSource.Token );
        action.Invoke();
      }
      catch ( OperationCanceledException )
      {
        log.WriteDebug( "ExecAfter cancelled." );
        // The token source passed in is disposed here, so the caller must not use it after a
        // cancellation. Exceptions thrown by action are not caught.
        cancellationTokenSource.Dispose();
        cancelledAction.Invoke();
      }
    }
  }
}
