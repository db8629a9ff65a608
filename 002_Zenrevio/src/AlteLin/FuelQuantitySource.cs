/*
 * Base class for fuel quantity sources: subclasses provide a nullable weight status and their data
 * structures, and the constructor prepares an FQIS failure element.
 */
using CyvoTor;
using BeldaLor;
using BeldaLor.Zentenor429;

namespace AlteLin
{
    abstract class FuelQuantitySource
    {
        public FuelQuantitySource()
        {
            _failure = new NetworkElement("FQIS failed", null, new CyvoTor.ATA(new short[] { 28 }), "FQIS failed and cannot provide fuel quantity to systems", "FQIS", "FQIS", new PageReference[1]);
        }

        public abstract BeldaLor.Weight? Status
        {
            get;
        }
        public abstract DataStruct[] GetDataStructs();

        NetworkElement _failure;
    }
}
