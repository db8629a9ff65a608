using BeldaLor;
using System;
using Ionic.Zip;

namespace ZenreVio
{
	/// <summary>
	/// Shared static EventArgs reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class StoreAttribute
	{
		internal static EventArgs parentVersion;
	}
}
