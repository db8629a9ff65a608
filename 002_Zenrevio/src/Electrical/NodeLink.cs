/*
 * Passes power one way from source to target. OnRender latches flow only when the source is
 * powered and the target is not, and the next OnUpdate energizes the link and outputs that latched
 * value.
 */
using AlteLin;
namespace Electrical
{
    public class NodeLink : Element
    {
        private Element _source;
        private Element _target;
        private bool _flowing;

        public NodeLink(Element source, Element target)
        {
            _source = source;
            _target = target;
            RemoveChild(source);
            target.RemoveChild(this);
        }

        public override void OnRender()
        {
            _flowing = _source.Powered && !_target.Powered;
        }

        public override void OnUpdate()
        {
            Energized = _flowing;
            SetOutput(_flowing);
        }

        public override string ToString2()
        {
            return null;
        }

    }
}
