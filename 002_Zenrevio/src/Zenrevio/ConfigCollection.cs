/*
 * A value type pairing a BeldaLor.PackageEnum with a string name. The two-argument constructor
 * sets both, and both stay publicly writable afterwards.
 */
namespace ZenreVio
{
    public struct ConfigCollection
    {
        #region variables

        public BeldaLor.PackageEnum parentVersion;

        public string propStoreLength;

        #endregion

        #region public methods

        public ConfigCollection(BeldaLor.PackageEnum package, string name)
        {
            this.parentVersion = package;
            this.propStoreLength = name;
        }

        #endregion
    }
}
