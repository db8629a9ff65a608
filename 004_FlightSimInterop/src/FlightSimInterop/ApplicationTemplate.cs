/*
 * Lists the two application kinds, console or Windows Forms, as plain enum values.
 */
namespace FlightSimInterop
{
    internal enum ApplicationTemplate
    {
        ConsoleApplication,
        WinFormsApplication
    }
}
