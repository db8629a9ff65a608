using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Cryptography;

namespace App.Errors
{
	/// <summary>
	/// Represents a method that is called when an error occurs deserializing an object.
	/// </summary>
	/// <param name="o">The current object.</param>
	/// <param name="context">The streaming context.</param>
	/// <param name="errorContext">The error context.</param>
	internal delegate void SerializationErrorCallback(object o, StreamingContext context, _BZ2DaGZFcc2DF8IrgLcMufZNldH errorContext);
}
