/*
 * Declares a callback signature that receives one ArmedFailureRecord per invocation.
 */
namespace CduClient;

internal delegate void ArmedFailureHandler(ArmedFailureRecord armedFailure);
