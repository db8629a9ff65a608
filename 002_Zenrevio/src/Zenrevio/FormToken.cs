/*
 * Sets the caller's nullable GPSModeEnum to null through ref, so HasValue becomes false
 * afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class FormToken
	{
		internal static void DisableDisk(ref System.Nullable<XmlFileHelper.GPSModeEnum> parentVersion)
		{
			parentVersion = default(System.Nullable<XmlFileHelper.GPSModeEnum>);
		}
	}
}
