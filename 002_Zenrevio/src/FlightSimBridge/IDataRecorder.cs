namespace FlightSimBridge
{
    using System;

    internal interface IDataRecorder
    {
        /// <summary>
        /// The returned type comes from CyvoTor and is used as given.
        /// </summary>
        CyvoTor.TheData LoadData();

        void Record(DateTime date, string reason);
    }
}
