namespace ZenreVio
{
    /// <summary>
    /// Passes an empty string as the second base argument for both constructors.
    /// </summary>
    sealed class FunctionList : FileSite
    {
        public FunctionList(int i) : base(i, "")
        {
        }
        public FunctionList(FunctionDesigner.ErrorCodes c) : base(c, "")
        {
        }
    }
}
