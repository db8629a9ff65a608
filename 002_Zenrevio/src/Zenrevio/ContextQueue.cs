/*
 * Wraps a string in a Json.NET token through JToken's implicit conversion, so "a" becomes a JValue
 * holding "a".
 */
namespace ZenreVio
{
	internal sealed class ContextQueue
	{
		internal static Newtonsoft.Json.Linq.JToken DisableDisk(string parentVersion)
		{
			return (Newtonsoft.Json.Linq.JToken)parentVersion;
		}
	}
}
