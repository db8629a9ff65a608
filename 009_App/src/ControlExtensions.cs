/// <summary>
/// Holds no members at present.
/// </summary>
static class ControlExtensions
{
}
