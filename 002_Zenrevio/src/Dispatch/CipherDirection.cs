/*
 * Two-value enum choosing encryption or decryption; Encrypt is zero.
 */
namespace Dispatch
{
    internal enum CipherDirection
    {
        Encrypt,
        Decrypt
    }
}
