namespace Aircraft_Systems
{
    /// <summary>
    /// Option to show or hide a selection.
    /// </summary>
    enum PanelOptionState
    {
        /// <summary>
        /// HIDE is -1 so it sits apart from SHOW (0) and the numbered options 1 to 10.
        /// </summary>
        OPTION_HIDE = -1,
        OPTION_SHOW = 0,
        OPTION_01= 1,
        OPTION_02 = 2,
        OPTION_03 = 3,
        OPTION_04 = 4,
        OPTION_05 = 5,
        OPTION_06 = 6,
        OPTION_07 = 7,
        OPTION_08 = 8,
        OPTION_09 = 9,
        OPTION_10 = 10,
    }
}
