/// <summary>
/// Flag set for where an alert shows. EICAS implicitly takes 2, so PRIMARY | EICAS is 3.
/// </summary>
[System.Flags]
internal enum AlertDisplayTarget
{
    PRIMARY = 1,

    EICAS,

    NONE = 0
}
