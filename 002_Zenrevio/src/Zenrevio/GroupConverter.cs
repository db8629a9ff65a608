/*
 * Settings subclass that reports the name "Auto Weather Downloader"; each construction stores
 * itself in the static field, so the newest instance is kept there.
 */
namespace ZenreVio
{
        internal sealed class GroupConverter : PcitureSettings
        {
                public override string getName => "Auto Weather Downloader";

                public GroupConverter()
                {
                        GroupConverter.keywordsCount = this;
                }

                public static GroupConverter keywordsCount = null;
        }
}
