/*
 * Exposes an untyped Array, so callers cast or use Array members.
 */
using System;
namespace App.Sequences;
internal interface IArrayHolder
{
	Array Items { get; }
}
