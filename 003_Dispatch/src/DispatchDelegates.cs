/*
 * Declares two global delegate types: an int-and-handle predicate and an int-token-to-Delegate
 * provider.
 */
using System;

internal delegate bool IntPtrPredicate(int code, IntPtr handle);

internal delegate Delegate DelegateProvider(int token);
