/*
 * Lifecycle contract made of a paired Initialize call and Teardown call.
 */
namespace Aircraft_Systems
{
    interface IPanelLifecycle
    {
        void Initialize();
        void Teardown();
    }

}
