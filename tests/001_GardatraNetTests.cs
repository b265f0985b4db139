/*
 * Runs the networking library end to end against local listeners. An XML-RPC call is checked for
 * how it encodes parameters, how it decodes structs and arrays, and how faults are raised. The
 * Flickr session's token exchange and photo permission call are checked for their MD5 signatures.
 * Firewall permissions are added, looked up by name, changed and removed. A TypePad session logs
 * in, posts a photo and reads back its URLs, with a local web-site program as its proxy. The
 * nested Server answers connections strictly in the order of the bodies it was given, so each
 * test's calls must follow that order, and its Requests list lets the assertions inspect what was
 * sent.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Gardatra.Net.Blogs;
using Gardatra.Net.Configuration;
using Gardatra.Net.Protocols;
using Xunit;

namespace Gardatra.Net.Tests
{
	public class GardatraNetTests
	{
		/// <summary>
		/// A one-thread HTTP server on 127.0.0.1: answers each request with the next body and
		/// keeps the request texts.
		/// </summary>
		private class Server
		{
			/// <summary>
			/// Holds the raw text of each request, headers and body, in arrival order, so index i
			/// is the request that received body i. The server thread fills it while the test
			/// thread reads it.
			/// </summary>
			public readonly ArrayList Requests = new ArrayList();
			public readonly int Port;
			/// <summary>
			/// Port 0 makes the operating system choose a free port; the constructor reads the
			/// chosen one back once the listener has started.
			/// </summary>
			private TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

			public Server(params string[] bodies)
			{
				listener.Start();
				Port = ((IPEndPoint) listener.LocalEndpoint).Port;
				// Serves one connection per body, in order, and then stops listening. An extra
				// request finds no listener, and too few requests leave the thread waiting in
				// AcceptTcpClient.
				new Thread(delegate() { foreach (string body in bodies) Answer(body); listener.Stop(); }).Start();
			}

			private void Answer(string body)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					string request = "";
					// Reads one byte at a time until the blank line that ends the headers. Each
					// byte is cast straight to a char, so headers are taken as single-byte text.
					while (request.IndexOf("\r\n\r\n") < 0)
						request += (char) stream.ReadByte();
					// Takes the body length from the header. For example, "...Content-Length:
					// 120\r\n..." split after the header name gives "120\r\n...", and the split at
					// '\r' leaves "120". The match is case-sensitive, and a request without the
					// header is read as having no body.
					int length = request.IndexOf("Content-Length: ") < 0 ? 0 : Int32.Parse(request.Split(new string[] {"Content-Length: "}, 0)[1].Split('\r')[0]);
					for (int i = 0; i < length; i++)
						request += (char) stream.ReadByte();
					lock (Requests) Requests.Add(request);
					byte[] data = Encoding.UTF8.GetBytes(body);
					// Content-Length marks where the body ends, and Connection: close makes the
					// client open a new connection, and so get the next body, for its next
					// request.
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nConnection: close\r\nContent-Length: " + data.Length + "\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(data, 0, data.Length);
				}
			}
		}

		[Fact]
		public void XmlRpcCallReadsStructArrayAndFault()
		{
			// The three calls below use these bodies in turn: a struct, a fault and an array. The
			// first starts with a byte order mark, which the response reader must tolerate.
			Server server = new Server(
				"\uFEFF<?xml version=\"1.0\"?><methodResponse><params><param><value><struct>" +
				"<member><name>nickname</name><value><string>bee</string></value></member>" +
				"<member><name>userid</name><value><i4>42</i4></value></member>" +
				"<member><name>admin</name><value><boolean>1</boolean></value></member>" +
				"</struct></value></param></params></methodResponse>",
				"<methodResponse><fault><value><struct><member><name>faultCode</name><value><int>801</int></value></member>" +
				"<member><name>faultString</name><value>Login denied</value></member></struct></value></fault></methodResponse>",
				"<methodResponse><params><param><value><array><data><value><double>2.5</double></value>" +
				"<value><dateTime.iso8601>19980717T14:08:55</dateTime.iso8601></value>" +
				"<value><array><data><value><i4>7</i4></value></data></array></value><value>last</value></data></array></value></param></params></methodResponse>");
			Uri url = new Uri("http://127.0.0.1:" + server.Port + "/xmlrpc");

			XmlRpcRequest request = (XmlRpcRequest) XmlRpcRequest.Create(url);
			request.StartMethodCall("blogger.getUserInfo");
			request.AddParameter("key");
			request.AddParameter(true);
			request.EndMethodCall();
			// The struct members come back typed: i4 as int, boolean 1 as true, string as string.
			IDictionary result = ((XmlRpcResponse) request.GetResponse()).GetStructValue();
			Assert.Equal("bee", result["nickname"]);
			Assert.Equal(42, result["userid"]);
			Assert.Equal(true, result["admin"]);
			// Checks the encoding of the sent parameters: a string in a string element, and true
			// as boolean 1.
			Assert.Contains("<methodName>blogger.getUserInfo</methodName><params><param><value><string>key</string></value></param><param><value><boolean>1</boolean>", (string) server.Requests[0]);

			request = (XmlRpcRequest) XmlRpcRequest.Create(url);
			request.StartMethodCall("blogger.getUsersBlogs");
			request.EndMethodCall();
			// A fault body makes GetResponse throw. Its faultCode becomes FaultCode and its
			// faultString becomes Message, even though that value has no type element.
			XmlRpcException fault = Assert.Throws<XmlRpcException>(delegate { request.GetResponse(); });
			Assert.Equal(801, fault.FaultCode);
			Assert.Equal("Login denied", fault.Message);

			// Every item of an array is returned in its place: doubles, dates and nested arrays too.
			request = (XmlRpcRequest) XmlRpcRequest.Create(url);
			request.StartMethodCall("blogger.getUsersBlogs");
			request.EndMethodCall();
			// The nested array comes back at index 2 as an IList, and the untyped "last" comes
			// back as a string.
			ArrayList items = new ArrayList(((XmlRpcResponse) request.GetResponse()).GetArrayValue());
			Assert.Equal(new object[] {2.5, new DateTime(1998, 7, 17, 14, 8, 55), 7, "last"}, new object[] {items[0], items[1], ((IList) items[2])[0], items[3]});
		}

		[Fact]
		public void FlickrTokenRequestIsSignedAndStored()
		{
			// Six bodies, taken by the session's calls in order. The assertions rely on request 2
			// being the token exchange and request 4 the permission call.
			Server server = new Server(
				"<rsp stat=\"ok\"><user nsid=\"12@N01\"><username>bee</username></user></rsp>",
				"<rsp stat=\"ok\"><user nsid=\"12@N01\" url=\"http://www.flickr.com/photos/bee/\" /></rsp>",
				"<rsp stat=\"ok\"><auth><token>t-1</token><perms>write</perms><user nsid=\"12@N01\" /></auth></rsp>",
				"<rsp stat=\"ok\"><photoid>7</photoid></rsp>",
				"<rsp stat=\"ok\"><photoid>7</photoid></rsp>",
				"<rsp stat=\"ok\"><sizes /></rsp>");
			NameValueCollection settings = new NameValueCollection();
			// A preset frob is sent in the token request; the expected signature below includes it
			// as "frobfrob-1".
			settings.Add(FlickrPhotoBlogSession.FrobSettingsName, "frob-1");

			// The WebProxy sends every HTTP request to the local server, whatever host the session
			// addresses.
			IPhotoBlogSession session = PhotoBlogServiceInfo.InstalledServices["Flickr"].OpenSession("bee@example.org", "pw",
				settings, new WebProxy("http://127.0.0.1:" + server.Port));

			Assert.Equal("t-1", session.Settings[FlickrPhotoBlogSession.TokenSettingsName]);
			Assert.Equal("bee", session.Blogs[0].Name);
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Static;
			// The private key and secret are read by reflection, so the test can recompute the
			// signatures without copying their values.
			string key = (string) typeof(FlickrPhotoBlogSession).GetField("FlickrApiKey", flags).GetValue(null);
			string secret = (string) typeof(FlickrPhotoBlogSession).GetField("FlickrSharedSecret", flags).GetValue(null);
			// The signature is an MD5 over the secret followed by each name and value in name
			// order: api_key, frob, method. It is rendered as lowercase hex with BitConverter's
			// hyphens removed, so "0A-1B" becomes "0a1b".
			byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(secret + "api_key" + key + "frobfrob-1methodflickr.auth.getToken"));
			Assert.Contains("api_sig=" + BitConverter.ToString(hash).Replace("-", "").ToLower(), (string) server.Requests[2]);

			// A photo's rights (setPerms) are signed over every pair sent, the method among them, in name order.
			string photo = Path.Combine(Path.GetTempPath(), "flickr-" + Guid.NewGuid().ToString("N") + ".jpg");
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(64, 48))
				bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
			try
			{
				// Publishing makes three calls, requests 3 to 5; the fifth body is the empty sizes
				// response.
				session.Blogs[0].Open().GetPublisher(photo).Publish();
			}
			finally
			{
				File.Delete(photo);
			}
			string request = (string) server.Requests[4];
			// The ordinal comparer sorts names by character code, which is the order the signature
			// is built in; under it, "api_key" sorts before "method".
			SortedList form = new SortedList(StringComparer.Ordinal);
			foreach (string pair in request.Substring(request.IndexOf("\r\n\r\n") + 4).Split('&'))
				form[Uri.UnescapeDataString(pair.Split('=')[0])] = Uri.UnescapeDataString(pair.Split('=')[1]);
			Assert.Equal("flickr.photos.setPerms", form["method"]);
			// The string to sign is rebuilt from every sent pair except api_sig itself, which
			// carries the result.
			string signed = secret;
			foreach (DictionaryEntry pair in form)
				if ((string) pair.Key != "api_sig")
					signed += pair.Key + (string) pair.Value;
			hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(signed));
			Assert.Equal(BitConverter.ToString(hash).Replace("-", "").ToLower(), form["api_sig"]);
		}

		[Fact]
		public void FirewallPermissionsAreWrittenAndBoundOnesLocked()
		{
			// A unique name keeps this entry apart from existing permissions, and cleanup removes
			// it by that name.
			string name = "GardatraNetTest-" + Guid.NewGuid().ToString("N");
			FirewallConfiguration configuration = FirewallConfiguration.Current;
			// The test expects the SP2 type of firewall; on any other configuration it fails here,
			// before anything is written.
			Assert.Equal(FirewallType.InternetConnectionFirewallSP2, configuration.Type);
			FirewallApplicationPermission permission = new FirewallApplicationPermission();
			permission.ApplicationName = name;
			permission.ProcessFileName = Path.Combine(Path.GetTempPath(), name + ".exe");
			permission.Enabled = true;
			// Adding the permission binds it to the live configuration. After that, its process
			// file can no longer be changed, as the next assertion checks.
			configuration.Permissions.Add(permission);
			try
			{
				Assert.Throws<InvalidOperationException>(delegate { permission.ProcessFileName = "other.exe"; });
				// A fresh Current is read, and indexing by name gives the collection of matching
				// permissions.
				FirewallPermissionCollection listed = FirewallConfiguration.Current.Permissions[name];
				Assert.Equal(1, listed.Count);
				Assert.True(listed.Contains(permission));

				// CopyTo hands out the bound permission. Disabling it writes through, and a second
				// fresh lookup shows the change.
				FirewallPermission[] bound = new FirewallPermission[1];
				listed.CopyTo(bound, 0);
				bound[0].Enabled = false;
				FirewallConfiguration.Current.Permissions[name].CopyTo(bound, 0);
				Assert.False(bound[0].Enabled);
			}
			finally
			{
				// The finally block re-reads the configuration and removes the entry by name, so
				// cleanup happens even when an assertion above failed.
				configuration = FirewallConfiguration.Current;
				configuration.Permissions.Remove(configuration.Permissions[name]);
			}
			// After removal, a lookup by name gives an empty collection.
			Assert.Equal(0, FirewallConfiguration.Current.Permissions[name].Count);
		}

		/// <summary>
		/// Through the web sites stand-in as its proxy, a TypePad session refuses a wrong
		/// password, lists the account's album and posts a photo to it, reading back its page.
		/// </summary>
		[Fact]
		public void TypePadPhotoIsPostedWithWsseCredentials()
		{
			// Each test run gets its own folder, holding typepad/accounts.txt for the web-site
			// program. Each line holds a user and a password; the cat line also has an album title
			// containing an apostrophe.
			string folder = Path.Combine(Path.GetTempPath(), "typepad-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "typepad"));
			File.WriteAllText(Path.Combine(folder, "typepad/accounts.txt"), "bee s3cret\ncat pw Cat's\n");
			// A listener is started on port 0 only to learn a free port. It is stopped so the
			// web-site program can bind that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();
			WebSites.Program sites = new WebSites.Program(port, folder);
			sites.Start();
			// The serving loop runs on a background thread, so it cannot keep the test process
			// alive after Stop.
			new Thread(sites.Run) { IsBackground = true }.Start();
			try
			{
				WebProxy proxy = new WebProxy("http://127.0.0.1:" + port);
				PhotoBlogServiceInfo typePad = PhotoBlogServiceInfo.InstalledServices["TypePad"];
				// The failure arrives wrapped in TargetInvocationException. Its inner WebException
				// carries the 401 response.
				TargetInvocationException refused = Assert.Throws<TargetInvocationException>(delegate { typePad.OpenSession("bee", "wrong", new NameValueCollection(), proxy); });
				Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse) ((WebException) refused.InnerException).Response).StatusCode);

				IPhotoBlogSession session = typePad.OpenSession("bee", "s3cret", new NameValueCollection(), proxy);
				Assert.Equal("bee.typepad.com", session.Name);
				string photo = Path.Combine(folder, "dune.jpg");
				using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(64, 48))
					bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Jpeg);
				TypePadPhotoBlogPublisher publisher = (TypePadPhotoBlogPublisher) session.Blogs[0].Open().GetPublisher(photo);
				publisher.Title = "Dune";
				publisher.Publish();

				// The first photo posted to the album gets the page path /photos/1/, with its
				// thumbnail under that page.
				Assert.Equal("http://bee.typepad.com/photos/1/", publisher.Url.AbsoluteUri);
				Assert.Equal("http://bee.typepad.com/photos/1/thumbnail.jpg", publisher.ThumbnailImageUrl.AbsoluteUri);

				// An album whose title holds an apostrophe still gives the account its name.
				Assert.Equal("cat.typepad.com", typePad.OpenSession("cat", "pw", new NameValueCollection(), proxy).Name);
			}
			finally
			{
				sites.Stop();
				Directory.Delete(folder, true);
			}
		}
	}
}
