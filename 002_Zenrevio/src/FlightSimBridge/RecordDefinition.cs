/*
 * Plain mutable struct with no behavior; assignment copies its fields, but Payload is an array
 * reference, so copies still share the same payload bytes.
 */
namespace FlightSimBridge;

internal struct RecordDefinition
{
  public int Id;
  public int Offset;
  public int Length;

  public byte Kind;
  public string Title;
  public string Description;
  public string Path;
  public bool IsEnabled;
  public bool IsVisible;
  public byte Level;
  public byte Flags;
  public byte Priority;
  public byte[] Payload;
  public byte Checksum;
  public byte Status;
  public bool IsLocked;
}
