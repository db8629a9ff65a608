/*
 * Holds a single publicly settable name string and nothing else.
 */
namespace App.Naming
{
    class NameHolder
    {
        public string Name;
    }
}
