// Part of the stand-in game server (stubs/GameServer): the network. A TCP listener with one thread per
// client reading uLink Wire messages (stubs/uLink/Wire.cs): Login -> Approved, then OnLogin (Login.cs);
// Rpc -> the Server method of the same name whose first parameter is a Client, found by reflection and
// called under the server lock with the arguments converted to its parameter types. Send() writes an
// RPC to one client. Every RPC received and sent is logged, one a line. A tiny HTTP listener answers
// GET .../IP.html with "IP=127.0.0.1".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using uLink;

namespace GameServer
{
	/// <summary>One connected game client.</summary>
	public class Client
	{
		public TcpClient tcp;
		public Stream stream;
		public Account account;   // null until logged in
		public bool closed;
	}

	public partial class Server
	{
		TcpListener listener, httpListener;
		readonly List<Client> clients = new List<Client>();
		volatile bool stopping;

		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
		public int HttpPort { get { return ((IPEndPoint)httpListener.LocalEndpoint).Port; } }

		void Listen()
		{
			listener = new TcpListener(IPAddress.Loopback, options.port);
			listener.Start();
			httpListener = new TcpListener(IPAddress.Loopback, options.httpPort);
			httpListener.Start();
			new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" }.Start();
			new Thread(HttpLoop) { IsBackground = true, Name = "GameServer http" }.Start();
		}

		/// <summary>Stops listening and closes every client connection.</summary>
		public void Stop()
		{
			stopping = true;
			try { listener.Stop(); } catch (Exception) { }
			try { httpListener.Stop(); } catch (Exception) { }
			lock (clients)
				foreach (Client c in clients.ToArray()) Close(c);
		}

		/// <summary>Drops one client's connection (as a lost connection would).</summary>
		public void Close(Client c)
		{
			c.closed = true;
			try { c.tcp.Close(); } catch (Exception) { }
			lock (clients) clients.Remove(c);
		}

		/// <summary>The clients logged into this account now.</summary>
		public List<Client> ClientsOf(Account a)
		{
			lock (clients) return clients.Where(c => c.account == a && !c.closed).ToList();
		}

		void AcceptLoop()
		{
			while (!stopping)
			{
				TcpClient tcp;
				try { tcp = listener.AcceptTcpClient(); } catch (Exception) { return; }
				tcp.NoDelay = true;
				var c = new Client { tcp = tcp, stream = tcp.GetStream() };
				lock (clients) clients.Add(c);
				new Thread(() => ClientLoop(c)) { IsBackground = true, Name = "GameServer client" }.Start();
			}
		}

		void ClientLoop(Client c)
		{
			try
			{
				WireMessage m;
				while (!c.closed && (m = Wire.Read(c.stream)) != null)
				{
					if (m.kind == WireKind.Login && c.account == null)
					{
						Wire.Write(c.stream, new WireMessage { kind = WireKind.Approved });
						Log("<- login " + Show(m.args));
						lock (gate) OnLogin(c, m.args);
					}
					else if (m.kind == WireKind.Rpc)
					{
						Log("<- " + Who(c) + m.name + Show(m.args));
						lock (gate) Dispatch(c, m.name, m.args);
					}
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException) { }
			Log("-- " + Who(c) + "disconnected");
			Close(c);
			lock (gate) OnDisconnect(c);
		}

		static readonly Dictionary<string, MethodInfo> handlers = new Dictionary<string, MethodInfo>();

		void Dispatch(Client c, string name, object[] args)
		{
			MethodInfo m;
			lock (handlers)
			{
				if (!handlers.TryGetValue(name, out m))
				{
					m = typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length > 0 && x.GetParameters()[0].ParameterType == typeof(Client));
					handlers[name] = m;
				}
			}
			if (m == null) { Log("!! no handler for " + name); return; }
			if (c.account == null) { Log("!! " + name + " before log-in"); return; }
			ParameterInfo[] ps = m.GetParameters();
			var call = new object[ps.Length];
			call[0] = c;
			for (int i = 1; i < ps.Length; i++)
				call[i] = Convert(i - 1 < args.Length ? args[i - 1] : null, ps[i].ParameterType);
			try { m.Invoke(this, call); }
			catch (TargetInvocationException e) { Log("!! " + name + ": " + e.InnerException); }
		}

		static object Convert(object v, Type t)
		{
			if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(v)) return v;
			if (t == typeof(string)) return System.Convert.ToString(v, CultureInfo.InvariantCulture);
			if (t == typeof(bool) && v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
			return System.Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		/// <summary>Sends one RPC to one client (ignored when it has gone).</summary>
		public void Send(Client c, string rpc, params object[] args)
		{
			if (c == null || c.closed) return;
			Log("-> " + Who(c) + rpc + Show(args));
			try { Wire.Write(c.stream, new WireMessage { kind = WireKind.Rpc, name = rpc, args = args }); }
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException) { Close(c); }
		}

		/// <summary>Sends one RPC to every client logged into the account (for pushes to another player).</summary>
		public void SendTo(Account a, string rpc, params object[] args)
		{
			foreach (Client c in ClientsOf(a)) Send(c, rpc, args);
		}

		void Log(string line)
		{
			TextWriter w = options.log;
			if (w == null) return;
			lock (w) w.WriteLine("[server] " + line);
		}

		static string Who(Client c) { return c.account != null ? c.account.name + " " : ""; }

		static string Show(object[] args)
		{
			return "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : System.Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
		}

		// HTTP: the server list the client fetches to find its server (LoginCore.serverListUrl).
		void HttpLoop()
		{
			while (!stopping)
			{
				TcpClient tcp;
				try { tcp = httpListener.AcceptTcpClient(); } catch (Exception) { return; }
				new Thread(() => AnswerHttp(tcp)) { IsBackground = true }.Start();
			}
		}

		void AnswerHttp(TcpClient tcp)
		{
			try
			{
				using (tcp)
				{
					NetworkStream s = tcp.GetStream();
					var reader = new StreamReader(s, Encoding.ASCII);
					string request = reader.ReadLine() ?? "";
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }   // headers
					string[] parts = request.Split(' ');
					string path = parts.Length > 1 ? parts[1].Split('?')[0] : "";
					bool ok = parts[0] == "GET" && path.EndsWith("IP.html");
					string body = ok ? "IP=127.0.0.1\n" : "not found\n";
					string head = (ok ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/plain\r\nContent-Length: "
						+ body.Length + "\r\nConnection: close\r\n\r\n";
					byte[] bytes = Encoding.ASCII.GetBytes(head + body);
					s.Write(bytes, 0, bytes.Length);
					Log("http " + request + " -> " + (ok ? "IP=127.0.0.1" : "404"));
				}
			}
			catch (Exception) { }
		}
	}
}
