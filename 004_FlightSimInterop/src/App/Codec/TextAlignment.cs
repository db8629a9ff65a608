/*
 * Near, Center and Far alignment positions; Near is zero and so is the default.
 */
namespace App.Codec
{
    enum TextAlignment
    {
        Near,
        Center,
        Far
    }
}
