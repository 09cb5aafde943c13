using System;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.Common.Helpers
{
  /// <summary>
  ///   Log sink to return an event when some error is indicated
  /// </summary>
  public class LogErrorsSink : ILogSink
  {
    /// <summary>
    /// Counts every Error-level entry for the lifetime of the sink and never resets the count.
    /// </summary>
    private int _errorCount = 0;

    /// <summary>
    /// ErrorLogDetected event
    /// </summary>
    public event EventHandler<string>? ErrorLogDetected;

    /// <summary>
    ///   True if log sink can be used
    /// </summary>
    public bool CanWrite
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    ///   Flush unwritten data immediately
    /// </summary>
    public void Flush()
    {
    }

    /// <summary>
    ///   Write log textline entry
    /// </summary>
    /// <param name="context">log context</param>
    /// <param name="level">log level</param>
    /// <param name="threadId">thread identifier</param>
    /// <param name="caller">text from the calling context</param>
    /// <param name="text">actual text to log</param>
    public bool Write( LogContext? context, LogLevel level, int threadId, string caller, string text )
    {

      // Only Error level raises the event, and each raise carries the running total; the third
      // error sends "UI has 3 errors in log". Write returns true for every level.
      if ( level == LogLevel.Error )
      {
        _errorCount++;
        ErrorLogDetected?.Invoke(this, $"UI has {_errorCount} errors in log");
      }

      return true;
    }
  }
}
