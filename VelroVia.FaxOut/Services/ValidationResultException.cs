/*
 * Exception carrying a validation failure message supplied by the caller.
 */
using System;

namespace VelroVia.FaxOut.Services
{
    public class ValidationResultException : Exception
    {
        public ValidationResultException(string message) : base(message)
        {
            
        }
    }
}
