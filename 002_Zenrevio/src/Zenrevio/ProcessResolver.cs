/*
 * Converts three CameraPOV values to and from an XML element, one child element per value, each
 * child carrying six float offset attributes. DetachPciture builds the element from the three
 * public fields. BatchBuildStub reads such an element back into the same fields. Both methods get
 * every element and attribute name from NetworkConverter.AttachTemplate, so a given number must
 * yield the same name on write and on read for a saved setup to load.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using BeldaLor;

namespace ZenreVio
{
    /// <summary>
    /// Class that takes care of reading and writing the camera setup.
    /// The setup contains the seat positions and orientations for sitting
    /// in the pilots seat, sitting back and the forward seat.
    /// </summary>
    public sealed class ProcessResolver
    {
        /// <summary>
        /// Each of the three fields is tied to one child element name: this one to key 47928, the
        /// next to 82766 and the last to 82779. BatchBuildStub uses the same keys to match children
        /// back to fields.
        /// </summary>
        public CameraPOV parentVersion;
        public CameraPOV propStoreLength;
        public CameraPOV keywordsMap;

        public ProcessResolver()
        {

        }

        /// <summary>
        /// Creates an XML element from the current camera setup.
        /// </summary>
        /// <returns></returns>
        public XElement DetachPciture()
        {
            // The root takes the name for key 82745, and its three children are written in the
            // fixed order of the fields. Reading does not depend on that order, because
            // BatchBuildStub matches children by name.
            return new XElement(
                NetworkConverter.AttachTemplate(82745),
                new XElement(NetworkConverter.AttachTemplate(47928), ToAttributes(parentVersion)),
                new XElement(NetworkConverter.AttachTemplate(82766), ToAttributes(propStoreLength)),
                new XElement(NetworkConverter.AttachTemplate(82779), ToAttributes(keywordsMap)));
        }

        /// <summary>
        /// Writes the six offsets of one POV as attributes under fixed name keys, and these keys
        /// must match the ones BatchBuildStub looks up. XAttribute stores each float as text, so
        /// the values come back only through parsing.
        /// </summary>
        private XAttribute[] ToAttributes(CameraPOV pov)
        {
            return new XAttribute[6]
            {
                new XAttribute(NetworkConverter.AttachTemplate(65254), pov.offsetX),
                new XAttribute(NetworkConverter.AttachTemplate(82804), pov.offsetY),
                new XAttribute(NetworkConverter.AttachTemplate(79863), pov.offsetZ),
                new XAttribute(NetworkConverter.AttachTemplate(21542), pov.offsetPitch),
                new XAttribute(NetworkConverter.AttachTemplate(21560), pov.offsetBank),
                new XAttribute(NetworkConverter.AttachTemplate(20484), pov.offsetHeading)
            };
        }
        /// <summary>
        /// Reads an XML element holding the camera positions and
        /// populates this instance's CameraPOV variables.
        /// </summary>
        /// <param name="parentVersion"></param>
        public void BatchBuildStub(XElement parentVersion)
        {
            XElement element;

            CameraPOV pov = default(CameraPOV);
            // Only direct children are visited, and the root's own name is never checked. A child
            // whose name matches none of the three keys is parsed but then dropped.
            foreach (XNode node in parentVersion.Nodes())
            {
                element = node as XElement;
                // Text, comment and other non-element nodes are skipped here, which lets a
                // hand-edited file carry comments.
                if (element == null)
                {
                    continue;
                }

                // A child is applied only if all six attributes are present and all parse as
                // floats. If any of them is missing or malformed, the chain stops and the matching
                // field keeps its earlier value. The offsets parsed before that point stay in the
                // shared pov local.
                if (element.Attribute(NetworkConverter.AttachTemplate(65254)) != null)
                {
                    if (float.TryParse(element.Attribute(NetworkConverter.AttachTemplate(65254)).Value, out pov.offsetX))
                    {
                        if (element.Attribute(NetworkConverter.AttachTemplate(82804)) != null)
                        {

                            if (float.TryParse(element.Attribute(NetworkConverter.AttachTemplate(82804)).Value, out pov.offsetY))
                            {
                                if (element.Attribute(NetworkConverter.AttachTemplate(79863)) != null)
                                {
                                    if (float.TryParse(element.Attribute(NetworkConverter.AttachTemplate(79863)).Value, out pov.offsetZ))
                                    {
                                        if (element.Attribute(NetworkConverter.AttachTemplate(21542)) != null)
                                        {
                                            if (float.TryParse(element.Attribute(NetworkConverter.AttachTemplate(21542)).Value, out pov.offsetPitch))
                                            {
                                                if (element.Attribute(NetworkConverter.AttachTemplate(21560)) != null)
                                                {

                                                    if (float.TryParse(element.Attribute(NetworkConverter.AttachTemplate(21560)).Value, out pov.offsetBank))
                                                    {
                                                        if (element.Attribute(NetworkConverter.AttachTemplate(20484)) != null)
                                                        {
                                                            if (float.TryParse(element.Attribute(NetworkConverter.AttachTemplate(20484)).Value, out pov.offsetHeading))
                                                            {
                                                                // When two children share a name, the later one
                                                                // overwrites the earlier one, because assignments
                                                                // happen in document order.
                                                                if (element.Name == NetworkConverter.AttachTemplate(47928))
                                                                {
                                                                    // The this. prefix is required, because the method
                                                                    // parameter is also named parentVersion and would
                                                                    // otherwise hide the field.
                                                                    this.parentVersion = pov;
                                                                }
                                                                else if (element.Name == NetworkConverter.AttachTemplate(82766))
                                                                {
                                                                    this.propStoreLength = pov;
                                                                }
                                                                else if (element.Name == NetworkConverter.AttachTemplate(82779))
                                                                {
                                                                    this.keywordsMap = pov;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
