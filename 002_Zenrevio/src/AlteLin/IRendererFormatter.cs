/*
 * Writes a value as text to a TextWriter, given a renderer object.
 */
using System.IO;

namespace AlteLin
{
    interface IRendererFormatter
    {
        void RenderValue(_eLSso8JRzrlh6o5ahwgfLMZ7IWY renderer, object value, TextWriter writer);
    }
}
