/*
 * Defines tree nodes that carry a settable parent link and position, a boolean constant node with
 * exactly two shared instances, and a reference that pairs a node with a content value. All
 * setters store values without checks, so keeping Parent and Position consistent is up to the code
 * that builds the tree.
 */
namespace App.Naming
{
    abstract class TreeNode
    {
        private TreeNode
                parent;
        private int position;

        public abstract NodeKind
            Kind { get; }

        public TreeNode
                Parent
        {
            get
            {
                return
                parent;
            }
            set
            {
                parent = value;
            }
        }

        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
    }

    class BooleanConstant:
            ConstantNode
    {
        /// <summary>
        /// The constructor is private, so FalseValue and TrueValue are the only instances and are
        /// shared wherever a boolean constant is needed.
        /// </summary>
        public static readonly BooleanConstant
                FalseValue = new
                        BooleanConstant(false);

        public static readonly BooleanConstant
                TrueValue = new
                        BooleanConstant(true);

        private BooleanConstant(bool value) :
                base(value, NodeKind.Boolean)
        {
        }
    }

    /// <summary>
    /// Content and Node are set independently and both start as null, so either may be unset or
    /// unrelated to the other.
    /// </summary>
    class NodeReference
    {
        private NodeContent
                content;
        private TreeNode
                node;

        public NodeContent
                Content
        {
            get
            {
                return
                content;
            }
            set
            {
                content = value;
            }
        }

        public TreeNode
                Node
        {
            get
            {
                return
                node;
            }
            set
            {
                node = value;
            }
        }
    }
}
