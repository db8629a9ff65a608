/*
 * Minimal cache contract: store a value under any object key and read it back by that key.
 */
using System;

namespace Annotations 
    {
    internal interface IObjectCache {
        void Put(Object key, Object value);
        Object Get(Object key);
        }
    }
