/*
 * Numbers the value types of a stored property from 1 to 13, with 0 as Unknown; Undefined is an
 * alias of Raw, so both equal 7.
 */
using System;
using System.Text;

namespace Gardatra.Drawing.Metadata
{
    public enum IfdPropertyType
    {
        Unknown = 0,
        Byte = 1,
        Ascii = 2,
        UInt16 = 3,
        UInt32 = 4,
        URational = 5,
        Char = 6,
        Raw = 7,
        Undefined = Raw,
        Int16 = 8,
        Int32 = 9,
        Rational = 10,
        Float = 11,
        Double = 12,
        IFD = 13
    }
}
