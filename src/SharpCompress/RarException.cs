/*
 * Exception type carrying a message, optionally wrapping the inner exception that caused it.
 */
using System;

namespace SharpCompress
{
    public class RarException : Exception
    {
        public RarException(String message) : base(message)
        {
        }

        public RarException(String message, Exception inner) : base(message, inner)
        {
        }
    }
}
