/// <summary>
/// The type of SerialConnection's ics field, under the name the protection gave it; no source shows
/// a member of it.
/// </summary>
internal sealed class _OftD82isoMm9ArogPchuLju5KwF
{
}
