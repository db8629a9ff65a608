/*
 * Named module exposing Initialize, which receives a feature checker, and Start.
 */
using AlteLin;
public interface IFeatureModule
{
    void Initialize(IFeatureChecker featureCheck); void Start();
    string Name { get; }
}
