/*
 * Chooses whether a cipher operation encrypts (0) or decrypts (1).
 */
namespace AircraftSystems {
    internal enum CipherDirection : int {
        Encrypt = 0,
        Decrypt = 1,
    }
}
