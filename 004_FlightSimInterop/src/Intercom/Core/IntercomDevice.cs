/*
 * A value type that identifies an intercom device by its position and capture type, serialized as
 * a data contract. Two devices count as equal only when both fields match.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Intercom.Core
{
  [DataContract]
  public partial struct IntercomDevice : IEquatable<IntercomDevice>
  {
    private IntercomPosition _position;
    private IntercomCaptureType _type;

    [DataMember]
    public IntercomPosition Position
    {
      [MethodImpl(MethodImplOptions.NoInlining)] readonly get
      {
        return _position;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        _position = value;
      }
    }

    [DataMember]
    public IntercomCaptureType Type
    {
      [MethodImpl(MethodImplOptions.NoInlining)] readonly get
      {
        return _type;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        _type = value;
      }
    }

    /// <summary>
    /// Chaining to this() zero-fills the struct first, which lets the property setters run on it.
    /// </summary>
    public IntercomDevice(IntercomPosition position, IntercomCaptureType type) : this()
    {
      Position = position;
      Type = type;
    }

    public bool Equals(IntercomDevice other)
    {
      return _position == other._position && _type == other._type;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SpecialName]
    public static bool OperatorEquals(IntercomDevice left, IntercomDevice right)
    {
      // Delegates to Equals, so both comparisons always agree; for example, the same position with
      // a different capture type gives false.
      return left.Equals(right);
    }
  }
}
