/*
 * Built from an int or ErrorCodes code with empty text, like FunctionList. Its ToString names the
 * code through FunctionType's Value.
 */
namespace ZenreVio
{
    sealed class StreamCollection : FileSite
    {
        public StreamCollection(int code) : base(code, "")
        {
        }
        public StreamCollection(FunctionDesigner.ErrorCodes code) : base(code, "")
        {
        }
        public override string ToString()
        {
            return $"This stream collection is a {new FunctionType(Code).Value}";
        }
    }
}
