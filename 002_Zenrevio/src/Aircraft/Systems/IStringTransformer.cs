/*
 * String transformer with separate normalize and translate steps, plus a Clear call.
 */
namespace Aircraft_Systems
{
    interface IStringTransformer
    {
        void Clear();
        string Normalize(string value);
        string Translate(string value);
    }
}
