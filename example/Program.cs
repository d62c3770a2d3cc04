// Starts the host: dotnet run --project example -- SCENE [PLATFORM], then one command a line on
// standard input (see README).
using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1) {
				Console.Error.WriteLine("usage: Example SCENE [PLATFORM]   (SCENE: Game, Inter or Title)");
				return 2;
			}
			if (args.Length > 1) Application.platform = Enum.Parse<RuntimePlatform>(args[1]);
			Host.Start(args[0]);
			string line;
			while ((line = Console.In.ReadLine()) != null) {
				try {
					Host.Run(line);
				} catch (ArgumentException e) {
					Console.Error.WriteLine(e.Message);
				}
			}
			PlayerPrefs.Flush();
			return Engine.Errors.Count == 0 ? 0 : 1;
		}
	}
}
