using BeldaLor;
using ObdeTro;
using System;

namespace ZenreVio
{
	/// <summary>
	/// Typed as System.Enum, so any boxed enum value fits; readers must cast.
	/// </summary>
	internal sealed class ViewEditor
	{
		internal static Enum parentVersion;
	}
}
