/*
 * Opens forms by key, either constructing them itself or through a caller-supplied factory.
 */
using System;
using System.Windows.Forms;

namespace FlightSimInterop
{
    internal interface IFormHost
    {
        /// <summary>
        /// The new() constraint lets the implementation construct the form; forms without a
        /// parameterless constructor go through the factory overload.
        /// </summary>
        void OpenForm<TForm>(string key)
            where TForm : Form, new();

        void OpenForm<TForm>(string key, Func<TForm> factory)
            where TForm : Form;
    }
}
