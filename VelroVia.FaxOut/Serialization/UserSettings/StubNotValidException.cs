/*
 * Exception for a settings stub that fails validation, optionally naming the offending property in
 * its message.
 */
using System;

namespace VelroVia.FaxOut.Serialization.UserSettings
{
    public class StubNotValidException : Exception
    {
        public StubNotValidException()
            : base("Stub not valid.")
        {
        }

        public StubNotValidException(string property)
            : base("Stub not valid for property : " + property)
        {
        }
    }
}
