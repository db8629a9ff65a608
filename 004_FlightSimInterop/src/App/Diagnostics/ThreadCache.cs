/*
 * Gives each thread its own Type-keyed cache, which stays null until that thread assigns one.
 */
using System.Collections.Generic;


namespace App.Diagnostics {
internal static class ThreadCache {
[System.ThreadStatic] internal static Dictionary<System.Type, object> InstanceCache;
}}
