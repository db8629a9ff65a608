/*
 * Contract for opening Windows Forms by name, through a parameterless constructor or a supplied
 * factory.
 */
using System;

namespace Aircraft_Systems
{
    internal interface IFormLauncher
    {
        void Launch<TForm>(string name) where TForm : System.Windows.Forms.Form, new();
        void Launch<TForm>(string name, System.Func<TForm> factory) where TForm : System.Windows.Forms.Form;
    }
}
