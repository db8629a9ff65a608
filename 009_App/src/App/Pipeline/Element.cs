/*
 * Gives an Element a typed view of its stored value, casting on read and passing writes through to
 * the untyped base Value.
 */
namespace App.Pipeline
{
    class Element<T0> : Element
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public Element(string name,ElementOwner owner):base(name,owner)
{
}public Element(string name,int index,ElementOwner owner):base(name,index,owner,true)
{
}

public T0 Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The cast throws if the base holds an object that is not a T0.
                return (T0)base.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Assigns through the base setter, so any logic there still runs.
                base.Value =(object) value;
            }
        }
        }
    }
