/*
 * Flags enum whose Ignore is zero, so having no flag set means ignore.
 */
using System;
using System.Web.Script.Serialization;





namespace App.Diagnostics {
[Flags]
public enum MergeMode {
Ignore = 0, Merge =1



}}
