/*
 * Holds events in memory until they are sent, numbering each with a rising id stored in Priority.
 * GetPending converts the buffered records into EventRecord2 items and returns the id of the
 * newest one. After a send, that id goes to Acknowledge, which drops every record up to it, so
 * records added in between survive for the next send. UpdateSessionStarted rewrites buffered
 * SessionStarted events with a signature derived from the licence number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BeldaLor.Reporting.AppEvents;

namespace App.Naming
{
    class EventBuffer
    {
        #region Members
        private IList<EventRecord> events;
        /// <summary>
        /// Starts at 0 and is incremented before use, so the first id is 1. Acknowledge does not
        /// reset it, so ids keep rising across sends.
        /// </summary>
        private int idCounter;
        private int lastUsedId;
        #endregion

        #region Constructor
        public EventBuffer()
        {
            this.Reset();
        }
        #endregion

        #region Public Methods
        public void Add(IEvent eventObject, object parameters)
        {
            this.events.Add(new EventRecord
            {
                Name = eventObject.EventName,
                Value = parameters,
                Priority = ++this.idCounter,
                Timestamp = DateTime.Now
            });
        }

        public Tuple<IEnumerable<EventRecord2>, int> GetPending()
        {
            if (!this.events.Any())
            {
                // An id of -1 tells the caller that nothing is pending.
                return new Tuple<IEnumerable<EventRecord2>, int>(Enumerable.Empty<EventRecord2>(), -1);
            }

            // The shown code only ever sets lastUsedId to -1, so this skips nothing and every
            // buffered record is returned.
            var cleanedUpEvents = this.events.Skip(this.lastUsedId + 1).ToList();

            EventRecord2[] eeisSinceLastPost = new EventRecord2[cleanedUpEvents.Count];
            for (int i = 0; i < cleanedUpEvents.Count; i++)
            {
                eeisSinceLastPost[i] = EventRecord2.Create();
                eeisSinceLastPost[i].Key = cleanedUpEvents[i].Name;
                eeisSinceLastPost[i].Value = cleanedUpEvents[i].Value;
                eeisSinceLastPost[i].Timestamp = cleanedUpEvents[i].Timestamp;
            }

            // Example: records with ids 1, 2 and 3 give three items and the id 3; passing 3 to
            // Acknowledge then empties the buffer.
            return new Tuple<IEnumerable<EventRecord2>, int>(eeisSinceLastPost, this.events.LastOrDefault()?.Priority ?? 0);
        }

        public void Acknowledge(int lastId)
        {
            var endSessionFilterPredicate = new Func<EventRecord, bool>((eventInfo) => eventInfo.Priority == lastId);
            if (!this.events.Any())
            {
                return;
            }

            // If no event matches lastId, nothing is removed and the next GetPending starts from
            // the first event.
            this.lastUsedId = -1;
            var lastEventToInclude = this.events.LastOrDefault(endSessionFilterPredicate);
            if (lastEventToInclude != null)
            {
                // remove everything up to and including this event
                var i = this.events.IndexOf(lastEventToInclude);
                // Everything after the match is kept, so an event added between GetPending and
                // Acknowledge stays buffered, say id 4 after ids 1 to 3 were acknowledged.
                this.events = this.events.Skip(i + 1).ToList();
                this.lastUsedId = -1;
            }
        }
        #endregion

        #region Private Methods
        public void Reset()
        {
            this.events = new List<EventRecord>();
            this.idCounter = 0;
            this.lastUsedId = -1;
        }

        public void UpdateSessionStarted(string licenseNumber, string licMode)
        {
            string type = typeof(SessionStarted).ToString();
            var eDot = type.LastIndexOf(".");
            if (eDot != -1)
            {
                type = type.Substring(eDot+1);
            }

            // Matching is on the simple type name, because the ToString result is cut after its
            // last dot. Only records whose Value really is a SessionStarted are changed.
            for (int i = 0; i < this.events.Count; i++)
            {
                if (this.events[i].Name == type)
                {
                    var _event = this.events[i].Value as SessionStarted;
                    if (_event != null)
                    {
                        // A null or empty licence number is stored as it is rather than hashed.
                        _event.Signature = !String.IsNullOrEmpty(licenseNumber) ? this.CalculateLicSignature(licenseNumber) : licenseNumber;
                        _event.LicMode = licMode;
                        this.events[i].Value = _event;
                    }
                }
            }
        }

        private string CalculateLicSignature(string licNum)
        {
            string key = "YOUR_SIGNATURE_KEY";

            string keyHash = MD5String(key);
            int inx = 12;

            // The signature is the SHA-256 hex of three parts: the first 12 hex characters of the
            // key's MD5, the licence number between "_-_" and a space, and the MD5 hex from index
            // 7 onward.
            string updownhost = keyHash.Substring(0, inx) + "_-_" + licNum + " " + keyHash.Substring(inx - 5);
            return SHA256String(updownhost);
        }

        private string MD5String(string str)
        {
            return HexStringFromBytes(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str)));
        }
        /// <summary>
        /// Yields two lowercase hex digits per byte, so a 16-byte MD5 gives 32 characters.
        /// </summary>
        private string HexStringFromBytes(byte[] bytes)
        {
            var sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                string hex = b.ToString("x2");
                sb.Append(hex);
            }
            string str = sb.ToString();
            return str;
        }

        private string SHA256String(byte[] buffer)
        {
            var sha2 = new System.Security.Cryptography.SHA256Managed();
            return HexStringFromBytes(sha2.ComputeHash(buffer));
        }
        private string SHA256String(String value)
        {
            return SHA256String(Encoding.UTF8.GetBytes(value));
        }
        #endregion
    }
}
