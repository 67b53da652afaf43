// Stand-in for the web page that hosts the game, here the Kongregate page: what the game sends it
// with Application.ExternalEval and ExternalCall is written to standard output as the page would
// receive it, e.g. kongregate.stats.submit("BricksPopped", 1). The page's answer,
// OnKongregateAPILoaded("id|name|token"), is sent by the host with SendMessage.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static partial class Application
	{
		public static void ExternalEval(string script) => Console.WriteLine(script);

		public static void ExternalCall(string functionName, params object[] args)
			=> Console.WriteLine(functionName + "(" + string.Join(", ", args.Select(Script)) + ")");

		private static string Script(object value) => value is string text
			? "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""
			: Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
