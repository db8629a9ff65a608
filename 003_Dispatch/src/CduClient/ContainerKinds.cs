/*
 * Flags enum where the implicit values make All (3) equal Objects | Arrays.
 */
using System;
using CduClient;


#nullable disable
namespace CduClient;

[Flags]
internal enum ContainerKinds
{
	None,
	Objects,
	Arrays,
	All
}
