namespace App.Naming
{
    internal enum SerializationFormat
    {
        /// <summary>
        /// Json is zero, so an unset value means Json, not None.
        /// </summary>
        Json = 0,
        Xml = 1,
        None = 2,
    }
}
