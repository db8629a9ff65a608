/*
 * Generic void delegate taking two arguments whose types are independent.
 */
namespace Dispatch
{
	internal delegate void PairHandler<T0, T1>(T0 first, T1 second);
}
