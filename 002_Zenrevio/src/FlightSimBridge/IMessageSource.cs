/*
 * Covariant source of T0 messages, extending IErrorAwareRunner, that lets handlers subscribe,
 * check availability, receive, and release messages for each context.
 */
using System;

namespace FlightSimBridge;

internal interface IMessageSource<out T0> : IErrorAwareRunner {
  IDisposable Subscribe(IRequestHandler<T0> handler,
    SubscriptionOptions options);
  /// <summary>
  /// The received flag tells "no message" apart from a legitimately default T0 result.
  /// </summary>
  T0 Receive(MessageContext context,
    IRequestHandler<T0> handler, out bool received);
  bool CanReceive(MessageContext context,
    IRequestHandler<T0> handler);
  void Release(MessageContext context,
    IRequestHandler<T0> handler);
}
