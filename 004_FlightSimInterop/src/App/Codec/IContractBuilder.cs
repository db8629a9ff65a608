/*
 * Builds an ObjectContract for a type from the given settings and member descriptors.
 */
using System;
using System.Collections.Generic;
namespace App.Codec
{
    interface IContractBuilder
    {
        ObjectContract
        Build(
            Type type,
            ContractSettings settings,
            IEnumerable<MemberDescriptor> members
        );
    }
}
