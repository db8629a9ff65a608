namespace AsyncStateMachines
{
    [System.Flags]
    internal enum ContentAccess
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// UpdatedContent is 6: ModifyExistingContent (2) plus bit 4, which has no own name.
        /// </summary>
        UpdatedContent = 6
    }
}
