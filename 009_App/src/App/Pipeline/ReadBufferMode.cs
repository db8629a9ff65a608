/*
 * Selects how reading is buffered: Default 0, ReadAhead 1, Ignore 2.
 */
using System.Windows.Forms;

using System.Security.Cryptography;

namespace App.Pipeline
{
    internal enum ReadBufferMode
    {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2
    }
}
