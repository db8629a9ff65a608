/// <summary>
/// Panel device type codes with the explicit values 12 and 13.
/// </summary>
internal enum PanelDeviceType
{
    MCP_PRO = 12,
    EFIS = 13
}
