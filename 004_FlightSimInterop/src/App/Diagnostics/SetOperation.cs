/*
 * How two sets combine: concatenate, union, replace or merge; Concat is zero.
 */
namespace App.Diagnostics {
public enum SetOperation {
Concat = 0,
Union =1,
Replace =2,
Merge =3



}}
