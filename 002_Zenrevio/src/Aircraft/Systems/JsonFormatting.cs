/*
 * Public two-value formatting choice: None, which is zero and the default, or Indented.
 */
using Newtonsoft.Json;
using System.Dynamic;

namespace Aircraft_Systems
{
    public enum JsonFormatting
    {
        None,
        Indented
    }
}
