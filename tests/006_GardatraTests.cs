/*
 * Tests for the general library: base-62 numbers, command-line parsing, URL checks, id-keyed
 * collections, the element-and-attribute binary stream, encryption, license XMP, files and
 * folders, memory-mapped views, launching URLs, restarting processes, the updater and a SOCKS 5
 * client socket. Most tests only call a library method and check its result. The file, process,
 * registry and network tests create temporary folders, registry keys, child processes or loopback
 * listeners, and remove them in finally blocks. Where the library works in the background, the
 * test polls or waits on an event with a bounded timeout instead of blocking.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using Gardatra.Collections;
using Gardatra.Configuration;
using Gardatra.IO;
using Gardatra.Net;
using Gardatra.Security.Cryptography;
using Gardatra.Security.Licensing;
using Xunit;

namespace Gardatra.Tests
{
	public class Base62UtilityTests
	{
		[Fact]
		public void EncodesAndDecodesBothWays()
		{
			// Here 'a' is digit 10 and 'Z' is digit 61: 125 = 2 * 62 + 1 encodes as "21", and 10 *
			// 62 + 61 encodes as "aZ".
			Assert.Equal("21", Base62Utility.ToBase62(125));
			Assert.Equal(125, Base62Utility.FromBase62("21"));
			Assert.Equal("aZ", Base62Utility.ToBase62(10 * 62 + 61));
			// This value is beyond int range, so it checks that the long form round-trips.
			Assert.Equal(123456789012L, Base62Utility.FromBase62(Base62Utility.ToBase62(123456789012L)));
		}
	}

	public class CommandLineTests
	{
		[Fact]
		public void ParsesNamedUnnamedAndQuotedArguments()
		{
			// Element 0, the program, is not counted as an argument, and the quotes around a value
			// are dropped. With true as the third argument, names match regardless of case, so
			// "/Server" answers to "server".
			CommandLine line = CommandLine.Parse("/", "=", true, new string[] { "app.exe", "/Server=\"127.0.0.1\"", "photo.jpg", "/nolock" });
			Assert.Equal("127.0.0.1", line.GetValue("server"));
			Assert.True(line.Contains("NOLOCK"));
			// A switch written without a separator is present but has no value.
			Assert.Null(line.GetValue("nolock"));
			Assert.Equal(1, line.UnnamedArguments.Count);
			Assert.Equal("photo.jpg", line.UnnamedArguments[0].Value);
			// Index is the position in the array passed in, counting the program at 0.
			Assert.Equal(1, line.UnnamedArguments[0].Index);
		}

		[Fact]
		public void UnixStyleTakesTheNextItemAndRefusesRepeats()
		{
			// With a space as the separator, a switch takes the following array item as its value.
			CommandLine line = CommandLine.Parse("-", " ", false, new string[] { "app", "-o", "out.txt", "-v" });
			Assert.Equal("out.txt", line.GetValue("o"));
			Assert.True(line.Contains("v"));
			// Repeats are compared regardless of case here, so /a and /A collide and parsing
			// throws.
			Assert.Throws<ArgumentException>(delegate { CommandLine.Parse("/", ":", true, new string[] { "app", "/a:1", "/A:2" }); });
		}
	}

	public class UrlUtilityTests
	{
		/// <summary>
		/// The client opens a command-line argument as a link when it is a URL, and as a file
		/// otherwise: an almelor: link is a URL, a Unix or Windows path is not.
		/// </summary>
		[Fact]
		public void TellsLinksFromPaths()
		{
			Assert.True(UrlUtility.IsValid("almelor:?event=222b8526-5cf6-4c07-b1c7-bdb6d47cb43c&photo=118783c7-492a-4fb7-b373-8916393902d4"));
			// Neither a rooted Unix path nor a path starting with a drive letter counts as a URL,
			// even though "C:" has the shape of a scheme.
			Assert.False(UrlUtility.IsValid("/home/ann/photo.jpg"));
			Assert.False(UrlUtility.IsValid("C:\\Photos\\photo.jpg"));
			Assert.Equal("almelor", UrlUtility.GetRoot("almelor:?event=1"));
			// Combine resolves relative to the base: the last segment "b" is replaced by "c".
			Assert.Equal("http://example.org/a/c", UrlUtility.Combine("http://example.org/a/b", "c"));
		}
	}

	public class CollectionTests
	{
		private class Item : IIded
		{
			private Guid id = Guid.NewGuid();
			public Guid Id { get { return id; } }
		}

		private class Vetoing : IdedCollectionBase
		{
			/// <summary>
			/// Throwing from the add-complete hook leaves the base class to take the add back,
			/// which the test below checks.
			/// </summary>
			protected override void OnAddComplete(IIded value)
			{
				throw new InvalidOperationException();
			}
		}

		[Fact]
		public void IdedListKeepsOrderAndLooksUpById()
		{
			IdedList list = new IdedList();
			Item first = new Item(), second = new Item();
			list.Add(first);
			list.Add(second);
			Assert.Same(second, list[second.Id]);
			// A second add of the same id throws, so the list holds each id only once.
			Assert.Throws<ArgumentException>(delegate { list.Add(first); });
			IIded[] items = new IIded[2];
			list.CopyTo(items, 0);
			Assert.Same(first, items[0]);
			list.Remove(first.Id);
			Assert.False(list.Contains(first));
			// Looking up an id that is not in the list gives null instead of throwing.
			Assert.Null(list[first.Id]);
			Assert.Equal(1, list.Ids.Count);
		}

		[Fact]
		public void CollectionBaseUndoesAnAddThatItsHookRefuses()
		{
			Vetoing collection = new Vetoing();
			Item item = new Item();
			Assert.Throws<InvalidOperationException>(delegate { ((IIdedList)collection).Add(item); });
			Assert.False(collection.Contains(item.Id));
			Assert.Equal(0, collection.Count);
		}

		[Fact]
		public void ReadOnlyStringCollectionCopiesItsSource()
		{
			string[] source = new string[] { ".jpg", ".png" };
			ReadOnlyStringCollection strings = new ReadOnlyStringCollection(source);
			// The source changes after construction but the collection still shows ".jpg", so it
			// holds its own copy.
			source[0] = ".gif";
			Assert.Equal(".jpg", strings[0]);
			Assert.True(strings.Contains(".png"));
			Assert.Equal(2, strings.Count);
		}
	}

	public class StructuredStreamTests
	{
		[Fact]
		public void RoundTripsElementsAndAttributes()
		{
			Guid id = Guid.NewGuid();
			DateTime date = new DateTime(2005, 6, 7, 8, 9, 10, DateTimeKind.Utc);
			MemoryStream stream = new MemoryStream();
			StructuredStreamWriter writer = new StructuredStreamWriter(stream);
			// Element 1 wraps element 41 (five typed attributes and an empty child 99) and then an
			// empty element 7.
			writer.WriteStartElement(1);
			writer.WriteStartElement(41);
			writer.WriteAttribute(1, id);
			writer.WriteAttribute(2, date);
			writer.WriteAttribute(3, "Holidays");
			writer.WriteAttribute(4, 42);
			writer.WriteAttribute(5, true);
			writer.WriteStartElement(99);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteStartElement(7);
			writer.WriteEndElement();
			writer.WriteEndElement();
			// Rewinds the stream so the reader starts at the first element.
			stream.Position = 0;

			StructuredStreamReader reader = new StructuredStreamReader(stream);
			reader.ReadStartElement(1);
			Assert.True(reader.IsStartElement());
			// Without an id, the next element is read whatever its id is; Element then tells which
			// one it was.
			reader.ReadStartElement();
			Assert.Equal(41, reader.Element);
			Assert.Equal(id, reader.GetAttributeGuid(1));
			Assert.Equal(date, reader.GetAttributeDateTime(2));
			Assert.Equal("Holidays", reader.GetAttributeString(3));
			Assert.Equal(42, reader.GetAttributeInt32(4));
			Assert.True(reader.GetAttributeBoolean(5));
			// An attribute id that was never written reports as absent.
			Assert.False(reader.HasAttribute(6));
			reader.ReadEndElement();
			// The element that comes next is not 8, so a read that demands 8 throws
			// InvalidDataException.
			Assert.Throws<InvalidDataException>(delegate { reader.ReadStartElement(8); });
		}

		[Fact]
		public void RefusesAnAttributeGivenTwice()
		{
			MemoryStream stream = new MemoryStream();
			StructuredStreamWriter writer = new StructuredStreamWriter(stream);
			writer.WriteStartElement(1);
			writer.WriteAttribute(1, 1);
			// The writer accepts a repeated attribute id; only the reader rejects it, when it
			// loads the element.
			writer.WriteAttribute(1, 2);
			writer.WriteEndElement();
			stream.Position = 0;
			Assert.Throws<InvalidDataException>(delegate { new StructuredStreamReader(stream).ReadStartElement(); });
		}
	}

	public class DataTransformTests
	{
		[Fact]
		public void EncryptsAndDecryptsTextAndBytes()
		{
			// The static string form takes no key.
			string encrypted = DataTransform.Encrypt("secret password");
			Assert.NotEqual("secret password", encrypted);
			Assert.Equal("secret password", DataTransform.Decrypt(encrypted));

			byte[] key = new byte[] { 6, 5, 4, 3, 2, 1 };
			DataTransform transform = new DataTransform(CryptographicStore.Implicit);
			byte[] data = transform.Encrypt(new byte[] { 1, 2, 3, 4, 5, 6 }, key);
			Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, transform.Decrypt(data, key));
			// Decrypting with the wrong key throws rather than returning other bytes.
			Assert.Throws<CryptographicException>(delegate { transform.Decrypt(data, new byte[] { 1, 2, 3 }); });
		}
	}

	public class LicenseTests
	{
		[Fact]
		public void CreativeCommonsLicenseSurvivesXmp()
		{
			// true sets NonCommercial and ShareAlike sets ShareAlike, which together give the
			// license name checked below.
			CreativeCommonsLicense license = new CreativeCommonsLicense("Ann Smith", true, CreativeCommonsDerivative.ShareAlike, new DateTime(2006, 1, 2), null, "hash", "photo");
			Assert.Equal("Attribution-NonCommercial-ShareAlike", license.LicenseName);
			XmlDocument xmp = new XmlDocument();
			xmp.LoadXml(license.ToXmp());

			CreativeCommonsLicense read = LicenseHelper.FromXmp(xmp) as CreativeCommonsLicense;
			Assert.NotNull(read);
			Assert.Equal("Ann Smith", read.Author);
			Assert.True(read.NonCommercial);
			Assert.True(read.ShareAlike);
			Assert.Equal(license.DefaultCopyrightNotice, read.CopyrightNotice);
			Assert.Equal("hash", read.DocumentId);
			Assert.Equal("photo", read.SourceId);

			// A generic license carries only a document id and comes back as a GenericLicense, not
			// a Creative Commons one.
			xmp.LoadXml(new GenericLicense("hash", null).ToXmp());
			ILicense generic = LicenseHelper.FromXmp(xmp);
			Assert.IsType<GenericLicense>(generic);
			Assert.Equal("hash", generic.DocumentId);
		}
	}

	public class FileSystemTests
	{
		[Fact]
		public void TemporaryPathsSafeNamesAndEmptyFolders()
		{
			string folder = Folder.CreateTemporaryFolder("GardatraTests");
			try
			{
				string target = Path.Combine(folder, "a.db");
				System.IO.File.WriteAllText(target, "x");
				// With None, the path is reserved by creating the file; with PathOnly, only a name
				// comes back, and here it differs from the reserved one.
				string reserved = Gardatra.IO.File.GetTemporaryFilePath(target, ".old", TemporaryFileOptions.None);
				Assert.True(System.IO.File.Exists(reserved));
				Assert.NotEqual(reserved, Gardatra.IO.File.GetTemporaryFilePath(target, ".old", TemporaryFileOptions.PathOnly));
				// Characters not allowed in file names become underscores; a blank name falls back
				// to the given default.
				Assert.Equal("a_b_c", Gardatra.IO.File.GetSafeFileName("a:b?c", "Unknown"));
				Assert.Equal("Unknown", Gardatra.IO.File.GetSafeFileName("  ", "Unknown"));

				// While a.db is in the folder, the folder is not empty. Once a.db is deleted,
				// DeleteIfEmpty removes the folder and returns true.
				Assert.False(Folder.DeleteIfEmpty(folder, "*.old"));
				Assert.True(Gardatra.IO.File.Delete(target, true));
				Assert.True(Folder.DeleteIfEmpty(folder, "*.old"));
				Assert.False(Directory.Exists(folder));
			}
			finally
			{
				Folder.DeleteRecursive(folder);
			}
		}

		/// <summary>
		/// A view's stream seeks back from its end; a copy-on-write view's stream reads and writes,
		/// and the writes stay out of the file.
		/// </summary>
		[Fact]
		public void FileMappingViewStreamSeeksBackFromItsEndAndWritesACopyOnWriteView()
		{
			string folder = Folder.CreateTemporaryFolder("GardatraTests");
			try
			{
				string path = Path.Combine(folder, "view.bin");
				System.IO.File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
				using (FileMapping mapping = FileMapping.OpenRead(path))
				using (FileMappingView view = mapping.CreateView(0, 8, FileMappingViewAccess.Read))
				{
					Stream stream = view.GetStream();
					// On eight bytes, three back from the end is position 5, which holds the value
					// 6.
					Assert.Equal(5, stream.Seek(-3, SeekOrigin.End));
					Assert.Equal(6, stream.ReadByte());
				}
				using (FileMapping mapping = FileMapping.OpenRead(path))
				using (FileMappingView view = mapping.CreateView(0, 8, FileMappingViewAccess.Copy))
				{
					Stream stream = view.GetStream();
					// With Copy access a write changes only the mapped memory: it reads back as 9
					// while the file's first byte stays 1.
					stream.WriteByte(9);
					stream.Position = 0;
					Assert.Equal(9, stream.ReadByte());
				}
				Assert.Equal(1, System.IO.File.ReadAllBytes(path)[0]);
			}
			finally
			{
				Folder.DeleteRecursive(folder);
			}
		}
	}
	public class WebBrowserTests
	{
		/// <summary>
		/// Where the shell cannot start a URL (Mono), the open command registered for its scheme
		/// runs with the URL.
		/// </summary>
		[Fact]
		public void LaunchRunsTheOpenCommandOfTheUrlsScheme()
		{
			// A unique scheme name, so the registry key created below clashes with no other key
			// and can be removed whole.
			string scheme = "almelortest" + Guid.NewGuid().ToString("N");
			string folder = Folder.CreateTemporaryFolder("GardatraTests");
			string script = Path.Combine(folder, "open.sh");
			string output = Path.Combine(folder, "url.txt");
			// The script writes its first argument, the URL, to url.txt.
			System.IO.File.WriteAllText(script, "echo \"$1\" > '" + output + "'\n");
			try
			{
				// Registers the scheme's open command; %1 is where the URL goes.
				using (Microsoft.Win32.RegistryKey command = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(scheme + @"\shell\open\command"))
					command.SetValue(null, "/bin/sh " + script + " \"%1\"");

				Gardatra.Net.WebBrowser.Launch(new Uri(scheme + "://host/help?lang=en"));

				// The command may run after Launch returns, so the test polls up to 100 times, 100
				// ms apart, until the file has content.
				for (int i = 0; i < 100 && (!System.IO.File.Exists(output) || new FileInfo(output).Length == 0); i++)
					System.Threading.Thread.Sleep(100);
				// Trim drops the newline that echo appends.
				Assert.Equal(scheme + "://host/help?lang=en", System.IO.File.ReadAllText(output).Trim());
			}
			finally
			{
				// false: no error if the key is already gone.
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(scheme, false);
				Folder.DeleteRecursive(folder);
			}
		}
	}

	public class ProcessTests
	{
		/// <summary>
		/// Without a Windows shell window the setup still finds itself in the desktop's session,
		/// so an update install is not taken for an impersonated one.
		/// </summary>
		[Fact]
		public void TheDesktopIsInTheCurrentSession()
		{
			Assert.True(Gardatra.Processes.Process.Desktop.InCurrentSession);
		}

		/// <summary>
		/// A program Mono runs, restarted through the wrapper found by its name, runs again with
		/// its arguments in its own folder (its program named relative to it).
		/// </summary>
		[Fact]
		public void RestartRunsTheProgramAgainWithItsArgumentsInItsFolder()
		{
			string folder = Folder.CreateTemporaryFolder("GardatraTests");
			// A unique name, so FromName finds only this copy and no other process.
			string name = "GardatraTest" + Guid.NewGuid().ToString("N");
			System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebSites.exe"), Path.Combine(folder, name + ".exe"));
			// The program is named relative to the working folder, so the restarted copy starts
			// only if Restart reuses that folder along with the arguments.
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("mono", name + ".exe 0 data");
			info.UseShellExecute = false;
			info.WorkingDirectory = folder;
			try
			{
				using (System.Diagnostics.Process running = System.Diagnostics.Process.Start(info))
				{
					// Waits up to ten seconds for the started process to show up by name.
					for (int i = 0; i < 100 && Gardatra.Processes.ProcessCollection.FromName(name).Count == 0; i++)
						System.Threading.Thread.Sleep(100);
					Gardatra.Processes.ProcessCollection.FromName(name)[0].Restart();
					// The first process has to exit within ten seconds of Restart.
					Assert.True(running.WaitForExit(10000));
				}
				// Gives the new copy time to start; after that, exactly one process of that name
				// must be running.
				System.Threading.Thread.Sleep(2000);
				Gardatra.Processes.ProcessCollection copies = Gardatra.Processes.ProcessCollection.FromName(name);
				Assert.Equal(1, copies.Count);
				Assert.False(copies[0].HasExited);
			}
			finally
			{
				// Kills every copy still running, the restarted one included, so none outlives the
				// test.
				foreach (Gardatra.Processes.Process copy in Gardatra.Processes.ProcessCollection.FromName(name))
					copy.Kill();
				Folder.DeleteRecursive(folder);
			}
		}
	}

	public class WindowsGroupTests
	{
		/// <summary>
		/// Without Advapi32 and Netapi32 the local administrators group is still there, with no
		/// member it can list.
		/// </summary>
		[Fact]
		public void LocalAdministratorsListNoMembersWithoutTheWindowsApis()
		{
			Assert.Empty(Gardatra.Security.WindowsGroup.LocalAdministrators.GetMemberUsers());
		}
	}

	public class UpdaterTests
	{
		/// <summary>
		/// Through the web sites stand-in as its proxy, the updater reads a newer version from
		/// the update information file and downloads the file it names, byte for byte.
		/// </summary>
		[Fact]
		public void NewerVersionIsFoundAndDownloaded()
		{
			string folder = Folder.CreateTemporaryFolder("GardatraTests");
			System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			WebSites.Program sites = new WebSites.Program(port, folder);
			sites.Start();
			// Run serves requests on a background thread, so it cannot keep the test process
			// alive.
			new System.Threading.Thread(sites.Run) { IsBackground = true }.Start();
			try
			{
				string site = Path.Combine(sites.SitesFolder, "www.almelor.example");
				Directory.CreateDirectory(Path.Combine(site, "downloads"));
				byte[] setup = new byte[70000];
				// A fixed seed gives the same 70000 bytes on every run; the size matches
				// File_Size_Bytes in the update information file.
				new Random(7).NextBytes(setup);
				System.IO.File.WriteAllBytes(Path.Combine(site, "downloads/Setup.exe"), setup);
				System.IO.File.WriteAllText(Path.Combine(site, "almelor_pad.xml"), "<XML_DIZ_INFO><Program_Info><Program_Version>2.1.0.0</Program_Version>" +
					"<File_Info><Filename_Long>Setup.exe</Filename_Long><File_Size_Bytes>70000</File_Size_Bytes></File_Info></Program_Info>" +
					"<Web_Info><Download_URLs><Primary_Download_URL>http://www.almelor.example/downloads/Setup.exe</Primary_Download_URL></Download_URLs></Web_Info></XML_DIZ_INFO>");
				Updater updater = new Updater(new Uri("http://www.almelor.example/almelor_pad.xml"), new Version(2, 0), "/update", null,
					new System.Net.WebProxy("http://127.0.0.1:" + port));
				System.Threading.ManualResetEvent done = new System.Threading.ManualResetEvent(false);
				byte[] downloaded = null;
				updater.Update += delegate { done.Set(); };
				// Install hands over the downloaded file; the handler copies its bytes and
				// cancels, so nothing is run.
				updater.Install += delegate(object sender, InstallEventArgs e) { downloaded = System.IO.File.ReadAllBytes(e.InstallFilename); e.Cancel = true; done.Set(); };

				updater.CheckUpdate(false);
				Assert.True(done.WaitOne(20000));
				Assert.True(updater.UpdateRequired);
				Assert.Equal(new Version(2, 1, 0, 0), updater.Version);
				// Reset, so the second wait is ended by Install and not by the earlier Update
				// signal.
				done.Reset();
				updater.DownloadUpdate("GardatraTests");
				Assert.True(done.WaitOne(20000));
				Assert.Equal(setup, downloaded);
			}
			finally
			{
				sites.Stop();
				Folder.DeleteRecursive(folder);
			}
		}
	}

	public class TcpProxySocketTests
	{
		/// <summary>
		/// A SOCKS5 proxy that hangs up instead of answering the user name and password ends the
		/// connect (which the P2P proxy check waits for) with ReceiveFailed.
		/// </summary>
		[Fact]
		public void Socks5ProxyThatHangsUpAtTheLogonFailsTheConnect()
		{
			System.Net.Sockets.TcpListener proxy = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			proxy.Start();
			// Fake proxy: reads the client's greeting, answers version 5 with method 2 (user name
			// and password), reads the logon and then closes without replying.
			new System.Threading.Thread(delegate()
			{
				using (System.Net.Sockets.Socket client = proxy.AcceptSocket())
				{
					byte[] buffer = new byte[64];
					client.Receive(buffer);
					client.Send(new byte[] { 0x05, 0x02 });
					client.Receive(buffer);
				}
			}) { IsBackground = true }.Start();
			try
			{
				TcpProxySettings settings = TcpProxySettings.FromSocks5((System.Net.IPEndPoint)proxy.LocalEndpoint, "ann", "secret");
				using (TcpProxySocket socket = new TcpProxySocket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp, settings))
				{
					// Port 1 on loopback is only the destination named to the proxy; the connect
					// fails at the logon, before that destination is reached.
					IAsyncResult result = socket.BeginConnect(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, 1), null, null);
					// EndConnect is called only after the connect has completed, so the test never
					// blocks on it.
					Assert.True(result.AsyncWaitHandle.WaitOne(10000, false));
					TcpProxyException error = Assert.Throws<TcpProxyException>(delegate { socket.EndConnect(result); });
					// The hang-up shows as a failed receive, not as a refused logon.
					Assert.Equal(TcpProxyExceptionType.ReceiveFailed, error.ProxyError);
				}
			}
			finally
			{
				proxy.Stop();
			}
		}
	}
}
