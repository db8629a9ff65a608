/*
 * Gets and sets a state; the flag passed to SetState chooses whether to notify.
 */
namespace AlteLin
{
    interface IStateHolder
    {
        void SetState(_ohYCZgP6ZgCIzxGls9j6Wm8KhsG state, bool notify);

        _ohYCZgP6ZgCIzxGls9j6Wm8KhsG GetState();
    }
}
