/*
 * Holds a pair of ClientQueue values, one exposed as ProductName and one as SubscriptionName, with
 * no checks on assignment; both are null until set.
 */
namespace ZenreVio
{
    internal sealed class SymbolFactory
    {
        private ClientQueue parentVersion;
        private ClientQueue propStoreLength;

        public ClientQueue ProductName
        {
            get
            {
                return this.parentVersion;
            }
            set
            {
                this.parentVersion = value;
            }
        }

        public ClientQueue SubscriptionName
        {
            get
            {
                return this.propStoreLength;
            }
            set
            {
                this.propStoreLength = value;
            }
        }
    }
}
