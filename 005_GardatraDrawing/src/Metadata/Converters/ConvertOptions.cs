/*
 * Bit flags for conversions; ReversedByteOrder is the only non-empty flag.
 */
using System;

namespace Gardatra.Drawing.Metadata.Converters
{
    [Flags]
    internal enum ConvertOptions
    {
        None = 0x0,
        ReversedByteOrder = 0x1
    };
}
