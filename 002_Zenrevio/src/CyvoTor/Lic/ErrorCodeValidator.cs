/*
 * Validate passes an error code to CheckCode and returns its integer result.
 */
namespace CyvoTor.Lic
{
    internal partial class ErrorCodeValidator
    {
        public int Validate(ErrorCode code)
        {
            return CheckCode(code);
        }

        public ErrorCodeValidator()
        {
        }
    }
}
