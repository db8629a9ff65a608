/*
 * Tells console and Windows Forms applications apart, with explicit values 0 and 1.
 */
namespace FlightSimInterop
{
    internal enum AppKind
    {
        ConsoleApplication = 0,
        WinFormsApplication = 1,
    }
}
