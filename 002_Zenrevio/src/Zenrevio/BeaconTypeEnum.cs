namespace ZenreVio
{
	/// <summary>The kind of station whose ident a navigation receiver plays (PackageOptions.BuildBeacon).</summary>
	internal enum BeaconTypeEnum
	{
		ils,
		ndbIdent,
		mlsIdent
	}
}
