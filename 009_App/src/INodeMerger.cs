/// <summary>
/// Extends INodeLink with merging into a target link and a string label transform.
/// </summary>
internal interface INodeMerger : INodeLink
{
    void MergeInto(
                INodeLink target
                );
    string TransformLabel(string label);
}
