/*
 * Declares a delegate yielding an object's key/value pairs, and a canvas-accepting interface.
 */
using System.Collections.Generic;
namespace App.Serialization
{
    delegate IEnumerable<KeyValuePair<object, object>> ObjectPropertyReader(object o);
    interface IDataVisitor
    {
        void Accept(IGraphicsCanvas canvas);
    }
}
