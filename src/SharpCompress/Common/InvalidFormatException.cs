using System;

namespace SharpCompress.Common;

/// <summary>
/// Thrown when an archive header asks for something the format or the configured limits refuse.
/// </summary>
public class InvalidFormatException : Exception
{
    public InvalidFormatException(string message)
        : base(message) { }
}
