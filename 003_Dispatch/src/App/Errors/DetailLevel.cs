/*
 * Two detail levels; Simple, with value 0, is the default.
 */
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace App.Errors
{
	internal enum DetailLevel
	{
		Simple,
		Full
	}
}
