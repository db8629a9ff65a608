using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenreVio
{
	/// <summary>
	/// Shared XElement enumerator; it is null until assigned, with one shared position.
	/// </summary>
	internal sealed class SymbolOptions
	{
		internal static IEnumerator<XElement> parentVersion;
	}
}
