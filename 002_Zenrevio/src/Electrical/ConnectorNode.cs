/*
 * Gates power from one input element through a pair of outputs. OnRender picks which output to
 * follow. OnUpdate first passes on the input's power, then, unless the node is locked, replaces it
 * with the chosen output's state.
 */
using System.Runtime.CompilerServices;
using AlteLin;

namespace Electrical
{
    public class ConnectorNode : Element
    {
        private Element _input;
        private Element[] _outputs;
        private int _selected;
        private bool _locked;

        public bool IsLocked{[MethodImpl(MethodImplOptions.NoInlining)]get{return _locked;}[MethodImpl(MethodImplOptions.NoInlining)]set{_locked=value;}}
        /// <summary>
        /// Needs at least two outputs, since indexes 0 and 1 are read directly. It detaches the
        /// outputs from this node's children and this node from the input's children.
        /// </summary>
        public ConnectorNode(Element input, params Element[] outputs)
        {
            IsLocked=false;
            _input = input;
            _outputs = outputs;
            foreach (Element output in outputs)
            {
                RemoveChild(output);
            }
            input.RemoveChild(this);
        }

        public override void OnUpdate()
        {
            Energized = _input.Powered;
            SetOutput(Energized);
            if(IsLocked == false)
            {
                switch(_selected)
                {
                    case 0: Energized = _outputs[0].Powered; break;
                    // Selection 1 energizes when either output is powered; selection 0 follows
                    // output 0 alone.
                    default: Energized = _outputs[0].Powered || _outputs[1].Powered; break;
                }
            }
            SetOutput(Energized);
        }

        public override void OnRender()
        {
            if(IsLocked == false)
            {
                _selected = 0;
                if(_outputs[1].Powered) _selected = 1;
            }
        }

        public override string ToString2()
        {
            return "((" + this._input.ToString2() + ") && ((" + _outputs[0].ToString2() + ") || (" + _outputs[1].ToString2() + ")))";
        }
    }
}
