/*
 * Json is 0, so default(DataFormat) is Json, not None.
 */
namespace App.Errors
{
	internal enum DataFormat
	{
		Json,
		Xml,
		None
	}
}
