public interface ElementLink
{
    bool IsEnabled();
    ElementLinkBase GetState();
}
