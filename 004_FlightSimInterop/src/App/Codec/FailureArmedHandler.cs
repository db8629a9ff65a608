/*
 * Callback type that receives one ArmedFailure when it is raised.
 */
namespace App.Codec
{
    delegate void FailureArmedHandler(
        ArmedFailure armedFailure
    );
}
