/*
 * Public contract that maps a System.Type to its TypeContract.
 */
namespace App.Codec
{
    public interface IContractResolver
    {
        TypeContract
        ResolveContract(
            System.Type type
        );
    }
}
