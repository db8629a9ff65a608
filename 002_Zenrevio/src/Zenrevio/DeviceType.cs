namespace ZenreVio
{
    sealed class DeviceType
    {
        internal readonly static DeviceType parentVersion;
    }
}
