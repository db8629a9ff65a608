/*
 * Delegate that takes an object and a serialization StreamingContext and returns nothing.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Aviation.Simulation
{
	internal delegate void DeserializedCallback(object o, StreamingContext context);
}
