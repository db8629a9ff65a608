/*
 * Three opaque options with the explicit values zero, one and two.
 */
using System.Xml.Serialization;
using System.Windows.Forms;

namespace FlightSimBridge
{
	internal enum OpaqueChoice
	{
		OptionA = 0,
		OptionB = 1,
		OptionC = 2
	}
}
