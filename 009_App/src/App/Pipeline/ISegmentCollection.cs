/*
 * Contract for adding a PathSegment, either at a given index or at the end.
 */
using System.Net.Sockets;

namespace App.Pipeline
{
	internal interface ISegmentCollection
	{
		void Insert(PathSegment segment, int index);

		void Append(PathSegment segment);
	}
}
