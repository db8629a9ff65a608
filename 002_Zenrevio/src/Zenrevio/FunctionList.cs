/*
 * A FileSite subtype built from an int or an ErrorCodes value, with empty text.
 */
namespace ZenreVio
{
    sealed class FunctionList : FileSite
    {
        public FunctionList(int code) : base(code, "")
        {
        }
        public FunctionList(FunctionDesigner.ErrorCodes code) : base(code, "")
        {
        }
    }
}
