/*
 * Render takes an IObjectWriter, the value, and a TextWriter for output.
 */
namespace FlightSimInterop
{
    internal interface IRenderable
    {
        void Render(IObjectWriter writer, object value, System.IO.TextWriter output);
    }
}
