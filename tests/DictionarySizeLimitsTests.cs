/*
 * Tests pin down the process-wide dictionary size limits: a setter that stores positive values and
 * refuses others with the property's name, a check that accepts sizes from one up to a maximum,
 * and the text for an exceeded LZMA2 limit.
 */
using System;
using SharpCompress.Common;
using Xunit;

namespace Tests;

// One class: the limits are process-wide, and xunit runs one class's tests one at a time.
public class DictionarySizeLimitsTests
{
    [Fact]
    public void LimitIsSetAndNonPositiveIsRefused()
    {
        // The old value is saved and restored in finally, because every test in the process shares
        // this static.
        var before = DictionarySizeLimits.Rar5;
        try
        {
            DictionarySizeLimits.Rar5 = 1024;
            Assert.Equal(1024, DictionarySizeLimits.Rar5);
            var e = Assert.Throws<ArgumentOutOfRangeException>(() => DictionarySizeLimits.Rar5 = 0);
            Assert.Equal(nameof(DictionarySizeLimits.Rar5), e.ParamName);
            // A refused set leaves the earlier value in place.
            Assert.Equal(1024, DictionarySizeLimits.Rar5);
        }
        finally
        {
            DictionarySizeLimits.Rar5 = before;
        }
    }

    /// <summary>
    /// Sizes sit at and just past both ends of the range.
    /// </summary>
    [Theory]
    [InlineData(1, true)]
    [InlineData(100, true)]
    [InlineData(101, false)]
    [InlineData(0, false)]
    public void ValidatePassesOneToMaximum(long size, bool passes)
    {
        var e = Record.Exception(() => DictionarySizeLimits.Validate(size, 100, "LZMA"));
        if (passes)
        {
            Assert.Null(e);
            return;
        }
        var message = Assert.IsType<InvalidFormatException>(e).Message;
        // Failures start with the format name, "dictionary size" and the size.
        Assert.StartsWith($"LZMA dictionary size {size} ", message);
    }

    [Fact]
    public void Lzma2LimitExceededNamesTheSetting()
    {
        var message = DictionarySizeLimits.Lzma2LimitExceeded(200, 100).Message;
        Assert.Contains("200 bytes", message);
        Assert.Contains("100 bytes", message);
        Assert.Contains("DictionarySizeLimits.Lzma2", message);
    }
}
