namespace DataLink
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A message queue for DataLinkMessage items. The constructor argument is passed straight to
    /// the base queue.
    /// </summary>
    public class DataLinkChannel : MessageQueue<DataLinkMessage>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataLinkChannel(string name) : base(name)
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can send on a generic channel. The string array
        /// carries extra parts alongside the two strings.
        /// </summary>
        internal void Send(string address, string message, string[] parts)
        {
            try { ((SendHandler)Module1.Invoke.Invoke(15483))(this, address, message, parts); } catch { throw; }
        }

        private delegate void SendHandler(DataLinkChannel channel, string address, string message, string[] parts);
    }
}
