/*
 * Implements ILoggingService on top of log4net, mapping each enum level to the matching log4net
 * call. The exception overloads flatten an exception into its message and stack trace, and then go
 * through the string overload.
 */
using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Layout;

namespace VelroVia.Util.Services
{
    public class LoggingService : ILoggingService
    {
        #region ILoggingService Members
        private static readonly ILog log = LogManager.GetLogger(typeof(LoggingService));

        public LoggingService()
        {
            // This loads the log4net configuration from Logging.config, a relative path resolved
            // against the current directory. It runs again every time an instance is constructed.
            log4net.Config.XmlConfigurator.Configure(new FileInfo("Logging.config"));
        }

        public void Log(string message, LogLevelEnum logLevel)
        {
            // Only four levels have cases here, so a message at Audit writes nothing. Error,
            // Warning and Info share values with their upper-case aliases and land in the same
            // cases.
            switch (logLevel)
            {
                case LogLevelEnum.DEBUG:
                    log.Debug(message);
                    break;
                case LogLevelEnum.ERROR:
                    log.Error(message);
                    break;
                case LogLevelEnum.INFO:
                    log.Info(message);
                    break;
                case LogLevelEnum.WARNING:
                    log.Warn(message);
                    break;
            }
        }

        public void Log(Exception ex, LogLevelEnum logLevel)
        {
            Log(ex.Message + Environment.NewLine + ex.StackTrace, logLevel);
        }

        public void Log(Exception ex)
        {
            Log(ex, LogLevelEnum.ERROR);
        }

        #endregion
    }
}
