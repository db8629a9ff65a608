/*
 * Base for nodes that own one DoubleBuffer of T. Subclasses fill it through Load. Discard, Reset
 * and ToXml pass straight to the buffer, so ToXml writes only the committed Stable copy.
 */
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace FlightSimInterop
{
	internal abstract class NodeBase<T> where T : EntrySet
	{
		/// <summary>
		/// Label reads "none" until it is set.
		/// </summary>
		private string label = "none";

		public DoubleBuffer<T> buffer = new DoubleBuffer<T>();

		public string Label
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return label;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				label = value;
			}
		}

		
		public abstract void Load(string source);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Discard()
		{
			buffer.Discard();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Reset()
		{
			buffer.Reset();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual XElement ToXml()
		{
			return buffer.ToXml();
		}
	}
}
