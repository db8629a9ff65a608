/*
 * A delegate that takes a T0 target plus any number of arguments and returns T1.
 */
namespace CduClient;

internal delegate T1 MethodInvoker<T0, T1>(T0 target, params object[] args);
