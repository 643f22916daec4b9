/*
 * Logging contract with its severity levels. The title-case names are aliases that share the
 * numeric values of the upper-case names.
 */
using System;

namespace VelroVia.Util
{
    public interface ILoggingService
    {
        void Log(string message, LogLevelEnum logLevel);
        void Log(Exception ex, LogLevelEnum logLevel);
        void Log(Exception ex);
    }

    public enum LogLevelEnum
    {
        ERROR,
        WARNING,
        INFO,
        DEBUG,
        /// <summary>
        /// Audit has its own value and no alias.
        /// </summary>
        Audit,
        Error = ERROR,
        Warning = WARNING,
        Info = INFO
    }
}
