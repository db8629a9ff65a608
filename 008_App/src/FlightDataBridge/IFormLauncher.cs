/*
 * Opens a named form, built either with its parameterless constructor or by a supplied factory.
 */
using System;
using System.Windows.Forms;

namespace FlightDataBridge;

internal interface IFormLauncher
{
	void OpenForm<TForm>(string name) where TForm : Form, new();

	void OpenForm<TForm>(string name, Func<TForm> factory) where TForm : Form;
}
