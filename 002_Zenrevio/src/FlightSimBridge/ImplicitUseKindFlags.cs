/*
 * Combinable use kinds; Default is Access, Assign and fixed-signature instantiation together (1 +
 * 2 + 4 = 7).
 */
using System;

namespace FlightSimBridge;

[Flags]
internal enum ImplicitUseKindFlags {
  Default = 7,
  Access = 1,
  Assign = 2,
  InstantiatedWithFixedConstructorSignature = 4,
  InstantiatedNoFixedConstructorSignature = 8,
}
