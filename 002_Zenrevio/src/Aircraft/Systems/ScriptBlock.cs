/*
 * Three block kinds, BEGIN, IF and ELSE, numbered 0 to 2.
 */
namespace Aircraft_Systems
{
    internal enum ScriptBlock
    {
        BEGIN,
        IF,
        ELSE
    }
}
