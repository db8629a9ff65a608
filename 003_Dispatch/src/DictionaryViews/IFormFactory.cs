/*
 * Declares creation of named WinForms forms, either through a parameterless constructor or through
 * a supplied factory delegate.
 */
using System;
using System.Windows.Forms;

namespace DictionaryViews
{
    internal interface IFormFactory
    {
        void CreateForm<TForm>(string name) where TForm : Form, new();
        void CreateForm<TForm>(string name, Func<TForm> factory) where TForm : Form;
    }
}
