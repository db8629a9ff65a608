/*
 * Takes any number of arguments as an object array and returns an object.
 */
namespace Dispatch
{
	internal delegate object VariadicInvoker<T>(params object[] args);
}
