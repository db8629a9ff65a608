/*
 * Maps CPDLC message codes to phrase text and wraps a CPDLC message pump that holds logon and
 * sequence state. Lookup, Transmit and NextSequence each fetch a delegate from Module1.Invoke by a
 * numeric key, cast it to the private delegate type declared beside them and call it with their
 * own arguments. Any exception from that call reaches the caller unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Codec
{
    class PhraseEntry
    {
        private delegate PhraseEntry LookupHandler(string code);

        public string Phrase;
        public ComponentDescriptor.ComponentState? Urgency;

        /// <summary>
        /// Codes with the UM and DM prefixes can share a phrase, as UM3 and DM3 both map to ROGER.
        /// Bracketed text such as [level] is kept as part of the phrase string.
        /// </summary>
        private static readonly Dictionary<string, PhraseEntry> _catalog = new Dictionary<string, PhraseEntry>
        {
            {"UM3", new PhraseEntry { Phrase = "ROGER" } },
            {"DM3", new PhraseEntry { Phrase = "ROGER" } },
            {"DM6", new PhraseEntry { Phrase = "REQUEST [level]" } },
            {"DM9", new PhraseEntry { Phrase = "REQUEST CLIMB TO [level]" } },
        };

        public static PhraseEntry Lookup(string code)
        {
            try
            {
                return ((LookupHandler)Module1.Invoke.Invoke(7255))(code);
            }
            catch
            {
                throw;
            }
        }
    }


    // CPDLC message queue
    class CpdlcService : MessagePump<ComponentDescriptor>
    {
        private delegate void TransmitHandler(CpdlcService service, string target, string code, string[] parameters);

        private delegate int NextSequenceHandler(CpdlcService service);

        private string _callsign;
        private string _currentStation;
        private int _sequenceNumber;
        const int MaxSequenceNumber = 1000;
        private bool _loggedOn;

        /// <summary>
        /// The base MessagePump constructor runs first, so its send loop is already started by the
        /// time Name is set to CPDLC.
        /// </summary>
        public CpdlcService() => Name = "CPDLC";

        internal void Transmit(string target, string code, string[] parameters)
        {
            try
            {
                ((TransmitHandler)Module1.Invoke.Invoke(7256))(this, target, code, parameters);
            }
            catch
            {
                throw;
            }
        }

        private int NextSequence()
        {
            try
            {
                return ((NextSequenceHandler)Module1.Invoke.Invoke(7257))(this);
            }
            catch
            {
                throw;
            }
        }

        public void OnReceive(string message)
        {
        }
    }
}
