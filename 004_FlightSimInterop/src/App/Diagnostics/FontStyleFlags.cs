/*
 * Combinable style bits set as powers of two, so Bold | Italic equals 3.
 */
using System;

namespace App.Diagnostics {
[Flags]
internal enum FontStyleFlags {
Regular = 0,
Bold = 1,
Italic = 2,
Underline =4,
Strikeout =8


}}
