/*
 * Contravariant handler that receives one T together with its query context, its binder and a
 * flag.
 */
namespace Aircraft_Systems
{
    interface IBindingHandler<in T>
        : IBindingContext
    {
        BindingResult Handle(
            QueryContext context,
            T value,
            IQueryBinder<T> binder,
            bool flag);
    }
}
