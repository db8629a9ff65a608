/// <summary>
/// Three doubles packed into 24 bytes.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct DataDefinitionId
{
    public double X;
    public double Y;
    public double Z;
}
