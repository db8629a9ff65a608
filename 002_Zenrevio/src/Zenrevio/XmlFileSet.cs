using FSUIPC;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenreVio
{
	internal sealed class XmlFileSet
	{
		/// <summary>
		/// Shared JSON object; it is null until assigned, and mutations are seen by all users.
		/// </summary>
		internal static JObject parentVersion;
	}
}
