/*
 * Two DispatchBase subclasses: each constructor stores the new instance in Self, and each GetLabel
 * returns the string that Module1.ReadString yields for its own fixed key.
 */
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
    public class Sequencer : DispatchBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Sequencer()
		{
			Self = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetLabel()
		{
			// The key is passed unchanged, so the label comes entirely from Module1.
			return Module1.ReadString<string>(492123135U);
		}
	}
    internal class LabelProvider : DispatchBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetLabel()
		{
			return Module1.ReadString<string>(3881286984U);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LabelProvider()
		{
			Self = this;
		}
	}
}
