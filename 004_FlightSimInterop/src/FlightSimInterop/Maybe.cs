/*
 * Wraps a reference that may be null, so callers test HasValue before reading Value, which throws
 * when the wrapped reference is null. The equality, hash and text helpers treat an empty wrapper
 * and a null wrapper reference alike: two empties compare equal, hash to 0 and print as an empty
 * string. Filled wrappers defer to the wrapped object's own Equals, GetHashCode and ToString.
 */
namespace FlightSimInterop
{
    [global::System.Serializable]

    internal class Maybe<

        T0

    > where T0 : class
    {

        /// <summary>
        /// Set once in the constructor; null here is the empty state, since nothing else marks it.
        /// </summary>
        private readonly T0 _value;

        public Maybe(

            T0 value

        )
        {

            _value = value;
        }

        public bool HasValue => _value != null;

        public T0 Value
        {
            get
            {
                if (!HasValue)
                {
                    // Frame 1 is the method that read Value, so the message names that caller
                    // rather than this getter.
                    string caller =

                        new global::System.Diagnostics.StackFrame(1, true).GetMethod().Name;

                    string typeName =

                        typeof(T0).Name;

                    throw new global::System.InvalidOperationException(

                        string.Format(

                            "Maybe.Value requested in {0} while the value is null. Type of requested value is {1}.",

                            caller,

                            typeName
                        )
                    );
                }

                return _value;
            }
        }

        public bool Equals4(

            object obj

        )
        {

            if (

                obj != null

                &&

                !(obj is Maybe<T0>)
            )
            {

                return false;
            }

            // After the check above, obj is either null or a Maybe<T0>, so this cast cannot fail
            // but other may still be null.
            Maybe<T0> other = (Maybe<T0>)obj;

            if (

                other == null

                ||

                !other.HasValue
            )
            {

                // A null or empty other matches only an empty this, so two empty wrappers are
                // equal.
                return !HasValue;
            }

            // At this point other has a value, so this returns false when this instance is empty.
            if (

                HasValue

                ^

                other.HasValue
            )
            {

                return false;
            }

            return

                ((object)Value)

                    .Equals(

                        (object)other.Value
                    );
        }

        [global::System.Runtime.CompilerServices.SpecialName]

        public static bool AreEqual(

            Maybe<T0> left,

            Maybe<T0> right
        )
        {

            if (

                left == null

                &&

                right == null
            )
            {

                return true;
            }

            if (

                left == null
            )
            {

                // Left is null but right is not, and Equals4 given null returns true only when
                // right is empty, so AreEqual(null, empty) is true and AreEqual(null, filled) is
                // false.
                return

                    right.Equals4(

                        left
                    );
            }

            return

                left.Equals4(right);
        }

        [global::System.Runtime.CompilerServices.SpecialName]

        public static bool AreNotEqual(

            Maybe<T0> left,

            Maybe<T0> right
        )
        {

            return

                !AreEqual(

                    left,

                    right
                );
        }

        public int GetHashCode2()
        {

            if (

                !HasValue
            )
            {

                // Empties hash to 0, so the empty cases that Equals4 treats as equal share one
                // hash.
                return

                    0;
            }

            return

                ((object)Value).GetHashCode();
        }

        public string ToString2()
        {

            if (

                !HasValue
            )
            {

                return

                    string.Empty;
            }

            return

                ((object)Value).ToString();
        }
    }
}
