/// <summary>
/// Authentication choices; RSA is the default (0) for an unset value.
/// </summary>
enum AuthenticationMode
{
    RSA,
    Compatible,
    None
}
