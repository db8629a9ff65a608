/*
 * Describes one hardware family to the configurator. While enabled, it hands out a shared
 * implementor. For a given entry, it builds the list of selectable ports for an I/O element type.
 * Fixed ports come first, followed by ports for each message ID that the same implementor reports
 * for the entry's serial ID. Each option carries a label, an encoded value and a running index.
 */
using System.Collections;
using System.Collections.Generic;
using CyvoTor;

namespace ZenreVio
{
    sealed class DirectoryCollection : CheckBoxConfigurator
    {
        public DirectoryCollection() { }

        /// <summary>
        /// Resolved once, when the type is initialized, and then returned by Family on every call
        /// instead of being resolved again.
        /// </summary>
        public static string parentNames = NetworkConverter.AttachTemplate(176073);
        /// <summary>
        /// The instance argument is not used. Every enabled call gets the same shared object, and a
        /// disabled configurator gets null.
        /// </summary>
        public override IHardwareImplementor createImplementor(int instance)
        {
            if (!this.enabled) return null;
            return BookmarkTable.DisableActivity;
        }

        public override string xmlName
        {
            get { return NetworkConverter.AttachTemplate(176037); }
        }

        public override string Family
        {
            get { return parentNames; }
        }

        public override string configDescription
        {
            get { return NetworkConverter.AttachTemplate(176048); }
        }

        /// <summary>
        /// Always a dropdown, whatever the entry.
        /// </summary>
        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            return GateSelectorEnum.DROPDOWN;
        }

        /// <summary>
        /// Runs lazily as an iterator, so nothing is built until the result is enumerated. Each
        /// value packs a group in the high byte and a port index in the low byte. Fixed ports use
        /// 0xff as the group, so the fixed port at i=2 encodes as 0xff02.
        /// </summary>
        public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
        {
            // One counter is shared by all branches, so each option's index is its zero-based
            // position in the whole sequence.
            int count = 0;
            if (type == IOElementType.NUMERICAL) for (int i = 0; i < 16; i++) yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(228001), i+1), 0xff00 | i, count++);
            if (type == IOElementType.NUMERICAL || type == IOElementType.CONSTANT) for (int i = 0; i < 16; i++) yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(228024), i+1), 0xff00 | i, count++);
            if (type == IOElementType.SWITCH) for (int i = 0; i < 5; i++) yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(228049), i+1), i, count++);
            // Append options step by two and name a pair of ports. For example, i=0 is labelled
            // with 1 and 2, but its value holds only the first, 0xff00.
            if (type == IOElementType.APPEND) for (int i = 0; i < 16; i += 2) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228084), i + 1, NetworkConverter.AttachTemplate(228117), i + 2), 0xff00 | i, count++);
            // Fetched only when enumeration gets past the fixed ports. Message IDs above 24 match
            // no band and add no options.
            IEnumerable<int> ont = BookmarkTable.DisableActivity.CloneStream(entry.serialID);
            foreach (int msgID in ont)
            {
                // IDs fall in bands of five, each with its own port count and element types. The
                // label number is the ID minus the band start plus one, so ID 7 shows as 3 and
                // encodes as 0x0700 | i.
                if (msgID <= 4) {
                    if (type == IOElementType.NUMERICAL) for (int i = 0; i < 64; i++) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228128), msgID + 1, NetworkConverter.AttachTemplate(228149), i + 1), msgID << 8 | i, count++);
                    if (type == IOElementType.APPEND) for (int i = 0; i < 64; i += 2) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228128), msgID + 1, NetworkConverter.AttachTemplate(228149), i + 1, NetworkConverter.AttachTemplate(228117), i + 2), msgID << 8 | i, count++);
                }
                else if (msgID <= 9) {
                    if (type == IOElementType.NUMERICAL || type == IOElementType.CONSTANT) for (int i = 0; i < 64; i++) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228164), msgID-5+1, NetworkConverter.AttachTemplate(228189), i+1), (msgID << 8) | i, count++);
                }
                else if (msgID <= 14) {
                    if (type == IOElementType.NUMERICAL) for (int i = 0; i < 32; i++) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228206), msgID-10+1, NetworkConverter.AttachTemplate(228149), i+1), (msgID << 8) | i, count++);
                    if (type == IOElementType.NUMERICAL || type == IOElementType.CONSTANT) for (int i = 0; i < 32; i++) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228206), msgID-10+1, NetworkConverter.AttachTemplate(228189), i+1), (msgID << 8) | i, count++);
                    if (type == IOElementType.APPEND) for (int i = 0; i < 32; i += 2) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228206), msgID-10+1, NetworkConverter.AttachTemplate(228149), i+1, NetworkConverter.AttachTemplate(228117), i+2), (msgID << 8) | i, count++);
                }
                else if (msgID <= 19) {
                    if (type == IOElementType.LCD) for (int i = 0; i < 32; i++) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228239), msgID-15+1, NetworkConverter.AttachTemplate(228264), i+1), (msgID << 8) | i, count++);
                }
                else if (msgID <= 24) {
                    // Switch and enumerator options in this band use the same values and differ
                    // only in their label.
                    if (type == IOElementType.SWITCH) for (int i = 0; i < 16; i++) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228293), msgID-20+1, NetworkConverter.AttachTemplate(228310), i+1), (msgID << 8) | i, count++);
                    if (type == IOElementType.ENUMERATOR) for (int i = 0; i < 16; i++) yield return new PortOption(string.Concat(NetworkConverter.AttachTemplate(228329), msgID-20+1, NetworkConverter.AttachTemplate(228310), i+1), (msgID << 8) | i, count++);
                }
            }
        }
    }
}
