// The start: builds the scene (Scene.cs) and runs the engine stand-in's loop with the console front.
//   --server-list URL   LoginCore's server-list address (IP.html); by default the stand-in server's on this machine
//   --scene namepacker  the NamePacker test scene instead of the game
using System;
using UnityEngine;

namespace Start
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string serverList = "http://127.0.0.1:7101/IP.html", scene = "game";
			for (int i = 0; i + 1 < args.Length; i++)
			{
				if (args[i] == "--server-list") serverList = args[++i];
				else if (args[i] == "--scene") scene = args[++i];
			}
			if (scene == "namepacker")
				Scene.BuildNamePacker();
			else
				Scene.Build(serverList);
			Host.RunConsole(Console.In, Console.Out);
		}
	}
}
