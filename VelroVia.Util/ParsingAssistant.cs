/*
 * Turns loosely written text into a boolean by matching keywords or numbers, and throws when
 * neither side matches.
 */
using System;
using System.Linq;

namespace VelroVia.Util
{
    public static class ParsingAssistant
    {
        public static bool BoolParse(string input)
        {
            // The true keywords are tested first, so "10" is true because it contains "1", and "2"
            // is true because it is a nonzero integer. "0" and "no" are false, while "maybe"
            // throws. A null input throws on ToLower.
            string cleanInput = input.ToLower().Trim();
            int numberOutput;
            bool isInt = int.TryParse(cleanInput, out numberOutput);
            if (cleanInput.Contains("yes") || cleanInput.Contains("true") || cleanInput.Contains("1") || (isInt && numberOutput != 0)) {
                return true;
            } else if (cleanInput.Contains("no") || cleanInput.Contains("false") || cleanInput.Contains("0") || (isInt && numberOutput == 0)) {
                return false;
            } else {
                throw new Exception("Could not parse " + input + " into boolean.");
            }
        }
    }
}
