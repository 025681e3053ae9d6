// Part of the uLink replacement (stubs/uLink): the wire format between the game client and the
// stand-in game server, shared by both ends. A frame is a 4-byte little-endian length, then the
// message: one kind byte, then its fields (BinaryWriter encoding). RPC arguments carry a type tag.
using System;
using System.Collections.Generic;
using System.IO;

namespace uLink
{
	public enum WireKind : byte { Login = 1, Approved = 2, Rpc = 4 }

	public class WireMessage
	{
		public WireKind kind;
		public string name = "";           // RPC name
		public object[] args = new object[0]; // login data or RPC arguments
	}

	public static class Wire
	{
		public static void Write(Stream stream, WireMessage m)
		{
			var body = new MemoryStream();
			var w = new BinaryWriter(body);
			w.Write((byte)m.kind);
			w.Write(m.name ?? "");
			w.Write(m.args.Length);
			foreach (object a in m.args) WriteValue(w, a);
			w.Flush();
			byte[] len = BitConverter.GetBytes((int)body.Length);
			lock (stream)
			{
				stream.Write(len, 0, 4);
				body.WriteTo(stream);
				stream.Flush();
			}
		}

		/// <summary>Reads one message; null when the stream has ended.</summary>
		public static WireMessage Read(Stream stream)
		{
			byte[] len = ReadExactly(stream, 4);
			if (len == null) return null;
			byte[] body = ReadExactly(stream, BitConverter.ToInt32(len, 0));
			if (body == null) return null;
			var r = new BinaryReader(new MemoryStream(body));
			var m = new WireMessage { kind = (WireKind)r.ReadByte(), name = r.ReadString() };
			m.args = new object[r.ReadInt32()];
			for (int i = 0; i < m.args.Length; i++) m.args[i] = ReadValue(r);
			return m;
		}

		static void WriteValue(BinaryWriter w, object a)
		{
			switch (a)
			{
				case null: w.Write((byte)0); break;
				case int i: w.Write((byte)1); w.Write(i); break;
				case long l: w.Write((byte)2); w.Write(l); break;
				case string s: w.Write((byte)3); w.Write(s); break;
				case bool b: w.Write((byte)4); w.Write(b); break;
				case float f: w.Write((byte)5); w.Write(f); break;
				case Enum e: w.Write((byte)1); w.Write(Convert.ToInt32(e)); break;
				default: throw new ArgumentException("uLink cannot send a " + a.GetType().Name);
			}
		}

		static object ReadValue(BinaryReader r)
		{
			switch (r.ReadByte())
			{
				case 1: return r.ReadInt32();
				case 2: return r.ReadInt64();
				case 3: return r.ReadString();
				case 4: return r.ReadBoolean();
				case 5: return r.ReadSingle();
				default: return null;
			}
		}

		static byte[] ReadExactly(Stream s, int n)
		{
			byte[] buf = new byte[n];
			int got = 0;
			while (got < n)
			{
				int k;
				try { k = s.Read(buf, got, n - got); } catch (IOException) { return null; } catch (ObjectDisposedException) { return null; }
				if (k <= 0) return null;
				got += k;
			}
			return buf;
		}
	}
}
