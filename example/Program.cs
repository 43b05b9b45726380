using System;
using SharpCompress.Common;

// At startup, for trusted input, raise the LZMA2 limit to the first argument.
try
{
    DictionarySizeLimits.Lzma2 = long.Parse(args[0]);
}
catch (ArgumentOutOfRangeException e)
{
    Console.WriteLine(e.Message);
}
Console.WriteLine(DictionarySizeLimits.Lzma2);
