/*
 * Single-method contract that exposes a parameterless Reset.
 */
namespace Aircraft_Systems
{
    interface IResettable2
    {
        void Reset();
    }

}
