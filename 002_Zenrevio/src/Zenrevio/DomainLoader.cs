/*
 * Declares an Element subclass with no members and an empty constructor.
 */
using CyvoTor;
using BeldaLor;
using FSUIPC;

namespace ZenreVio
{
    sealed class DomainLoader:Element
    {
        public DomainLoader()
        {

        }
    }
}
