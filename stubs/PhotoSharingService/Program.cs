// Stand-in for the photo-sharing web service the client reaches through its generated
// proxies (Account3Wse on .../account3.asmx, AlmeLor3Wse on .../almelor3.asmx). It listens
// on 127.0.0.1 with HttpListener, reads SOAP 1.1 document/literal requests, sent plain or as
// a DIME message with attachments, decrypts account requests whose body is encrypted with
// the service key, and answers the same way; structured payloads travel in the DIME
// attachments "request" and "response".
// The P2P server beside it (PresenceServer) listens on its own port, answered in GetConfiguration.
// Usage: mono PhotoSharingService.exe [port] [data folder] [P2P port]
//   (defaults: 8080, a temp folder, the port after the web port)
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;

namespace PhotoSharingService
{
	public class Program
	{
		public const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
		public const string SessionCookie = "ASP.NET_SessionId";

		private Store store;
		private RSACryptoServiceProvider key = new RSACryptoServiceProvider();
		/// <summary>Session id (cookie value) to user id.</summary>
		private Hashtable sessions = new Hashtable();
		private HttpListener listener = new HttpListener();
		private PresenceServer presence;

		public Program(int port, string folder) : this(port, folder, port + 1)
		{
		}

		public Program(int port, string folder, int presencePort)
		{
			store = Store.Load(folder);
			key.FromXmlString(store.Key);
			presence = new PresenceServer(store, key, presencePort);
			listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8080;
			string folder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "PhotoSharingService");
			int presencePort = args.Length > 2 ? int.Parse(args[2], CultureInfo.InvariantCulture) : port + 1;
			Program program = new Program(port, folder, presencePort);
			program.Start();
			Console.WriteLine("Photo-sharing service stand-in on http://127.0.0.1:{0}/, P2P server on port {2}, data in {1}", port, folder, presencePort);
			program.Run();
		}

		public void Start()
		{
			listener.Start();
			presence.Start();
		}

		public void Stop()
		{
			listener.Close();
			presence.Stop();
		}

		/// <summary>Answers requests one at a time until the listener is closed.</summary>
		public void Run()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (HttpListenerException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				try
				{
					Handle(context);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
				}
				context.Response.Close();
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = request.Url.AbsolutePath;
			string entry = path.Substring(path.LastIndexOf('/') + 1).ToLower(CultureInfo.InvariantCulture);
			if (request.HttpMethod != "POST" || (entry != "account3.asmx" && entry != "almelor3.asmx"))
			{
				context.Response.StatusCode = 404;
				return;
			}

			MemoryStream body = new MemoryStream();
			byte[] block = new byte[8192];
			int read;
			while ((read = request.InputStream.Read(block, 0, block.Length)) > 0)
				body.Write(block, 0, read);
			body.Position = 0;

			Call call = new Call();
			byte[] envelope;
			if (request.ContentType != null && request.ContentType.StartsWith("application/dime"))
				envelope = Dime.Read(body, call.Attachments);
			else
				envelope = body.ToArray();

			XmlDocument document = new XmlDocument();
			document.Load(new MemoryStream(envelope));
			XmlElement soapBody = FirstElement(document.DocumentElement, "Body");
			XmlElement wrapper = FirstElement(soapBody, null);
			if (wrapper == null)
			{
				context.Response.StatusCode = 400;
				return;
			}
			if (wrapper.LocalName == "EncryptedData" && wrapper.NamespaceURI == EncryptedXml.XmlEncNamespaceUrl)
			{
				Decrypt(document, wrapper);
				wrapper = FirstElement(soapBody, null);
			}
			call.Request = wrapper;

			// the address the client reached, without the entry: where both services are found
			string host = request.Headers["Host"];
			string folder = path.Substring(0, path.LastIndexOf('/')).Trim('/');
			call.ServiceAddress = folder.Length == 0 ? host : host + "/" + folder;

			Cookie cookie = request.Cookies[SessionCookie];
			if (cookie != null && sessions.Contains(cookie.Value))
			{
				call.SessionId = cookie.Value;
				call.User = (User)store.Users[sessions[cookie.Value]];
			}

			byte[] answer;
			string contentType = "text/xml; charset=utf-8";
			try
			{
				lock (store)
				{
					Services services = new Services(store, key);
					services.Presence = presence;
					if (entry == "account3.asmx")
						services.InvokeAccount(call);
					else
						services.InvokeAlmeLor(call);
					if (call.Changed)
						store.Save();
				}
				if (call.NewSessionUser != null)
				{
					// ASP.NET also draws 120 random bits for a session id, but it writes them as
					// 24 lowercase letters and digits and marks the cookie HttpOnly. Here the id
					// is 20 Base64 characters, which can include + and /.
					byte[] id = new byte[15];
					new RNGCryptoServiceProvider().GetBytes(id);
					string session = Convert.ToBase64String(id);
					sessions[session] = call.NewSessionUser.Id;
					context.Response.AppendHeader("Set-Cookie", SessionCookie + "=" + session + "; path=/");
				}
				if (call.EndSession && call.SessionId != null)
					sessions.Remove(call.SessionId);
				answer = WriteEnvelope(call.Answer(wrapper));
				if (call.Response != null)
					call.ResponseAttachments.Insert(0, new Attachment("response", "application/structured-binary", call.Response.ToArray()));
				if (call.ResponseAttachments.Count != 0)
				{
					MemoryStream message = new MemoryStream();
					Dime.Write(message, answer, call.ResponseAttachments);
					answer = message.ToArray();
					contentType = "application/dime";
				}
			}
			catch (Exception ex)
			{
				ServiceFault fault = ex as ServiceFault;
				if (fault == null)
					fault = new ServiceFault("Server", ex.Message);
				Console.WriteLine("{0}: {1}", wrapper.LocalName, ex.Message);
				context.Response.StatusCode = 500;
				answer = WriteEnvelope(Fault(fault));
			}
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = answer.Length;
			context.Response.OutputStream.Write(answer, 0, answer.Length);
		}

