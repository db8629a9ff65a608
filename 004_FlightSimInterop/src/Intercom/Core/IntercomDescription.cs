/*
 * Describes one intercom audio stream by its id, channel count, sample rate and source device.
 * Each property is a DataMember over a plain field, so all four take part in data-contract
 * serialization.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Intercom.Core
{
  [DataContract]
  public class IntercomDescription
  {
    private int _id;
    private int _channels;
    private int _sampleRate;
    private IntercomDevice _device;

    /// <summary>
    /// Leaves every field at its default, which means zero for the numbers and a default
    /// IntercomDevice.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IntercomDescription()
    {
    }

    /// <summary>
    /// Values are stored unchecked, so zero or negative channel counts and rates pass through; for
    /// example, (1, 2, 48000, device) describes a two-channel stream with sample rate 48000.
    /// </summary>
    public IntercomDescription(int id, int channels, int sampleRate, IntercomDevice device)
    {
      Id = id;
      Channels = channels;
      SampleRate = sampleRate;
      // IntercomDevice is a struct, so the description keeps its own copy of the device.
      Device = device;
    }

    [DataMember]
    public int Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return _id;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        _id = value;
      }
    }

    [DataMember]
    public int Channels
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return _channels;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        _channels = value;
      }
    }

    [DataMember]
    public int SampleRate
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return _sampleRate;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        _sampleRate = value;
      }
    }

    [DataMember]
    public IntercomDevice Device
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return _device;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        _device = value;
      }
    }
  }
}
