// Stand-in for Prime31's Facebook plug-in (Prime31.Facebook, Prime31.HTTPVerb). There is no Facebook
// account here: the sign-in (printed on standard output, as OpenURL is) answers not signed in, and every Graph
// request fails through its completion handler with a "not signed in" error (both on the frame loop's thread).
using System;
using UnityEngine;

namespace Prime31
{
	public enum HTTPVerb { GET }

	public class Facebook
	{
		static readonly Facebook single = new Facebook();

		public static Facebook instance { get { return single; } }

		/// <summary>The sign-in: answers not signed in (false), on the frame loop's thread.</summary>
		public void login(Action<bool> completionHandler)
		{
			Console.Out.WriteLine("Facebook sign-in: not signed in");
			if (completionHandler != null) Engine.Post(() => completionHandler(false));
		}

		public void graphRequest(string graphPath, HTTPVerb httpMethod, Action<string, object> completionHandler)
		{
			if (completionHandler != null) Engine.Post(() => completionHandler("Facebook: not signed in", null));
		}
	}
}
