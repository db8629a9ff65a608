namespace ObdeTro.b737
{
    /// <summary>
    /// What a display unit of the 737 shows: the upper (captain, first officer) and lower units
    /// and their pages.
    /// </summary>
    public enum DisplayTypeEnum
    {
        UPPER_CAPT_OFF,
        UPPER_CAPT_EICAS,
        UPPER_CAPT_MWD,
        UPPER_CAPT_DUMMY_TEXT,
        UPPER_CAPT_DUMMY_TEXT2,
        UPPER_CAPT_DUMMY_TEXT3,
        UPPER_FO_MWD,
        UPPER_FO_DUMMY_TEXT,
        UPPER_FO_DUMMY_TEXT2,
        UPPER_FO_DUMMY_TEXT3,
        LOWER_CAPT_OFF,
        LOWER_CAPT_ND,
        LOWER_CAPT_WXR_MAIN,
        LOWER_CAPT_DUMMY_TEXT1
    }
}
