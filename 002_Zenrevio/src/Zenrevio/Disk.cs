/*
 * Wraps a double in a Json.NET token through JToken's implicit conversion, so 1.5 becomes a JValue
 * holding 1.5.
 */
namespace ZenreVio
{
	internal sealed class Disk
	{
		internal static Newtonsoft.Json.Linq.JToken DisableDisk(double parentVersion)
		{
			return (Newtonsoft.Json.Linq.JToken)parentVersion;
		}
	}
}
