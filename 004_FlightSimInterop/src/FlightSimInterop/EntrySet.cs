/*
 * Abstract base for a set of entries keyed by int. Its IsModified flag is how DoubleBuffer tells a
 * pending edit apart. Discard and ToXml call delegates taken from Module1.Invoke.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace FlightSimInterop
{
	internal abstract class EntrySet
	{
		private delegate void DiscardHandler(EntrySet entrySet);

		private delegate XElement ToXmlHandler(EntrySet entrySet);

		public Dictionary<int, _4qyPLfIfYrojgiugTQHOy2I96CC> Entries = new Dictionary<int, _4qyPLfIfYrojgiugTQHOy2I96CC>();

		internal bool IsModified = false;

		
		/// <summary>
		/// DoubleBuffer casts the result to its own T, so returning a different subtype throws
		/// InvalidCastException.
		/// </summary>
		public abstract EntrySet Clone();

		
		public virtual void Discard()
		{
			((DiscardHandler)Module1.Invoke(8900))(this);
		}

		
		public XElement ToXml()
		{
			return ((ToXmlHandler)Module1.Invoke(8901))(this);
		}
	}
}
