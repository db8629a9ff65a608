/*
 * Camera view kinds, numbered from 0 in declaration order, so inserting a member shifts every
 * later value.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	internal enum CameraType
	{
		OBJECT_PANEL,
		OBJECT_VIRTUAL,
		OBJECT_CENTER,
		OBJECT_PILOT,
		/// <summary>
		/// Tower 
		/// </summary>
		TOWER,
		FIXED,
		WORLD_OBJECT,
		LATLONALT_ORTHOGONAL,
		OBJECT_AI_VIRTUAL,
	}
}
