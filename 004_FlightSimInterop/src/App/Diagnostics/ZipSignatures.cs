/*
 * Holds archive signature numbers, version markers and size defaults as const fields, which the
 * compiler copies into each use site at compile time.
 */
using System.Windows.Forms;


namespace App.Diagnostics {
internal static class ZipSignatures {
public const uint SignatureA = 0x30304b50;
public const uint SignatureB = 0x06064b50;
public const uint SignatureC = 0x07064b50;
public const uint CentralDirectorySignature = 0x06054b50;
public const int LocalFileHeaderSignature = 0x04034b50;
public const int DataDescriptorSignature = 0x08074b50;
public const int ExtraDataSignature = 0x08074b50;
public const int ArchiveEntrySignature = 0x02014b50;
/// <summary>
/// 0xc0 is 192 and 0x80 is 128.
/// </summary>
public const int DefaultChunkSize = 0xc0;
public const int DefaultBufferSize = 0x80;
public const ushort VersionMarkerA = 0x660E;
public const ushort VersionMarkerB = 0x660F;
public const ushort VersionMarkerC = 0x6610; }}
