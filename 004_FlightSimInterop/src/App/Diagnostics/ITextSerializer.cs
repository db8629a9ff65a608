/*
 * Writes a value as text to a TextWriter using a RendererMap.
 */
using System.IO;
using System.Data.Common;

namespace App.Diagnostics {
internal interface ITextSerializer {
void SerializeTo(RendererMap rendererMap,object value,TextWriter writer); }}
