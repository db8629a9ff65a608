/*
 * Two-way mapping between a Type and its pair of assembly-name and type-name strings.
 */
using System;

namespace AircraftSystems
{
	public interface ITypeBinder
	{
		Type
	FindType(
				string								assemblyName,
				string								typeName);
		void
	GetTypeName(
				Type								type,
				out string							assemblyName,
				out string							typeName);
	}
}
