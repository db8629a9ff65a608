/*
 * Callback delegate that receives one ArmedFailure and returns no value.
 */
namespace App.Serialization
{
    delegate void ArmedFailureHandler(ArmedFailure armedFailure);
}
