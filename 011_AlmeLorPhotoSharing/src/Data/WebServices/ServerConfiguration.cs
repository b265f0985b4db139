/*
 * Reads server settings from the attributes of a single element of a StructuredStreamReader,
 * addressed by numeric codes: key, service address, port, keep-alive value and maintenance flag.
 */
namespace AlmeLor.PhotoSharing.Data.WebServices {
	using Gardatra.IO;

	internal class ServerConfiguration {
		#region Fields

		private string key;
		private string serviceAddress;
		private int port;
		private int keepAlive;
		private bool maintenance;

		#endregion

		#region Constructors

		public ServerConfiguration(StructuredStreamReader reader) {
			// Opens element code 0 and reads attribute codes 1 to 5. The element is not closed
			// here, so the caller must finish it.
			reader.ReadStartElement(0);
			// Every attribute is optional; a missing one leaves its field at the default: null for
			// strings, zero for numbers, false for the flag.
			if(reader.HasAttribute(1)) {
				key = reader.GetAttributeString(1);
			}
			if(reader.HasAttribute(2)) {
				serviceAddress = reader.GetAttributeString(2);
			}
			if(reader.HasAttribute(3)) {
				port = reader.GetAttributeInt32(3);
			}
			if(reader.HasAttribute(4)) {
				keepAlive = reader.GetAttributeInt32(4);
			}
			if(reader.HasAttribute(5)) {
				maintenance = reader.GetAttributeBoolean(5);
			}
		}

		#endregion

		#region Properties

		public string Key {
			get { return key; }
		}

		public string ServiceAddress {
			get { return serviceAddress; }
		}

		public int Port {
			get { return port; }
		}

		public int KeepAlive {
			get { return keepAlive; }
		}

		public bool Maintenance {
			get { return maintenance; }
		}

		#endregion
	}
}
