/*
 * Mutable holder pairing an Operand with a TypedNode through plain properties that do no
 * validation.
 */
namespace App.Signaling
{
    class OperandPair
    {
        private Operand first;
        private TypedNode second;

        public Operand First { get => first; set => first = value; }
        public TypedNode Second { get => second; set => second = value; }
    }
}
