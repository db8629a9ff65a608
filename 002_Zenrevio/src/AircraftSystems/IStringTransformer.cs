/*
 * Offers Initialize plus two string-to-string methods, Transform and Normalize.
 */
namespace AircraftSystems
{
    internal interface IStringTransformer
    {
        void Initialize();

        string Transform(string p0);

        string Normalize(string p0);
    }
}
