/*
 * Contract for objects that expose a read-only Name string.
 */
using System.Xml.Serialization;


namespace App.Pipeline
{
	internal interface INamed
	{
		string Name { get; }
	}
}
