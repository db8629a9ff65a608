/*
 * Delegate taking a target object, a string key and a value.
 */
namespace App.Serialization
{
    delegate void ObjectPropertySetter(object o,string key,object value);
}
