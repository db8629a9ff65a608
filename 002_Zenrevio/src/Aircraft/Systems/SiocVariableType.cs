namespace Aircraft_Systems
{
    /// <summary>
    /// The values follow declaration order, and the trailing notes give how each kind is read and
    /// written.
    /// </summary>
    public enum SiocVariableType
    {
        NONE,//Plain SIOC variable, is returned as a double type
        TEXT,//Text SIOC variable, read it to get a number, write a number
        TEXTHEX,//Text SIOC variable, handled as double on both sides
        FSUIPCCOMPOUND,//Variable has been created by FSUIPC-Compound, read it to get a number
        DROPDOWN,//Read a double to get the selected line, write a double to select line
        SIOCVAR//Normal SIOC variable (not text)
    }
}
