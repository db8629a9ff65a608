/*
 * Lists three access modes: reading, creating or updating something.
 */
namespace App.Codec
{
    enum AccessMode
    {
        Read, Create, Update
    }
}
