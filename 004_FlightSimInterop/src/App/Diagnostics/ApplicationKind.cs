/*
 * Tells console apps apart from WinForms apps; console is zero, the default.
 */
namespace App.Diagnostics {
internal enum ApplicationKind {
ConsoleApplication = 0,
WinFormsApplication = 1,



}}
