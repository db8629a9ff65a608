/*
 * Shared boolean constant nodes, each tagged with TypeKind.Boolean.
 */
using System;

namespace App.Signaling
{
    class BooleanNode : ConstantNode
    {
        // a boolean value
        public static readonly BooleanNode
                FalseValue = new BooleanNode(false),
                TrueValue = new BooleanNode(true);
        /// <summary>
        /// Private, so code outside this class reuses FalseValue and TrueValue instead of creating
        /// new nodes.
        /// </summary>
        private BooleanNode(bool value) : base(value, TypeKind.Boolean) { }
    }
}
