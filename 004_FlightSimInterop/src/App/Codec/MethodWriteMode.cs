/*
 * Three write modes; Default is zero, which is also the value of an unset field.
 */
namespace App.Codec
{
    enum MethodWriteMode
    {
        Default = 0,
        Always = 1,
        WhenWritingMethod = 2
    }
}
