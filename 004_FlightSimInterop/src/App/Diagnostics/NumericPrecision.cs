/*
 * Chooses double or decimal numbers; Double is zero, the default.
 */
namespace App.Diagnostics {
public enum NumericPrecision {
Double = 0,
Decimal =1



}}
