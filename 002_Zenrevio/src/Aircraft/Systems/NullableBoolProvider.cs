/*
 * Parameterless delegate that returns a three-state answer: true, false or null.
 */
namespace Aircraft_Systems
{
    delegate bool? NullableBoolProvider();
}
