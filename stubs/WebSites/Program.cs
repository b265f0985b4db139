// Stand-in for the web sites the client reaches at fixed addresses: www.almelor.example (the
// update information file and its download, problem reports on bugreport.aspx, the home-page
// notice under info/), www.typepad.com (the Atom photo gallery API) and www.flickr.com (the REST
// API and the upload service). It is an HTTP server on 127.0.0.1 that the client reaches as its
// HTTP proxy, so it answers by the host and path of each request. Files found under
// <data>/sites/<host>/ are served as they are (a folder by its index.html); what is posted is
// kept in the data folder and the answers are made from it.
// Usage: mono WebSites.exe [port] [data folder]   (defaults: 8090, a temp folder)
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WebSites
{
	/// <summary>One HTTP request as the proxy receives it.</summary>
	public class Request
	{
		public string Method;
		public Uri Url;
		public NameValueCollection Headers = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
		public byte[] Body = new byte[0];

		/// <summary>The query string and a form-encoded body together.</summary>
		public NameValueCollection Form
		{
			get
			{
				NameValueCollection form = System.Web.HttpUtility.ParseQueryString(Url.Query);
				string type = Headers["Content-Type"];
				if (type != null && type.StartsWith("application/x-www-form-urlencoded"))
					form.Add(System.Web.HttpUtility.ParseQueryString(Encoding.ASCII.GetString(Body)));
				return form;
			}
		}
	}

	/// <summary>The answer to a request.</summary>
	public class Response
	{
		public int Status;
		public string ContentType;
		public byte[] Body;
		public NameValueCollection Headers = new NameValueCollection();

		public Response(int status, string contentType, byte[] body)
		{
			Status = status;
			ContentType = contentType;
			Body = body;
		}

		public Response(int status, string contentType, string body) : this(status, contentType, Encoding.UTF8.GetBytes(body))
		{
		}
	}

	public class Program
	{
		private TcpListener listener;
		private string folder;
		private AlmeLorSite almeLor;
		private TypePad typePad;
		private Flickr flickr;

		public Program(int port, string folder)
		{
			this.folder = folder;
			Directory.CreateDirectory(SitesFolder);
			listener = new TcpListener(IPAddress.Loopback, port);
			almeLor = new AlmeLorSite(this);
			typePad = new TypePad(this);
			flickr = new Flickr(this);
		}

		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 8090;
			string folder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "WebSites");
			Program program = new Program(port, Path.GetFullPath(folder));
			program.Start();
			Console.WriteLine("Web sites stand-in (HTTP proxy) on http://127.0.0.1:{0}/, data in {1}", port, program.folder);
			program.Run();
		}

		public string Folder
		{
			get { return folder; }
		}

		/// <summary>Files served as they are, one folder per host name.</summary>
		public string SitesFolder
		{
			get { return Path.Combine(folder, "sites"); }
		}

		public void Start()
		{
			listener.Start();
		}

		public void Stop()
		{
			listener.Stop();
		}

		/// <summary>Accepts connections until the listener is stopped, one thread each.</summary>
		public void Run()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = listener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				Thread thread = new Thread(delegate() { Serve(client); });
				thread.IsBackground = true;
				thread.Start();
			}
		}

		/// <summary>Answers one request and closes the connection.</summary>
		private void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					Request request = Read(stream);
					if (request == null)
						return;
					Response response;
					try
					{
						response = Handle(request);
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex);
						response = new Response(500, "text/plain", ex.Message);
					}
					Console.WriteLine("{0} {1} -> {2}", request.Method, request.Url, response.Status);
					Write(stream, request, response);
				}
				catch (IOException)
				{
				}
			}
		}

		private static string ReadLine(Stream stream)
		{
			StringBuilder line = new StringBuilder();
			int b;
			while ((b = stream.ReadByte()) >= 0 && b != '\n')
				if (b != '\r')
					line.Append((char) b);
			return b < 0 && line.Length == 0 ? null : line.ToString();
		}

		/// <summary>
		/// Reads the request line (an absolute address when sent to a proxy, a path with a Host
		/// header otherwise), the headers and a body of Content-Length bytes.
		/// </summary>
		private static Request Read(Stream stream)
		{
			string line = ReadLine(stream);
			if (line == null)
				return null;
			string[] parts = line.Split(' ');
			Request request = new Request();
			request.Method = parts[0];
			while ((line = ReadLine(stream)) != null && line.Length != 0)
			{
				int colon = line.IndexOf(':');
				request.Headers.Add(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
			}
			string target = parts[1];
			request.Url = target.StartsWith("/") ? new Uri("http://" + request.Headers["Host"] + target) : new Uri(target);

			string expect = request.Headers["Expect"];
			if (expect != null && expect.ToLowerInvariant() == "100-continue")
			{
				byte[] proceed = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
				stream.Write(proceed, 0, proceed.Length);
			}
			string length = request.Headers["Content-Length"];
			if (length != null)
			{
				request.Body = new byte[int.Parse(length, CultureInfo.InvariantCulture)];
				int done = 0, read;
				while (done < request.Body.Length && (read = stream.Read(request.Body, done, request.Body.Length - done)) > 0)
					done += read;
			}
			return request;
		}

		private static void Write(Stream stream, Request request, Response response)
		{
			StringBuilder head = new StringBuilder();
			head.AppendFormat(CultureInfo.InvariantCulture, "HTTP/1.1 {0} {1}\r\n", response.Status, ((HttpStatusCode) response.Status).ToString());
			head.AppendFormat(CultureInfo.InvariantCulture, "Content-Type: {0}\r\nContent-Length: {1}\r\nConnection: close\r\n", response.ContentType, response.Body.Length);
			foreach (string name in response.Headers.AllKeys)
				head.AppendFormat("{0}: {1}\r\n", name, response.Headers[name]);
			head.Append("\r\n");
			byte[] data = Encoding.ASCII.GetBytes(head.ToString());
			stream.Write(data, 0, data.Length);
			if (request.Method != "HEAD")
				stream.Write(response.Body, 0, response.Body.Length);
			stream.Flush();
		}

		private Response Handle(Request request)
		{
			string host = request.Url.Host.ToLowerInvariant();
			string path = request.Url.AbsolutePath;
			if (host == "www.almelor.example" && path == "/bugreport.aspx")
				return almeLor.Report(request);
			if (host == "www.typepad.com" && path.StartsWith("/t/atom/gallery"))
				return typePad.Handle(request);
			if ((host == "www.flickr.com" || host == "flickr.com") && path.StartsWith("/services/"))
				return flickr.Handle(request);
			return File(host, path);
		}

		/// <summary>Serves sites/&lt;host&gt;/&lt;path&gt;; a folder answers with its index.html.</summary>
		private Response File(string host, string path)
		{
			string file = Path.Combine(Path.Combine(SitesFolder, host), Uri.UnescapeDataString(path).TrimStart('/'));
			if (Directory.Exists(file))
				file = Path.Combine(file, "index.html");
			if (!System.IO.File.Exists(file))
				return new Response(404, "text/plain", "Not found: http://" + host + path);
			string type;
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".xml": type = "text/xml"; break;
				case ".html": type = "text/html"; break;
				case ".jpg": type = "image/jpeg"; break;
				case ".png": type = "image/png"; break;
				case ".gif": type = "image/gif"; break;
				default: type = "application/octet-stream"; break;
			}
			return new Response(200, type, System.IO.File.ReadAllBytes(file));
		}

		/// <summary>A page of a posted photo: its title, text and image.</summary>
		public static string Page(string title, string text, string image)
		{
			string t = System.Web.HttpUtility.HtmlEncode(title);
			return "<html><head><title>" + t + "</title></head><body><h1>" + t + "</h1><p>" +
				System.Web.HttpUtility.HtmlEncode(text) + "</p><img src=\"" + image + "\" alt=\"" + t + "\"></body></html>\n";
		}

		/// <summary>Writes the photo and a copy at most <paramref name="size"/> pixels wide or high.</summary>
		public static void SavePhoto(byte[] photo, string folder, string name, string smallName, int size)
		{
			Directory.CreateDirectory(folder);
			System.IO.File.WriteAllBytes(Path.Combine(folder, name), photo);
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(photo)))
			{
				double scale = Math.Min(1.0, (double) size / Math.Max(image.Width, image.Height));
				using (System.Drawing.Bitmap small = new System.Drawing.Bitmap(image, Math.Max(1, (int) (image.Width * scale)), Math.Max(1, (int) (image.Height * scale))))
					small.Save(Path.Combine(folder, smallName), System.Drawing.Imaging.ImageFormat.Jpeg);
			}
		}
	}
}
