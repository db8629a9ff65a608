/*
 * Handles a request for a contravariant container type and reports a result.
 */
namespace FlightSimBridge;

internal interface IRequestHandler<in T> : IErrorAwareRunner
{
  RequestResult HandleRequest(MessageContext owner, T container, IMessageSource<T> value, bool tempRenew);
}
