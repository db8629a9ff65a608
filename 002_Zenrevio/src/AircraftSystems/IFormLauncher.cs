/*
 * Opens WinForms forms by type, passing a string argument.
 */
namespace AircraftSystems
{
    using System;
    using System.Windows.Forms;

    public interface IFormLauncher
    {
        /// <summary>
        /// The new() constraint lets the launcher construct T0 itself.
        /// </summary>
        void Show<T0>(string p0) where T0 : Form, new();
        /// <summary>
        /// This overload serves forms without a parameterless constructor, because the factory
        /// supplies the instance.
        /// </summary>
        void ShowWithFactory<T0>(string p0, Func<T0> p1) where T0 : Form;
    }
}
