/*
 * Abstract base for nodes that report a TypeKind and carry a settable parent link and index.
 */
using System;

namespace App.Signaling
{
    abstract class TypedNode
    {
        private TypedNode parent;
        private int index;
        /// <summary>
        /// Each concrete subclass supplies its own kind.
        /// </summary>
        public abstract TypeKind Kind { get; }
        public TypedNode Parent { get => parent; set => parent = value; }
        public int Index { get => index; set => index = value; }
    }
}
