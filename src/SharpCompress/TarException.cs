/*
 * Exception type carrying only a message, with no inner-exception constructor.
 */
using System;

namespace SharpCompress
{
    public class TarException : Exception
    {
        public TarException(String message) : base(message)
        {
        }
    }
}
