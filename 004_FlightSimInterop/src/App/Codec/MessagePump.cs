/*
 * Keeps a list of tracked messages and a send queue, which a background loop started in the
 * constructor drains. The newest pump is published through the static Current field. On each pass,
 * one second apart, the loop takes at most one item from the send queue and puts it back at the
 * end when TrySend reports failure. FindById, SetState and Track all lock the message list, and
 * lookups match only items that are Message instances with the requested Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FlightSimInterop;

namespace App.Codec
{
    internal class Message : IRefreshable2
    {
        private LinkDirection _origin;
        private MessageStatus _state;
        private int _id;
        private string _text;

        public LinkDirection Origin
        {
            get => _origin;
            set => _origin = value;
        }

        public MessageStatus State
        {
            get => _state;
            set => _state = value;
        }

        public bool IsViewed => State == MessageStatus.Viewed;

        public int Id
        {
            get => _id;
            private set => _id = value;
        }

        public string Text
        {
            get => _text;
            private set => _text = value;
        }

        public void Refresh()
        {
        }
    }

    internal abstract class MessagePump<T0> : ServiceBase
    {
        public static MessagePump<T0> Current;
        private bool _running = true;
        private Queue<T0> _inboundQueue;
        private Queue<T0> _outboundQueue;
        private readonly Queue<T0> _sendQueue;
        private readonly List<T0> _messages;
        private string _channelName;

        public string GetChannelName() => _channelName;

        internal void SetChannelName(string name) => _channelName = name;

        protected MessagePump()
        {
            // Each new pump replaces Current, so with several pumps Current refers to the last one
            // constructed.
            Current = this;
            _messages = new List<T0>();
            _sendQueue = new Queue<T0>();
            _inboundQueue = new Queue<T0>();
            _outboundQueue = new Queue<T0>();
            // The loop starts before any derived constructor body runs, so it can run against an
            // object that is not yet fully set up.
            Task.Run(RunLoop);
        }

        private async Task RunLoop()
        {
            while (_running)
            {
                ProcessQueue();
                // ConfigureAwait(false) lets the loop resume on a thread-pool thread instead of a
                // captured context such as a UI thread.
                await Task.Delay(1000).ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private void ProcessQueue()
        {
            if (_sendQueue.Count > 0)
            {
                T0 val = _sendQueue.Dequeue();
                if (!TrySend(val))
                {
                    // Re-enqueueing moves the item to the back, so other queued items get their
                    // turn first.
                    _sendQueue.Enqueue(val);
                }
            }
        }

        private bool TrySend(T0 item)
        {
            return false;
        }

        public Message FindById(int id)
        {
            lock (_messages)
            {
                return _messages.FirstOrDefault((T0 a) => a is Message message && message.Id == id) as Message;
            }
        }

        private void SetState(int id, MessageStatus state)
        {
            lock (_messages)
            {
                // An Id with no matching Message leaves the list unchanged.
                if (_messages.FirstOrDefault((T0 a) => a is Message message && message.Id == id) is Message found)
                {
                    found.State = state;
                }
            }
        }

        internal void Track(T0 item)
        {
            lock (_messages)
            {
                _messages.Add(item);
            }
        }

        public string GetSummary()
        {
            return "messages...";
        }
    }
}
