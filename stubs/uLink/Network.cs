// Part of the uLink replacement (stubs/uLink), client side: uLink.Network. Connect opens a TCP
// connection to the stand-in server (wire format in Wire.cs); a background thread connects, sends the
// Login message and reads messages. Every callback and RPC delivery runs on the frame loop's thread
// through UnityEngine.Engine.Post:
//   Approved                    -> broadcast uLink_OnConnectedToServer()
//   cannot connect / no answer within connectTimeout seconds -> uLink_OnFailedToConnect(ConnectionFailed)
//   Rpc(name, args)             -> every live behaviour with an [RPC] method of that name, args converted
//   closed by the server, or Disconnect() while a connection is open -> uLink_OnDisconnectedFromServer()
// For tests: Network.Reset() closes any connection at once and raises no callback.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using UnityEngine;

namespace uLink
{
	public static class Network
	{
		/// <summary>Seconds to wait for the server's Approved answer (connect included).</summary>
		const float connectTimeout = 10f;

		static readonly object gate = new object();
		static Connection current;
		static readonly Dictionary<(Type, string), MethodInfo> rpcMethods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Starts a connection; the outcome arrives later as a callback. Any open connection is dropped silently.</summary>
		public static NetworkConnectionError Connect(string host, int port, string password, params object[] loginData)
		{
			var c = new Connection { host = host, port = port, login = loginData ?? new object[0] };
			lock (gate)
			{
				if (current != null) current.Drop();
				current = c;
			}
			var t = new Thread(c.Run) { IsBackground = true, Name = "uLink " + host + ":" + port };
			t.Start();
			return NetworkConnectionError.NoError;
		}

		/// <summary>Closes the connection; if one was open (or being opened), raises uLink_OnDisconnectedFromServer.</summary>
		public static void Disconnect()
		{
			Connection c;
			lock (gate)
			{
				c = current;
				current = null;
			}
			if (c == null || c.dropped) return;
			c.Drop();
			Engine.Post(() => Engine.Broadcast("uLink_OnDisconnectedFromServer"));
		}

		/// <summary>For tests: closes any connection at once, raises no callback.</summary>
		public static void Reset()
		{
			lock (gate)
			{
				if (current != null) current.Drop();
				current = null;
			}
		}

		internal static void Send(string name, object[] args)
		{
			Connection c;
			lock (gate) c = current;
			if (c == null || !c.approved || c.closed || c.dropped)
				throw new NullReferenceException("uLink: not connected, cannot send RPC " + name);
			try
			{
				Wire.Write(c.stream, new WireMessage { kind = WireKind.Rpc, name = name, args = args });
			}
			catch (IOException) { c.closed = true; }            // the reading thread reports the close
			catch (ObjectDisposedException) { c.closed = true; }
		}

		// Runs on the loop thread; the connection's events are dropped once Disconnect/Reset/Connect replaced it.
		static void Finish(Connection c, Action then)
		{
			lock (gate)
			{
				if (c.dropped) return;
				c.dropped = true;
				if (current == c) current = null;
			}
			c.Close();
			then();
		}

		// Hands an RPC to every receiver. As in Unity, an exception in one receiver does not stop the others;
		// the first one is rethrown at the end so that the engine reports it (Engine.ErrorCount), the rest are logged.
		static void Deliver(string name, object[] args)
		{
			bool any = false;
			Exception first = null;
			foreach (UnityEngine.MonoBehaviour b in new List<UnityEngine.MonoBehaviour>(Engine.LiveBehaviours()))
			{
				if (b == null) continue;
				MethodInfo m = FindRpc(b.GetType(), name);
				if (m == null) continue;
				any = true;
				try
				{
					m.Invoke(b, ConvertArgs(m.GetParameters(), args));
				}
				catch (Exception e)
				{
					Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
					if (first == null) first = inner;
					else UnityEngine.Debug.LogError("RPC " + name + " on " + b.GetType().Name + ": " + inner);
				}
			}
			if (!any) UnityEngine.Debug.Log("uLink: no [RPC] receiver for " + name);
			if (first != null) ExceptionDispatchInfo.Capture(first).Throw();
		}

		static MethodInfo FindRpc(Type type, string name)
		{
			lock (rpcMethods)
			{
				if (rpcMethods.TryGetValue((type, name), out MethodInfo found)) return found;
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && HasRpcAttribute(m)) { found = m; break; }
					}
				}
				rpcMethods[(type, name)] = found;
				return found;
			}
		}

		static bool HasRpcAttribute(MethodInfo m)
		{
			foreach (object a in m.GetCustomAttributes(true))
			{
				Type t = a.GetType();
				if (t.Namespace == "UnityEngine" && (t.Name == "RPC" || t.Name == "RPCAttribute")) return true;
			}
			return false;
		}

		static object[] ConvertArgs(ParameterInfo[] ps, object[] args)
		{
			if (ps.Length != args.Length)
				UnityEngine.Debug.Log("uLink: RPC " + ps.Length + " parameters but " + args.Length + " arguments");
			var result = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				result[i] = ConvertArg(i < args.Length ? args[i] : null, ps[i].ParameterType);
			return result;
		}

		static object ConvertArg(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v)) return v;
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (t == typeof(string)) return Convert.ToString(v, inv);
			if (t == typeof(bool) && v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
			if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(v, inv));
			return Convert.ChangeType(v, t, inv);
		}

		class Connection
		{
			public string host;
			public int port;
			public object[] login;
			public TcpClient client;
			public NetworkStream stream;
			public volatile bool approved, closed, dropped;

			public void Drop()
			{
				dropped = true;
				Close();
			}

			public void Close()
			{
				closed = true;
				try { client?.Close(); } catch (Exception) { }
			}

			public void Run()
			{
				DateTime deadline = DateTime.UtcNow.AddSeconds(connectTimeout);
				bool answered = false;   // the server's Approved came in time
				try
				{
					client = new TcpClient();
					if (dropped) { client.Close(); return; }
					if (!client.ConnectAsync(host, port).Wait(Remaining(deadline))) throw new IOException("connect timed out");
					client.NoDelay = true;
					stream = client.GetStream();
					Wire.Write(stream, new WireMessage { kind = WireKind.Login, args = login });
					while (!answered)
					{
						stream.ReadTimeout = Math.Max(1, Remaining(deadline));
						WireMessage m = Wire.Read(stream);
						if (m == null) break;
						answered = m.kind == WireKind.Approved;
					}
				}
				catch (Exception) { }
				if (dropped) return;
				if (!answered)
				{
					Engine.Post(() => Finish(this, () => Engine.Broadcast("uLink_OnFailedToConnect", NetworkConnectionError.ConnectionFailed)));
					return;
				}
				try { stream.ReadTimeout = Timeout.Infinite; } catch (Exception) { }
				approved = true;
				Engine.Post(() => { if (!dropped) Engine.Broadcast("uLink_OnConnectedToServer"); });
				try
				{
					while (true)
					{
						WireMessage m = Wire.Read(stream);
						if (m == null) break;
						if (m.kind != WireKind.Rpc) continue;
						Engine.Post(() => { if (!dropped) Deliver(m.name, m.args); });
					}
				}
				catch (Exception) { }   // a broken stream ends the connection like a close
				closed = true;
				if (!dropped) Engine.Post(() => Finish(this, () => Engine.Broadcast("uLink_OnDisconnectedFromServer")));
			}

			static int Remaining(DateTime deadline)
			{
				return (int)Math.Max(0, (deadline - DateTime.UtcNow).TotalMilliseconds);
			}
		}
	}
}
