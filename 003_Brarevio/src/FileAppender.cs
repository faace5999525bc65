/*
 * Unity log handler that appends each message to a text file as a line with a timestamp and the
 * log type in brackets. When outputConsole is set, it also forwards the message to Unity's default
 * logger. Create wraps the handler in a Logger, so callers log through ILogger. Close closes the
 * file writer and has to come after the last log call.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public class FileAppender : ILogHandler
{
  private StreamWriter writer;

  private bool outputConsole;

  public static ILogger Create(string logFile, bool outputConsole)
  {
    return new Logger(new FileAppender(logFile, outputConsole));
  }

  private FileAppender(string logFile, bool outputConsole)
  {
    writer = File.AppendText(logFile);
    this.outputConsole = outputConsole;
  }

  public void Close()
  {
    writer.Close();
  }

  public void LogFormat(LogType logType, UnityEngine.Object context, string format, params object[] args)
  {
    if (outputConsole)
    {
      Debug.unityLogger.LogFormat(logType, context, format, args);
    }

    StringBuilder sb = new StringBuilder();
    sb.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff"));
    sb.Append(" [");
    sb.Append(logType.ToString());
    sb.Append("] ");
    // The message goes through String.Format, so placeholders in format must match args or this
    // throws.
    sb.Append(String.Format(format, args));
    writer.WriteLine(sb);
  }

  public void LogException(Exception exception, UnityEngine.Object context)
  {
    if (outputConsole)
    {
      Debug.unityLogger.LogException(exception, context);
    }

    StringBuilder sb = new StringBuilder();
    sb.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff"));
    sb.Append(" [");
    sb.Append(LogType.Exception.ToString());
    sb.Append("] ");
    // An exception entry is its message on the first line and its stack trace on the following
    // lines.
    sb.Append(exception.Message);
    sb.AppendLine();
    sb.Append(exception.StackTrace);
    writer.WriteLine(sb);
  }
}
