/*
 * Three implicitly numbered outcomes: Success is 0, Failed is 1 and NotASerial is 2.
 */
namespace Aircraft_Systems
{
    enum SerialResult
    {
        Success,
        Failed,
        NotASerial,
    }
}
