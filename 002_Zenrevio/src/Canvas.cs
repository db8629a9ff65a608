/// <summary>
/// The surface that the map renderers (RectangleSplitter and the renderers derived from it) draw on. Their drawing
/// bodies are hidden, so no file shows a member of it.
/// </summary>
public class Canvas
{
}
