using System;

namespace Gardatra.Net.Protocols
{
	/// <summary>
	/// A fault returned by an XML-RPC server, with its code and text.
	/// </summary>
	public class XmlRpcException : Exception
	{
		private int faultCode;

		public XmlRpcException(int faultCode, string faultString) : base(faultString)
		{
			this.faultCode = faultCode;
		}

		public int FaultCode
		{
			get { return faultCode; }
		}
	}
}
