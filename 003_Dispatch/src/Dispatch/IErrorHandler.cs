/*
 * Registers Windows Forms by name, either through a parameterless constructor or a factory.
 */
using System;
using System.Windows.Forms;

namespace Dispatch
{
    internal interface IErrorHandler
    {
        void RegisterForm<T>(string name) where T : Form, new();
        void RegisterForm<T>(string name, Func<T> factory) where T : Form;
    }
}
