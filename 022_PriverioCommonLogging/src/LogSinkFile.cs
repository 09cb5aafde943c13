/*
 * Writes formatted log lines to a new file per instance, named from the tool context, an optional
 * pid, a UTC timestamp and the session id. The constructor creates the folder and opens the file
 * for appending with AutoFlush on. Write pads each entry into fixed-width columns, and Dispose
 * closes the writer and removes the file if nothing was written.
 */
using System;
using System.IO;
using Priverio.Common.Logging.Interfaces;
using Priverio.Common.Logging.Enums;

namespace Priverio.Common.Logging
{
    public class LogSinkFile : ILogSink, IDisposable
    {
        private StreamWriter _streamWriter;
        private string _logFilePath;

        public string LogFilePath
        {
            get
            {
                return _logFilePath;
            }
        }

        public bool CanWrite
        {
            get
            {
                return true;
            }
        }

        public string GetLogFileName(string sessionId, int pid, ToolContext toolContext)
        {

            // Local time converted to UTC, formatted as year, month, day, a literal T, then hours,
            // minutes and seconds.
            var timestamp = DateTime.Now.ToUniversalTime().ToString("yyyyMMddTHHmmss");

            // A pid of zero or less leaves the pid out. For example, UI with pid 42 gives
            // PRIVERIO_UI_42_<timestamp>_<session>.log.
            if (pid > 0)
            {
                return string.Format("PRIVERIO_{0}_{1}_{2}_{3}.log", toolContext, pid, timestamp, sessionId);
            }

            return string.Format("PRIVERIO_{0}_{1}_{2}.log", toolContext, timestamp, sessionId);
        }

        public LogSinkFile(string logPath, string sessionId, int pid, ToolContext toolContext)
        {
            _logFilePath = Path.Combine(logPath, GetLogFileName(sessionId, pid, toolContext));

            Directory.CreateDirectory(logPath);

            _streamWriter = File.AppendText(_logFilePath);
            _streamWriter.AutoFlush = true;
        }

        public bool Write(LogLevel level, int threadId, string caller, string text, LoggingContext loggingContext)
        {
            int fixedLen = 26;
            string callerStr;
            // Keeps at most the last 26 characters of the caller, so a 30-character name loses its
            // first 4.
            if (caller.Length <= fixedLen)
            {
                callerStr = caller;
            }
            else
            {
                callerStr = caller.Substring(caller.Length - fixedLen);
            }

            // Columns: timestamp left-aligned in 27, level right-aligned in 7, context in 12,
            // thread ID as hex in 5 (thread 26 prints 1A), and caller right-aligned in 26.
            var line = string.Format("{0,-27} [{1,7}] [{2,12}] [{3,5}] {4,26} {5}", DateTime.Now.ToUniversalTime().ToString("yyyy-MMM-dd HH:mm:ss.ffffff"), level.ToString(), loggingContext, threadId.ToString("X"), callerStr, text);

            _streamWriter.WriteLine(line);
            if (level == LogLevel.Error || level == LogLevel.Warning)
            {
                _streamWriter.Flush();
            }
            return true;
        }


        public void Flush()
        {
            _streamWriter.Flush();
        }

        public void Dispose()
        {
            _streamWriter?.Dispose();

            try
            {
                // Deletes the file only when it is empty; any failure while checking or deleting
                // is ignored.
                if (new FileInfo(_logFilePath).Length == 0)
                {
                    File.Delete(_logFilePath);
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
