/*
 * Three name kinds; String, as value 0, is the default.
 */
using System;

namespace App.Errors
{
    enum PropertyNameKind
    {
        String,
        Symbol,
        DefaultValue
    }
}
