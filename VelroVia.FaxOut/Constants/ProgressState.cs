/*
 * Carries one progress update: a percentage, a message and a log level, from which a display
 * colour is derived on each read. The two-argument constructor chains to the three-argument one
 * with the Info level. All three values stay settable afterwards.
 */
using System;
using System.Drawing;

namespace VelroVia.FaxOut.Constants
{
    public class ProgressState
    {
        public ProgressState(int percentage, string message, Util.LogLevelEnum logLevel)
        {
            this.Message = message;
            this.LogLevel = logLevel;
            this.Percentage = percentage;
        }

        public ProgressState(int percentage, string message)
            : this(percentage, message, Util.LogLevelEnum.Info)
        {
        }

        public int Percentage { get; set; }
        public string Message { get; set; }
        public Util.LogLevelEnum LogLevel { get; set; }

        public Color MessageColor
        {
            get
            {
                switch (this.LogLevel)
                {
                    case Util.LogLevelEnum.Audit:
                        return      Color.Green;
                    case Util.LogLevelEnum.Error:   
                        return Color.Red;
                    case Util.LogLevelEnum.Info:
                        return Color.Black;
                    case Util.LogLevelEnum.Warning:
                        return Color.Orange;
                    // Any log level other than these four throws when MessageColor is read, so a
                    // new enum value throws here until it gets its own case.
                    default:
                        throw new NotImplementedException();
                }
            }
        }
    }
}
