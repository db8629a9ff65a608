/// <summary>
/// Typed view over a DataRef: constructors forward name, optional index and client to the base, and
/// Payload reads the base value cast to T0 and writes straight through.
/// </summary>
internal class DataRef<T0> : DataRef
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public DataRef(string name, GalbeRiaConnectClient client) : base(name, client)
	{
	}

	public DataRef(string name, int index, GalbeRiaConnectClient client) : base(name, index, client, true)
	{
	}

	/// <summary>
	/// Reading fails with an exception when the stored base value cannot be cast to T0.
	/// </summary>
	public new T0 Payload { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return (T0)base.Payload;  } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { base.Payload = value; } }
}
