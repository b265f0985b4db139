/*
 * Tags XML-RPC value kinds; None is zero, the default of an unset field.
 */
using System;

namespace Gardatra.Net.Protocols
{
    public enum XmlRpcValueType
    {
		None     = 0x00,
        Int      = 0x01,
		Boolean  = 0x02,
		String   = 0x03,
		Double   = 0x04,
		DateTime = 0x05,  
		Binary   = 0x06,
		Struct   = 0x07,
		Array    = 0x08
	}
}
