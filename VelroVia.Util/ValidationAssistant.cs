/*
 * Validation helpers that return a pass or fail flag together with a user-facing message through
 * an out parameter. The message constants are the texts handed back to callers.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace VelroVia.Util
{
    public static class ValidationAssistant
    {
        public static string NUMBER_TOO_SHORT = "Number too short.";

        public static string INVALID_NUMBER = "Invalid characters in number.";
        public static string NUMBER_REQUIRED = "Number required.";
        public static string SUBJECT_REQUIRED = "Subject required.";
        public static string EMAIL_REQUIRED = "Email required.";

        public static bool IsValidEmail(string email, out string msg)
        {
            // Both null and empty input report EMAIL_REQUIRED, but whitespace-only input falls
            // through to the pattern test.
            if (email == string.Empty || email == null)
            {
                msg = EMAIL_REQUIRED;
                return false;
            }
            Regex regex = new Regex("^[A-Z0-9._%+-]+@[\\.A-Z0-9.-]+$");

            if (regex.IsMatch(email.Trim().ToUpper()))
            {
                msg = null;
                return true;
            }

            msg = "Not a valid email address.";
            return false;
        }
        
        /// <summary>
        /// This sets the message and returns false in one step, so a failing check can return with
        /// a single expression.
        /// </summary>
        private static bool fail(string from, out string msg)
        {
            msg = from;
            return false;
        }
    }
}
