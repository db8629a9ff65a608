/*
 * A plain value that pairs a named joystick button with its button number and an offset, all set
 * by the constructor.
 */
namespace AlteLin
{
    struct JoystickDefinition
    {
        public string Name;
        public int ButtonNumber;
        public int Offset;

        public JoystickDefinition(string name, int buttonNumber, int offset)
        {
            Name = name;
            ButtonNumber = buttonNumber;
            Offset = offset;
        }
    }
}
