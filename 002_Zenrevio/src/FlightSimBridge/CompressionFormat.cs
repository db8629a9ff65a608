/*
 * Compression format codes are explicit and start at 1950, so default(CompressionFormat) matches
 * no member.
 */
namespace FlightSimBridge;

internal enum CompressionFormat
{
  ZLIB = 1950,
  DEFLATE = 1951,
  GZIP = 1952,
}
