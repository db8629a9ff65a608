/*
 * Common base of the four exception types here; it derives from System.ApplicationException and
 * forwards the message and inner exception unchanged.
 */
using System.Runtime.CompilerServices;   
namespace Aircraft_Systems { internal class AppExceptionBase : System.ApplicationException
{
/// <summary>
/// Protected, so instances come only through subclasses; NoInlining keeps each constructor its own
/// stack frame.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] protected AppExceptionBase(){}
[MethodImpl(MethodImplOptions.NoInlining)] protected AppExceptionBase(string message):base(message){}
[MethodImpl(MethodImplOptions.NoInlining)] protected AppExceptionBase(string message,System.Exception innerException):base(message,innerException){}
}
}
