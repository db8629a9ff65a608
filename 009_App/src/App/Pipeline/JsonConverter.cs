/*
 * Contracts for checking feature support and describing an ExtensionLevel, plus the typed read
 * operations a reader can perform.
 */
using FlightSimBridge;
namespace App.Pipeline
{
	internal interface IFeatureProbe
	{
		bool IsSupported(string name);

		string DescribeLevel(ExtensionLevel level);
	}

	internal enum ReadOperation
	{
		Read,
		ReadAsInt32,
		ReadAsInt64,
		ReadAsBytes,
		ReadAsString,
		ReadAsDecimal,
		ReadAsDateTime,
		ReadAsDateTimeOffset,
		ReadAsDouble,
		ReadAsBoolean
	}
}
