/*
 * An entry that reports its kind and takes an expiry time with a reason.
 */
using System;
namespace App.Codec
{
    interface IExpiringEntry
    {
        EntryKind
        GetKind();
        void
        SetExpiry(
            DateTime expires,
            string reason
        );
    }
}
