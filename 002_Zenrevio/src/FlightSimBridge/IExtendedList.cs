/*
 * Read-only list contract extended with search and edit operations; reads come from
 * IReadOnlyList<T>, while every edit member returns an IExtendedList<T> so calls can be chained.
 * The contract does not say whether the receiver itself changes, so callers should keep and use
 * the returned list.
 */
using System;
using System.Collections.Generic;

namespace FlightSimBridge;

internal interface IExtendedList<T>
        : IReadOnlyList<T>
{
  IExtendedList<T> Clear();

  /// <summary>
  /// Searches count items from index using the supplied comparer, so callers control equality
  /// instead of relying on T's own Equals.
  /// </summary>
  int IndexOf( 
                                        T item, 
                                        int index, 
                                        int count, 
                                        IEqualityComparer<T> equalityComparer );

  int LastIndexOf( 
                                        T item, 
                                        int index, 
                                        int count, 
                                        IEqualityComparer<T> equalityComparer );
  
  IExtendedList<T> Prepend(T value);

  IExtendedList<T> AppendRange(
                                                                    IEnumerable<T> collection );

  IExtendedList<T> Insert( int index, T item );

  IExtendedList<T> InsertRange( 
                                                                  int index, 
                                                                  IEnumerable<T> collection );

  /// <summary>
  /// Remove, Except and Replace also take an explicit comparer, so the same item can match
  /// differently depending on what the caller passes.
  /// </summary>
  IExtendedList<T> Remove( 
                                                                    T item, 
                                                                    IEqualityComparer<T>
                                                                            equalityComparer );

  IExtendedList<T> RemoveAll( Predicate<T> predicate );

  IExtendedList<T>
          Except( 
                                           IEnumerable<T> other, 
                                           IEqualityComparer<T> equalityComparer );

  IExtendedList<T> RemoveRange( int start, int count );

  IExtendedList<T> RemoveAt( int index );

  IExtendedList<T> SetAt( int index, T value );

  IExtendedList<T> Replace( 
                                                                      T oldValue, 
                                                                      T newValue, 
                                                                      IEqualityComparer<T>
                                                                              equalityComparer );
}
