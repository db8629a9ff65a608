/*
 * Enumerable list whose Rewind, Append and Trim return the list so calls can be chained.
 */
using System.Collections;
using System.Collections.Generic;


namespace App.Diagnostics {
internal interface IFluentList<T>:IEnumerable<T> {
IFluentList<T> Rewind();
T First();
IFluentList<T> Append(T item); IFluentList<T> Trim(); }}
