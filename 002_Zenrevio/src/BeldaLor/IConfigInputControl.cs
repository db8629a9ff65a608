namespace BeldaLor
{
    /// <summary>
    /// A control of the hardware configuration that shows the live value of an analog input
    /// (0 to 100) while the configuration is open.
    /// </summary>
    public interface IConfigInputControl
    {
        void setInput(int value);
    }
}
