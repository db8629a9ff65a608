/*
 * Looks up a TypeMapping converter for a given runtime Type.
 */
using System;

namespace Aviation.Simulation
{
	internal interface ITypeMapper
	{
		TypeMapping GetConverter(Type type);
	}
}
