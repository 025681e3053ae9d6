// Part of the uLink replacement (stubs/uLink), client side: uLink.MonoBehaviour (the networkView
// shortcut), uLink.NetworkView (sends RPCs to the server), RPCMode and NetworkConnectionError.
using System;

namespace uLink
{
	/// <summary>How an RPC is addressed. The stand-in server gets every RPC whatever the mode.</summary>
	public enum RPCMode { Server = 0 }

	/// <summary>Connection outcomes. The game casts -1, 70 and 128 itself, so no named value uses those.</summary>
	public enum NetworkConnectionError
	{
		NoError = 0,
		ConnectionFailed = 15,
		InvalidPassword = 23,
	}

	/// <summary>A script base class whose networkView is the uLink.NetworkView on the same GameObject.</summary>
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		/// <summary>The NetworkView on this behaviour's GameObject, or null if it has none.</summary>
		public NetworkView networkView
		{
			get { return GetComponent<NetworkView>(); }
		}
	}

	/// <summary>The component RPCs are sent through. Incoming RPCs go to every live behaviour (see Network).</summary>
	public class NetworkView : UnityEngine.MonoBehaviour
	{
		/// <summary>Sends an RPC to the server. Throws NullReferenceException while not connected.</summary>
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			Network.Send(name, args ?? new object[0]);
		}

		public void RPC<T>(string name, RPCMode mode, T arg)
		{
			object boxed = arg;
			Network.Send(name, boxed as object[] ?? new object[] { boxed });
		}
	}
}
