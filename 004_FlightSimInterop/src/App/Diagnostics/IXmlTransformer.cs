/*
 * Transforms one XElement into another and supplies the source elements to transform.
 */
using System.Windows.Forms;
using System.Xml.Linq;
using System.Collections.Generic;

namespace App.Diagnostics {
internal interface IXmlTransformer {
XElement Transform(XElement source); IEnumerable<XElement> GetSourceElements(); }}
