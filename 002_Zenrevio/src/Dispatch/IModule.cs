/*
 * Declares a named unit with an init step that receives an IItemFilter and a separate Run step.
 */
namespace Dispatch
{
    public interface IModule
    {
        void init(IItemFilter featureCheck);
        void Run();
        string Name { get; }
    }
}
