// Stand-in for Unity's UnityEngine.Debug, written for this project: the log goes to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger(new ConsoleLogHandler());

        static void Write(LogType type, object message, Object context = null) =>
            unityLogger.LogFormat(type, context, "{0}", message ?? "Null");

        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => unityLogger.LogException(exception, null);
    }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        bool logEnabled { get; set; }
        ILogHandler logHandler { get; set; }
    }

    /// <summary>Writes to its handler; Unity's default logger writes to standard output.</summary>
    public class Logger : ILogger
    {
        public Logger(ILogHandler logHandler) => this.logHandler = logHandler;

        public bool logEnabled { get; set; } = true;
        public ILogHandler logHandler { get; set; }

        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            if (logEnabled) logHandler.LogFormat(logType, context, format, args);
        }

        public void LogException(Exception exception, Object context)
        {
            if (logEnabled) logHandler.LogException(exception, context);
        }
    }

    internal sealed class ConsoleLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            var prefix = logType == LogType.Log ? "" : logType + ": ";
            // The context object is dropped in this stub, unlike Unity, which links the log entry
            // to that object in the Console.
            Console.WriteLine(prefix + (args == null || args.Length == 0 ? format : string.Format(format, args)));
        }

        public void LogException(Exception exception, Object context) => Console.WriteLine(LogType.Exception + ": " + exception);
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }
}
