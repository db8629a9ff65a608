namespace Core
{
    /// <summary>The one random source the sessions draw their ids from.</summary>
    internal static class RandomProvider
    {
        public static readonly System.Random RandomSource = new System.Random();
    }
}
