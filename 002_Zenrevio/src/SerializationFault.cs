/// <summary>
/// An exception derived from RuntimeFault, built with no message and no inner exception.
/// </summary>
internal class SerializationFault : RuntimeFault
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public SerializationFault ()
	{
	}
}
