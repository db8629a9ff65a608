namespace App.Codec
{
    internal interface IStringTransformer
    {
        string EncodeName(string name);

        string DecodeName(string name);
    }
}