		private static XmlElement FirstElement(XmlElement parent, string localName)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node is XmlElement && (localName == null || node.LocalName == localName))
					return (XmlElement)node;
			}
			return null;
		}

		/// <summary>Replaces the encrypted body content: the AES key comes RSA-encrypted with the service key.</summary>
		private void Decrypt(XmlDocument document, XmlElement element)
		{
			EncryptedData data = new EncryptedData();
			data.LoadXml(element);
			EncryptedKey encryptedKey = null;
			foreach (KeyInfoClause clause in data.KeyInfo)
			{
				if (clause is KeyInfoEncryptedKey)
					encryptedKey = ((KeyInfoEncryptedKey)clause).EncryptedKey;
			}
			RijndaelManaged session = new RijndaelManaged();
			session.Key = EncryptedXml.DecryptKey(encryptedKey.CipherData.CipherValue, key, false);
			EncryptedXml encryptedXml = new EncryptedXml(document);
			encryptedXml.ReplaceData(element, encryptedXml.DecryptData(data, session));
		}

		private static byte[] WriteEnvelope(string body)
		{
			string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNamespace
				+ "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
				+ body + "</soap:Body></soap:Envelope>";
			return Encoding.UTF8.GetBytes(xml);
		}

		private static string Fault(ServiceFault fault)
		{
			return "<soap:Fault><faultcode>soap:" + fault.Code + "</faultcode><faultstring>"
				+ SecurityElementEscape(fault.Message) + "</faultstring><detail /></soap:Fault>";
		}

		internal static string SecurityElementEscape(string value)
		{
			return System.Security.SecurityElement.Escape(value);
		}
	}

	/// <summary>A fault whose code names the error, e.g. "Client.AccountNotFound".</summary>
	public class ServiceFault : Exception
	{
		private string code;

		public ServiceFault(string code, string message) : base(message)
		{
			this.code = code;
		}

		public string Code
		{
			get { return code; }
		}
	}

	public class Attachment
	{
		public string Id;
		public string Type;
		public byte[] Data;

		public Attachment(string id, string type, byte[] data)
		{
			Id = id;
			Type = type;
			Data = data;
		}
	}

	/// <summary>One web method call: its parameters and attachments in, its values and attachments out.</summary>
	public class Call
	{
		public XmlElement Request;
		public ArrayList Attachments = new ArrayList();
		public string ServiceAddress;
		public string SessionId;
		public User User;
		public User NewSessionUser;
		public bool EndSession;
		public bool Changed;
		public MemoryStream Response;
		public ArrayList ResponseAttachments = new ArrayList();
		private StringBuilder values = new StringBuilder();

		public string String(string name)
		{
			foreach (XmlNode node in Request.ChildNodes)
			{
				if (node is XmlElement && node.LocalName == name)
					return node.InnerText;
			}
			return null;
		}

		public int Int(string name)
		{
			return XmlConvert.ToInt32(String(name));
		}

		public long Long(string name)
		{
			return XmlConvert.ToInt64(String(name));
		}

		public bool Bool(string name)
		{
			return XmlConvert.ToBoolean(String(name));
		}

		public Guid Guid(string name)
		{
			return new Guid(String(name));
		}

		public byte[] Bytes(string name)
		{
			return Convert.FromBase64String(String(name));
		}

		public Attachment Attachment(string id)
		{
			foreach (Attachment attachment in Attachments)
			{
				if (attachment.Id == id)
					return attachment;
			}
			return null;
		}

		/// <summary>The structured stream the client sent as attachment "request", or null.</summary>
		public Gardatra.IO.StructuredStreamReader RequestReader()
		{
			Attachment attachment = Attachment("request");
			if (attachment == null)
				return null;
			return new Gardatra.IO.StructuredStreamReader(new MemoryStream(attachment.Data));
		}

		/// <summary>Starts the structured stream sent back as attachment "response".</summary>
		public Gardatra.IO.StructuredStreamWriter ResponseWriter()
		{
			Response = new MemoryStream();
			return new Gardatra.IO.StructuredStreamWriter(Response);
		}

		public void Value(string name, string value)
		{
			if (value != null)
				values.Append("<" + name + ">" + Program.SecurityElementEscape(value) + "</" + name + ">");
		}

		public void Value(string name, Guid value)
		{
			Value(name, value.ToString());
		}

		public void Value(string name, long value)
		{
			Value(name, XmlConvert.ToString(value));
		}

		public void Value(string name, int value)
		{
			Value(name, XmlConvert.ToString(value));
		}

		public void Value(string name, bool value)
		{
			Value(name, XmlConvert.ToString(value));
		}

		/// <summary>The wrapped answer: element MethodResponse in the request's namespace.</summary>
		public string Answer(XmlElement request)
		{
			return "<" + request.LocalName + "Response xmlns=\"" + request.NamespaceURI + "\">" + values + "</" + request.LocalName + "Response>";
		}
	}
}
