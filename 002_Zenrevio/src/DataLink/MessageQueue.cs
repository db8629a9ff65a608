namespace DataLink
{
    /// <summary>
    /// A datalink channel under its name (CPDLC, AOC ...). Send does nothing here: each channel
    /// overrides it.
    /// </summary>
    public abstract class MessageQueue<TMessage> where TMessage : DataLinkMessage
    {
        private readonly string _name;

        protected MessageQueue(string name)
        {
            _name = name;
        }

        public virtual void Send(string address, string message)
        {
        }
    }

    /// <summary>One message of a datalink channel.</summary>
    public class DataLinkMessage
    {
    }

    /// <summary>The CPDLC elements the datalink registry reads.</summary>
    public class CpdlcReport
    {
    }
}
