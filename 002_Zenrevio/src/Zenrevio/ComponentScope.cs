/*
 * Wraps an int in a Json.NET token through JToken's implicit conversion, so 5 becomes a JValue
 * holding 5.
 */
namespace ZenreVio
{
	internal sealed class ComponentScope
	{
		internal static Newtonsoft.Json.Linq.JToken DisableDisk(int parentVersion)
		{
			return (Newtonsoft.Json.Linq.JToken)parentVersion;
		}
	}
}
