/*
 * Contract for binding to a context object and unbinding again.
 */
namespace AlteLin
{
    interface IResettable
    {
        void Bind(_MQYF53WaqxjvaPyiLYNCSpNXeLe context);

        void Unbind();
    }
}
