/*
 * Tests the peer-to-peer message layer in three ways: a round trip through the binary writer and
 * reader for every P2PMessage subclass, the refusal of an unknown message id, and live loopback
 * connections between a Listener and a PeerConnection. Make fills a message by reflection through
 * its widest constructor, its settable properties and the Add methods of its collections. The
 * message is then serialized and read back. AssertSame walks both object graphs property by
 * property, after Plain has turned streams, hash codes and unmanaged buffers into byte arrays. The
 * connection tests hand results from handlers on other threads back to the test through
 * ManualResetEvents and fields.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Gardatra.Binary;
using Xunit;

namespace Gardatra.AlmeLor.P2P.Tests
{
	public class GardatraAlmeLorP2PTests
	{
		/// <summary>
		/// One theory case per subclass found in the message assembly, passed by name, so new
		/// message kinds are covered without changes here.
		/// </summary>
		public static System.Collections.Generic.List<object[]> MessageKinds()
		{
			System.Collections.Generic.List<object[]> kinds = new System.Collections.Generic.List<object[]>();
			foreach (Type type in typeof(P2PMessage).Assembly.GetTypes())
				if (type.IsSubclassOf(typeof(P2PMessage)))
					kinds.Add(new object[] { type.Name });
			return kinds;
		}

		[Theory]
		[MemberData(nameof(MessageKinds))]
		public void MessageReadsBackWhatWasWritten(string kind)
		{
			// Names are resolved in the Gardatra.AlmeLor.P2P namespace, so every subclass must
			// live there.
			P2PMessage message = (P2PMessage)Make(typeof(P2PMessage).Assembly.GetType("Gardatra.AlmeLor.P2P." + kind));
			// Blocks travel only with an Ok answer; the route's version is the sender's own.
			if (message is MsgAcceptData)
				((MsgAcceptData)message).Reason = AcceptReason.Ok;
			if (message is MsgRouteMessage)
				((MsgRouteMessage)message).Version = ProtocolVersion.NotAvailable;

			MemoryStream stream = new MemoryStream();
			P2PMessage.SerializeMessage(message, new MessageWriter(stream), ProtocolVersion.Current);
			stream.Position = 0;
			P2PMessage read = P2PMessage.DeserializeMessage(new MessageReader(stream), ProtocolVersion.Current);

			// Position equal to Length proves the reader consumed exactly the bytes the writer
			// produced, with none left over.
			Assert.Equal(stream.Length, stream.Position);
			AssertSame(message, read, kind);
		}

		[Fact]
		public void UnknownMessageIdIsRefused()
		{
			// An id that no message kind claims must be refused with ArgumentException.
			Assert.Throws<ArgumentException>(delegate { P2PMessage.FromId((MessageIdentifier)0x7777); });
		}

		/// <summary>
		/// Shared by ListenerAcceptsLoopbackConnection and its handlers; xUnit builds a new class
		/// instance per test, so each test starts with an unset event.
		/// </summary>
		private ManualResetEvent received = new ManualResetEvent(false);
		private P2PMessage receivedMessage;

		[Fact]
		public void ListenerAcceptsLoopbackConnection()
		{
			IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, global::AlmeLor.PhotoSharing.Tests.PhotoSharingTests.FreePort());

			Listener listener = new Listener();
			listener.Accept += new AcceptConnectionEventHandler(Listener_Accept);
			listener.Listen(endPoint, 5);
			PeerConnection client = new PeerConnection();
			try
			{
				client.Connect(endPoint, null, true);
				client.SendMessage(new MsgKeepConnected(KeepConnectedReason.KeepAlive));
				// The handler runs on another thread; the ten-second wait keeps the test from
				// hanging if nothing arrives.
				Assert.True(received.WaitOne(10000));
				Assert.Equal(KeepConnectedReason.KeepAlive, ((MsgKeepConnected)receivedMessage).Reason);
			}
			finally
			{
				client.Close();
				listener.Close();
			}
			// Close must leave the listener in the Closed state.
			Assert.Equal(ListenerState.Closed, listener.State);
		}

		private void Listener_Accept(object sender, AcceptConnectionEventArgs e)
		{
			// Hooks the received-message handler on every connection the listener accepts.
			e.Connection.MessageReceived += new P2PMessageEventHandler(Connection_MessageReceived);
		}

		private void Connection_MessageReceived(object sender, P2PMessageEventArgs e)
		{
			// The message is stored before Set, so the test thread sees it once WaitOne returns.
			receivedMessage = e.Message;
			received.Set();
		}

		[Fact]
		public void NextMessageReceivedInsideTheHandlerArrivesIntact()
		{
			IPEndPoint endPoint = new IPEndPoint(IPAddress.Loopback, global::AlmeLor.PhotoSharing.Tests.PhotoSharingTests.FreePort());

			// Like PeerManager's queue, the first message's handler starts the next receive itself
			// and returns only once the next message, already sent, has come in.
			ManualResetEvent secondArrived = new ManualResetEvent(false);
			MsgKeepConnected second = null;
			PeerConnection accepted = null;
			int count = 0;
			Listener listener = new Listener();
			listener.Accept += delegate (object s, AcceptConnectionEventArgs a)
			{
				accepted = a.Connection;
				a.Connection.MessageReceived += delegate (object sender, P2PMessageEventArgs e)
				{
					// Interlocked counting tells the first delivery from the second, even when
					// they run on different threads.
					if (Interlocked.Increment(ref count) > 1)
					{
						second = (MsgKeepConnected)e.Message;
						secondArrived.Set();
						return;
					}
					// The first handler turns off automatic receiving, starts the next receive
					// itself and blocks for up to five seconds, so the second message is delivered
					// before this handler returns.
					e.AutoReceiveMessages = false;
					((PeerConnection)sender).ReceiveMessages();
					secondArrived.WaitOne(5000);
				};
			};
			listener.Listen(endPoint, 5);
			PeerConnection client = new PeerConnection();
			try
			{
				client.Connect(endPoint, null, true);
				client.SendMessage(new MsgKeepConnected(KeepConnectedReason.Firewall));
				client.SendMessage(new MsgKeepConnected(KeepConnectedReason.KeepAlive));
				Assert.True(secondArrived.WaitOne(10000));
				Assert.Equal(KeepConnectedReason.KeepAlive, second.Reason);
				// The connection must still be Connected after the nested receive.
				Assert.Equal(P2PConnectionState.Connected, accepted.ConnectionState);
			}
			finally
			{
				client.Close();
				listener.Close();
			}
		}

		/// <summary>
		/// Builds a value of the type with every field set: the widest constructor, then every
		/// settable property, and one item added to every collection property. Byte arrays are
		/// 20 bytes long, the size of MsgServerConnect's evidence.
		/// </summary>
		private static object Make(Type type)
		{
			// Fixed, non-default values, so a field dropped by the writer or reader shows up as a
			// mismatch; the string holds non-ASCII letters to exercise text encoding.
			if (type == typeof(Guid)) return new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
			if (type == typeof(string)) return "Grüße";
			if (type == typeof(int)) return 1234;
			if (type == typeof(short)) return (short)12;
			if (type == typeof(long)) return 1234567890123L;
			if (type == typeof(byte)) return (byte)7;
			if (type == typeof(bool)) return true;
			if (type == typeof(DateTime)) return new DateTime(2006, 5, 4, 3, 2, 1);
			if (type == typeof(IPAddress)) return IPAddress.Loopback;
			if (type == typeof(byte[]))
			{
				byte[] bytes = new byte[20];
				for (int i = 0; i < bytes.Length; i++)
					bytes[i] = (byte)(i + 1);
				return bytes;
			}
			if (type == typeof(int[])) return new int[] { 4, 5 };
			if (type == typeof(HashCode)) return new HashCode(new byte[] { 9, 8, 7, 6 });
			if (type == typeof(Stream)) return new MemoryStream(new byte[] { 1, 2, 3 });
			if (type.IsEnum)
			{
				Array values = Enum.GetValues(type);
				return values.GetValue(values.Length - 1);
			}
			if (type == typeof(DataBuffer))
			{
				// Three bytes are copied into unmanaged memory, since DataBuffer wraps a pointer
				// and a length.
				IntPtr data = Marshal.AllocHGlobal(3);
				Marshal.Copy(new byte[] { 1, 2, 3 }, 0, data, 3);
				return new DataBuffer(data, 3);
			}
			// A parameter or property typed P2PMessage gets a MsgKeepConnected instead.
			if (type == typeof(P2PMessage))
				type = typeof(MsgKeepConnected);

			// The constructor with the most parameters is picked so that as many fields as
			// possible get set; each argument is built by a recursive call.
			ConstructorInfo widest = null;
			foreach (ConstructorInfo constructor in type.GetConstructors())
				if (widest == null || constructor.GetParameters().Length > widest.GetParameters().Length)
					widest = constructor;
			ParameterInfo[] parameters = widest.GetParameters();
			object[] args = new object[parameters.Length];
			for (int i = 0; i < args.Length; i++)
				args[i] = Make(parameters[i].ParameterType);
			object value = widest.Invoke(args);

			foreach (PropertyInfo property in type.GetProperties())
			{
				if (property.GetIndexParameters().Length > 0)
					continue;
				// Settable properties are overwritten; get-only ones are only checked for being
				// collections.
				if (property.GetSetMethod() != null)
				{
					property.SetValue(value, Make(property.PropertyType), null);
					continue;
				}
				object collection = property.GetValue(value, null);
				// A get-only collection receives one item through its single-parameter Add, built
				// for that parameter's type.
				if (collection is ICollection)
					foreach (MethodInfo method in collection.GetType().GetMethods())
						if (method.Name == "Add" && method.GetParameters().Length == 1)
							method.Invoke(collection, new object[] { Make(method.GetParameters()[0].ParameterType) });
			}
			return value;
		}

		private static void AssertSame(object expected, object actual, string path)
		{
			// Streams, hash codes and buffers become byte arrays first, so they are compared byte
			// by byte in the enumerable branch.
			expected = Plain(expected);
			actual = Plain(actual);
			// Both null passes; exactly one null fails, with the path as the message.
			if (expected == null || actual == null)
			{
				Assert.True(expected == actual, path);
				return;
			}
			Type type = expected.GetType();
			// Enumerables other than strings are compared item by item, failing on a missing or
			// extra item; the path grows as in kind.Items[0].Name, and other objects recurse into
			// their non-indexed, non-obsolete public properties.
			if (expected is IEnumerable && !(expected is string))
			{
				IEnumerator left = ((IEnumerable)expected).GetEnumerator();
				IEnumerator right = ((IEnumerable)actual).GetEnumerator();
				int i = 0;
				while (left.MoveNext())
				{
					Assert.True(right.MoveNext(), path + " lacks item " + i);
					AssertSame(left.Current, right.Current, path + "[" + i++ + "]");
				}
				Assert.False(right.MoveNext(), path + " has extra items");
			}
			else if (type.IsPrimitive || type.IsEnum || expected is string || expected is Guid || expected is DateTime || expected is IPAddress)
				Assert.True(expected.Equals(actual), path + ": " + expected + " != " + actual);
			else
				foreach (PropertyInfo property in type.GetProperties())
					if (property.GetIndexParameters().Length == 0 && !property.IsDefined(typeof(ObsoleteAttribute), false))
						AssertSame(property.GetValue(expected, null), property.GetValue(actual, null), path + "." + property.Name);
		}

		private static object Plain(object value)
		{
			// ToArray returns the whole content whatever the stream's position.
			if (value is MemoryStream)
				return ((MemoryStream)value).ToArray();
			if (value is HashCode)
				return ((HashCode)value).Value;
			if (value is DataBuffer)
			{
				// The bytes are copied out of the unmanaged block the buffer points to.
				DataBuffer buffer = (DataBuffer)value;
				byte[] bytes = new byte[buffer.Length];
				Marshal.Copy(buffer.Data, bytes, 0, bytes.Length);
				return bytes;
			}
			return value;
		}
	}
}
