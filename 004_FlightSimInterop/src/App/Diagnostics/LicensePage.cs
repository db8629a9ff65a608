/*
 * License dialog pages, with evaluation info at zero followed by license entry.
 */
namespace App.Diagnostics {
internal enum LicensePage {
EvaluationInfo = 0,
EnterLicense = 1,


}}
