namespace CyvoTor
{
    /// <summary>
    /// The panel texts, looked up by key as _("276F"). Their texts are in no file: each lookup
    /// gives the key itself.
    /// </summary>
    public static class PanelTexts
    {
        public static string _(string key)
        {
            return key;
        }
    }
}
