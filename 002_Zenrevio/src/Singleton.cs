/*
 * Gives subclasses a typed Instance by storing it in the non-generic Singleton.Instance and
 * casting it back to T when read.
 */
using System.Runtime.CompilerServices;

internal abstract class Singleton<T> : Singleton where T : Singleton
{
	public static T Instance
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (T)(object)Singleton.Instance;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected set
		{
			Singleton.Instance = (Singleton)value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected Singleton()
	{
	}
}
