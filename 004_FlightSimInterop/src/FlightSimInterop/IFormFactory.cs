/*
 * Opens named forms. The overload constrained to new() builds the form itself, and the other
 * overload takes a factory.
 */
namespace FlightSimInterop
{
    using System;
    using System.Windows.Forms;

    internal interface IFormFactory
    {
        void ShowForm<T>(string name) where T: Form, new();
        void ShowForm<T>(string name, Func<T> factory) where T: Form;
    }
}
