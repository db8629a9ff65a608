/*
 * Holds a named text item with its title and body content.
 */
namespace App.Codec
{
    struct TextResource
    {
        public string
        Name;
        public string
        Title;
        public string
        Content;
    }
}
