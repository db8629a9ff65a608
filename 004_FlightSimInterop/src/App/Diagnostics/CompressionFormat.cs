/*
 * Names three compression formats with consecutive codes from 1950 to 1952.
 */
namespace App.Diagnostics {
internal enum CompressionFormat {
ZLib = 1950,
DEFLATE = 1951,
GZip = 1952 }}
