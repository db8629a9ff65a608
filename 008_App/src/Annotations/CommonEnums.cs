/*
 * Declares shared enumerations for validation, edition, entry and item markings, list filtering,
 * update timing, startup and confirmation states, member access and platform kind. Three
 * item-style enums and two access enums are bit sets that callers combine with OR.
 */
using System;

namespace Annotations
{
  internal enum ValidationState
  {
    Initializing,
    Error,
    Valid
  }

  internal enum ProductEdition
  {
    ACADEMIC,
    PROFESSIONAL,
    PROFESSIONAL_PLUS,
    UNKNOWN
  }

  [Flags]
  internal enum EntryFlags
  {
    /// <summary>
    /// Bits combine, so CHANGED | TAGGED gives 3 and a test for one bit must mask rather than
    /// compare for equality.
    /// </summary>
    DEFAULT = 0,
    CHANGED = 1,
    TAGGED = 2,
    BLOCK = 4
  }

  internal enum ListFilterMode
  {
    Include,
    Ignore
  }

  [Flags]
  internal enum ItemFlags
  {
    /// <summary>
    /// ItemFlags and ItemLockFlags use identical bit values, so a cast between the two keeps the
    /// same meaning bit for bit.
    /// </summary>
    DEFAULT = 0,
    TAGGED = 1,
    UNBLOCK = 2
  }

  [Flags]
  internal enum ItemLockFlags
  {
    DEFAULT = 0,
    TAGGED = 1,
    UNBLOCK = 2
  }

  internal enum UpdateMode
  {
    Always,
    OnChanged
  }

  internal enum StartupState
  {
    ColdAndDark,
    Ready,
    ApuStarted
  }

  internal enum ConfirmationState
  {
    NO,
    REQUEST,
    YES
  }

  [Flags]
  internal enum MemberAccessFlags
  {
    /// <summary>
    /// Default is 7, which is Access | Assign | InstantiatedWithFixedConstructorSignature (1 | 2 |
    /// 4), so it does not include the value 8.
    /// </summary>
    Default = 7,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8
  }

  internal enum PlatformKind
  {
    Unknown,
    Windows,
    Linux,
    Darwin,
    FreeBSD
  }
}
