/*
 * Tells apart a console-hosted run from a Windows Forms-hosted run.
 */
namespace FlightSimBridge
{
    enum ApplicationKind
    {
        ConsoleApplication,
        WinFormsApplication
    }
}
