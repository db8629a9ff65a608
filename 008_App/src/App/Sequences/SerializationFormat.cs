/*
 * Json is zero and so the default; None is 2, not zero.
 */
namespace App.Sequences;
internal enum SerializationFormat
{
	Json,
	Xml,
	None
}
