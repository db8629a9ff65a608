/*
 * Chooses whether to ignore or load; Ignore is zero, the default value.
 */
namespace App.Diagnostics {
public enum LoadMode2 {
Ignore =0,
Load =1



}}
