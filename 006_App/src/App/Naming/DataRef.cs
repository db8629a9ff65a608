/*
 * Wraps one named value exchanged through an SdkConnection, keeping a local cached copy and
 * raising ValueChanged whenever that cache is updated. Construction sets the state to Initializing
 * and, by default, registers with the connection. Reads throw until State becomes Valid. Writes
 * update the cache first and then push the value to the connection.
 */
namespace App.Naming
{
    using System;

    internal class DataRef : IDisposable
    {
        private object rawValue;
        public event DataRefValueChangedHandler ValueChanged;
        protected SdkConnection manager;

        private DataRefState state;

        private string name;

        private bool isRegistered;

        private int priority;

        internal int handle;

        public object Value
        {
            get
            {
                if (State != DataRefState.Valid)
                {
                    // Any state other than Valid makes a read throw, including Initializing right
                    // after construction.
                    throw new SdkLimitException();
                }
                return rawValue;
            }
            set
            {
                // The cache and ValueChanged change before the write, so if the connection
                // refuses, the exception follows but the new value stays cached.
                SetRawValue(value);
                if (!manager.WriteDataRef(handle, value))
                {
                    throw new SdkUnavailableException();
                }
            }
        }

        internal void SetRawValue(object newValue)
        {
            rawValue = newValue;
            ValueChanged?.Invoke(this);
        }

        public DataRefState State
        {
            get
            {
                return state;
            }
            internal set
            {
                state = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public bool IsRegistered
        {
            get
            {
                return isRegistered;
            }
            private set
            {
                isRegistered = value;
            }
        }

        public int Priority
        {
            get
            {
                return priority;
            }
            private set
            {
                priority = value;
            }
        }

        /// <summary>
        /// Defaults to priority 1000 and immediate registration.
        /// </summary>
        public DataRef(string dataRefName, SdkConnection connection) : this(dataRefName, 1000, connection, true) { }

        public DataRef(string dataRefName, int dataRefPriority, SdkConnection connection, bool register = true) {
            Name = dataRefName; 
            manager = connection; 
            Priority = dataRefPriority; 
            State = DataRefState.Initializing;
            if (register) {
                Register();
            }
        }

        public void Register() {
            if (IsRegistered)
            {
                return;
            }
            // The flag is set before the call, so a repeat Register returns early; Dispose does
            // not clear it, so Register after Dispose also returns early.
            IsRegistered = true;
            manager.RegisterDataRef(this);
        }

        public void Dispose() {
            manager.UnregisterDataRef(this);
        }

        public delegate void DataRefValueChangedHandler(DataRef dataRef);
    }
}
