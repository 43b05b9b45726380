/*
 * Holds process-wide upper limits on dictionary sizes for several compression formats, which any
 * thread may read or change. Each property reads its field with Interlocked.Read and writes
 * through SetMaximum, which rejects non-positive values before an atomic exchange. Decoders call
 * Validate or Lzma2LimitExceeded to turn an out-of-range size into an InvalidFormatException.
 */
using System;
using System.Threading;

namespace SharpCompress.Common;

public static class DictionarySizeLimits
{
    /// <summary>
    /// The defaults are 4 MiB (4,194,304 bytes) for RAR4, 64 MiB for RAR5, LZMA, LZMA2 and PPMd,
    /// and 128 MiB for Zstandard.
    /// </summary>
    static long rar4 = 4 * 1024 * 1024;
    static long rar5 = 64 * 1024 * 1024;
    static long lzma = 64 * 1024 * 1024;
    static long lzma2 = 64 * 1024 * 1024;
    static long ppmd = 64 * 1024 * 1024;
    static long zStandard = 128 * 1024 * 1024;

    public static long Rar4
    {
        // Interlocked.Read keeps the 64-bit read from tearing, even on 32-bit platforms.
        get => Interlocked.Read(ref rar4);
        set => SetMaximum(ref rar4, value, nameof(Rar4));
    }

    public static long Rar5
    {
        get => Interlocked.Read(ref rar5);
        set => SetMaximum(ref rar5, value, nameof(Rar5));
    }

    public static long Lzma
    {
        get => Interlocked.Read(ref lzma);
        set => SetMaximum(ref lzma, value, nameof(Lzma));
    }

    public static long Lzma2
    {
        get => Interlocked.Read(ref lzma2);
        set => SetMaximum(ref lzma2, value, nameof(Lzma2));
    }

    public static long Ppmd
    {
        get => Interlocked.Read(ref ppmd);
        set => SetMaximum(ref ppmd, value, nameof(Ppmd));
    }

    public static long ZStandard
    {
        get => Interlocked.Read(ref zStandard);
        set => SetMaximum(ref zStandard, value, nameof(ZStandard));
    }

    static void SetMaximum(ref long field, long value, string name)
    {
        // A limit of zero or less is rejected, so every limit stays positive.
        if (value <= 0)
        {
            throw new ArgumentOutOfRangeException(
                name,
                "Dictionary size limits must be positive."
            );
        }
        Interlocked.Exchange(ref field, value);
    }

    internal static InvalidFormatException Lzma2LimitExceeded(long size, long maximum) =>
        new(
            $"LZMA2 dictionary history needs at least {size} bytes, exceeding the configured limit of {maximum} bytes. For trusted input, set {nameof(DictionarySizeLimits)}.{nameof(Lzma2)} at application startup."
        );

    internal static void Validate(long size, long maximum, string format)
    {
        // A size passes only if it is above zero and at most the maximum. With a 64 MiB maximum, a
        // size of 67,108,864 passes, while 67,108,865 or 0 throws.
        if (size > 0 && size <= maximum)
        {
            return;
        }

        throw new InvalidFormatException(
            $"{format} dictionary size {size} is invalid or exceeds the maximum of {maximum} bytes."
        );
    }
}
