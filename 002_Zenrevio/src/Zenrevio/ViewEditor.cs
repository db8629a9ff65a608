using BeldaLor;
using ObdeTro;
using Structura.Shared.Native;
using System;

namespace Zenrevio
{
	/// <summary>
	/// Typed as System.Enum, so any boxed enum value fits; readers must cast.
	/// </summary>
	internal sealed class ViewEditor
	{
		internal static Enum parentVersion;
	}
}
