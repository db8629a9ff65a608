using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AlteLin;

namespace XmlSerialization
{
    /// <summary>
    /// A class containing a function returning an object, whose value is bound either as text or as a boolean value.
    /// </summary>
    public class ElementQuery : Formatter
    {
        /// <summary>
        /// Returns the raw value; the binding casts it to string or bool, so a value of another
        /// type fails with an invalid cast.
        /// </summary>
        public delegate Object ValueProvider ();

        /// <summary>
        /// The element name to be used when serializing. May be <c>null</c>, in which case child elements will not be wrapped, cf. <see cref="ElementQuery(string,bool,ValueProvider)"/>.
        /// </summary>
        private readonly string                     name;
        /// <summary>
        /// The source function.
        /// </summary>
        private readonly ValueProvider              sourceFunction;
        /// <summary>
        /// The value bindings of this element, or null if the element was constructed from a list of names.
        /// </summary>
        private readonly IXmlConfigurable[]         bindings;
        /// <summary>
        /// If true, the value of the source function is bound as text; otherwise it is bound as a boolean.
        /// </summary>
        private readonly bool                       wrapChildren;

        /// <summary>
        /// Optional text supplied at construction.
        /// </summary>
        private readonly String                     text;
        /// <summary>
        /// The initial capacity of the list <see cref="Evaluate"/> builds.
        /// </summary>
        private readonly int              initialCapacity;
        //Extra attributes supplied at construction.
        private readonly XAttribute[]     extraAttributes;

        /// <summary>
        /// A list of names of elements to produce.
        /// </summary>
        private readonly String[] names;

        /// <summary>
        /// Plain constructor.
        /// </summary>
        ///<param name="wrapped">A function providing a value to be serialized.</param>
        ///<param name="wrapChildren">Whether the value is bound as text (true) or as a boolean (false).</param>
        ///<param name="name">A name to assign to the serialized objects, if any are created.</param>
        public ElementQuery(string name, bool wrapChildren, ValueProvider wrapped)
            : this(name, wrapChildren, null, 1 + 8*8, wrapped)
        { }

        /// <summary>
        /// Like <see cref="ElementQuery(string,bool,ValueProvider)"/>, additionally setting the whitespace mode of the value binding.
        /// </summary>
        public ElementQuery(string name, bool wrapChildren, int spacePreserve, ValueProvider wrapped)
                : this(name, wrapChildren, null, 1 + 8*8, wrapped, spacePreserve) { }
        /// <summary>
        /// This constructor lets the caller give the text and initial list capacity, and attaches extra attributes.
        /// </summary>
        public ElementQuery(string name, bool wrapChildren, string toString, int initListCapacity, ValueProvider wrapped,
                                               params XAttribute[] extra_behaviors)
                : this(name, wrapChildren, toString, initListCapacity, wrapped, default(int?), extra_behaviors) { }
        /// <summary>
        /// Full constructor. When <paramref name="extra_behavior_space_preserve"/> has a value, it sets the whitespace mode of the value binding.
        /// </summary>
        public ElementQuery(string name, bool wrapChildren, string toString, int initListCapacity,
              ValueProvider wrapped, int? extra_behavior_space_preserve, params XAttribute[] extra_behaviors)
        {
            this.name = name;
            sourceFunction = wrapped;
            text = toString;
            this.wrapChildren = wrapChildren;
            initialCapacity = initListCapacity;
            extraAttributes = extra_behaviors;

            // Exactly one binding is made, so index 0 below always exists for this constructor.
            if (wrapChildren) {
                bindings = new IXmlConfigurable[] {
                    new BoundValue<String>( () => {return (String)sourceFunction();} )
                };
            } else {
                // Casting to bool unboxes, so a null return from the source function throws when
                // the binding reads it.
                bindings = new IXmlConfigurable[] {
                    new BoundValue<bool>( () => {return (bool)sourceFunction();} )
                };
            }
            //Whitespace mode of the value binding, if one was given.
            if (extra_behavior_space_preserve.HasValue) this.bindings[0].SpacePreserve = extra_behavior_space_preserve.Value;
        }

        /// <summary>
        /// Alternative, highly compact, but not as flexible constructions of the class.  The word "API" in constructors stands for "alternative
        /// public interface".
        /// </summary>
        ///<param name="source">A list of sources to serialize.  The name of the first one is used as the element name.</param>
        public ElementQuery(params TextBinding[] source)
        {
            // The first binding's key becomes the element name; an empty array throws here, and
            // sourceFunction, extraAttributes and names stay null.
            name = source[0].Key;
            wrapChildren  = true;
            text = null;
            initialCapacity  = 1 + 8*8;
            bindings = source;
        }
        /// <summary>
        /// Alternative, highly compact, and limited construction of the class.
        /// </summary>
        ///<param name="names">Names of elements to be produced.</param>
        public ElementQuery(params String[] names)
        {
            // The element name is empty, so Evaluate yields the named elements unwrapped rather
            // than packed into one parent.
            this.names = names;
            initialCapacity = 1 + 8*8;
            // An empty name, not null, is what makes Evaluate skip the wrapper element.
            name = String.Empty;
            wrapChildren  = true;
        }

        public IEnumerable<XElement> Evaluate()
        {
            // Only elements from names are put in the list; bindings, text and extraAttributes are
            // not read here, so from the other constructors the output is just the wrapper
            // element, or nothing when the name is null or empty.
            List<XElement> result = new List<XElement>(initialCapacity);
            XElement toadd = null;
            // A null or empty name means no wrapper; with a name the result is always a single
            // element, empty when there are no names.
            if (!String.IsNullOrEmpty(name)) toadd = new XElement(name);

            if (names!=null) {
                // Names are used in order, and duplicates give duplicate elements; a null or empty
                // entry throws from XElement.
                foreach (String n in names) result.Add(new XElement(n));
            }

            // Without a wrapper each element is yielded on its own, so no names gives an empty
            // sequence.
            if (toadd==null) {
                foreach (XElement x in result) yield return x;
            } else {
                //Pack everything up into one element and return it.
                foreach (XElement x in result) toadd.Add(x);
                // Every enumeration builds new elements, so results from different enumerations
                // share no nodes.
                yield return toadd;
            }
        }
    }
}
