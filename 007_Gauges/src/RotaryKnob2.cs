/*
 * Draws a rotary knob whose rotation angle reflects a panel-state index and lets pointer drags or
 * clicks change that index. The state lives in the shared client: reads go through GetPanelState,
 * and changes are sent with UpdatePanelState. A drag maps pointer distance to a fractional
 * position among the angles sorted ascending. While dragging or settling, Paint interpolates the
 * angle between neighbouring stops. After release, each Attach call nudges the fractional position
 * toward the nearest stop until it lands exactly. ResetPosition sets the baseline a later drag
 * measures from.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    /// <summary>
    /// Positions hold angles in state-index order, while sortedPositions holds the same angles
    /// ascending, so dragging always turns the knob in one direction regardless of how the states
    /// are numbered.
    /// </summary>
    class RotaryKnob2 : SceneElement, CockpitPanelBase.IHitTarget
    {
        private static Bitmap defaultKnobImage;

        protected int centerX;
        protected int centerY;
        private float[] positions;
        private float[] sortedPositions;
        private GlobalEntityId entityId;
        protected Size knobSize;
        private bool horizontalDrag;
        private double dragValue;
        private double dragStart;
        private Bitmap customImage;
        private Rectangle bounds;
        private bool settling;
        /// <summary>
        /// Holds -1 when no index has been sent during the current drag.
        /// </summary>
        private int lastSentIndex = -1;
        private bool dragging;

        public RotaryKnob2(int centerX, int centerY, Size knobSize, GlobalEntityEnum entityId,
            params float[] positions)
            : this(centerX, centerY, knobSize, entityId, false, null, positions)
        {
        }

        public RotaryKnob2(int centerX, int centerY, Size knobSize, GlobalEntityEnum entityId,
            bool horizontalDrag, params float[] positions)
            : this(centerX, centerY, knobSize, entityId, horizontalDrag, null, positions)
        {
        }
        /// <summary>
        /// Pointer units per sorted step, so with 50 a DeltaY of 120 moves dragValue by 2.4 stops.
        /// </summary>
        protected int dragSensitivity = 50;

        public RotaryKnob2(int centerX, int centerY, Size knobSize, GlobalEntityEnum entityId,
            bool horizontalDrag, Bitmap image, params float[] positions)
        {
            // The default knob image is cut from the sprite sheet once and shared by every
            // instance.
            if (defaultKnobImage == null)
            {
                defaultKnobImage = Resources2.knobmap_supermip.Clone(
                    new Rectangle(1059, 89, 170, 170), Resources2.knobmap_supermip.PixelFormat);
            }
            this.centerX = centerX;
            this.centerY = centerY;
            customImage = image;
            this.positions = positions;
            this.entityId = GlobalEntityId.fromId((int) entityId);
            this.knobSize = knobSize;
            sortedPositions = positions.OrderBy(p => p).ToArray();
            this.horizontalDrag = horizontalDrag;

            // The hit bounds are a square of the image's larger side, centred on the knob.
            var extent = KnobImage.Width > KnobImage.Height ? KnobImage.Width : KnobImage.Height;
            bounds = new Rectangle(
                centerX - extent / 2,
                centerY - extent / 2,
                extent,
                extent);
        }
        internal virtual Bitmap KnobImage
        {
            get { return customImage ?? defaultKnobImage; }
        }

        internal override Rectangle Bounds
        {
            get { return bounds; }
        }

        private int CurrentIndex
        {
            get
            {
                int? index = DisplayForm.instance.client.GetPanelState(entityId);
                if (index == null)
                {
                    return 0;
                }
                return index.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Clamps dragValue to the range from 0 to the last sorted index, so overshooting a drag
        /// holds the knob at an end stop.
        /// </summary>
        private double ClampedPosition
        {
            get
            {
                var value = dragValue;
                if (value < 0)
                {
                    value = 0;
                }
                else if (value >= sortedPositions.Length - 1)
                {
                    value = sortedPositions.Length - 1;
                }
                return value;
            }
        }

        protected float Angle
        {
            get
            {
                float angle = 0;
                if (dragging || settling)
                {
                    var v = ClampedPosition;
                    // The integer part of the position picks the lower stop, and the fraction d
                    // eases toward the next stop. The first half of the gap uses reverseSigmoid
                    // scaled to half the gap. The second half starts at the midpoint and adds
                    // sigmoid scaled to the other half.
                    angle = sortedPositions[(int) v];
                    var d = v - (int) v;
                    if (d > 0)
                    {
                        var delta = sortedPositions[(int) v + 1] - angle;
                        if (d <= 0.5)
                        {
                            angle += (float) (BeldaLor.util.reverseSigmoid(d * 2, 100) * delta / 2);
                        }
                        else
                        {
                            angle += (float) (0.5 + (BeldaLor.util.sigmoid((d - 0.5) * 2, 100) / 2)) * delta;
                        }
                    }
                }
                else
                {
                    var ix = CurrentIndex;
                    // If the state index is past the end of positions, the angle stays 0.
                    if (positions != null && positions.Length > ix)
                    {
                        angle = positions[ix];
                    }
                }
                return angle;
            }
        }

        internal override void Attach(CockpitPanelBase.CommandSink sink)
        {
            if (dragging)
            {
                return;
            }
            // A fractional part of zero means the knob rests on a stop, so settling ends.
            var v = ClampedPosition;
            var d = v - (int) v;
            settling = d != 0;
            if (!settling)
            {
                return;
            }
            // Each call moves 0.2 toward the nearer stop. Tracing dragValue 2.3: it becomes 2.1,
            // then 1.9. At that point d would be -0.1, so it is rounded to 2, and the next call
            // sees d = 0.
            var delta = 0.2;
            if (d <= 0.5)
            {
                delta = -delta;
            }
            dragValue += delta;
            d += delta;
            if (d < 0 || d > 1)
            {
                dragValue = Math.Round(dragValue);
            }
            // Sends the state only when the rounded stop differs from the current state.
            var value = ToPositionIndex((int) Math.Round(dragValue));
            if (value != CurrentIndex)
            {
                DisplayForm.instance.client.UpdatePanelState(entityId, value, false);
            }
            sink.ActiveEntityId = entityId;
        }

        internal override void Paint(Graphics g)
        {
            float angle = Angle;
            // Saving and restoring the graphics state keeps the translation and rotation, in
            // degrees, from affecting later drawing.
            GraphicsState state = g.Save();
            g.TranslateTransform(centerX, centerY);

            if (angle != 0)
            {
                g.RotateTransform(angle);
            }
            g.DrawImage(KnobImage, -KnobImage.Width / 2, -KnobImage.Height / 2);

            g.Restore(state);
        }

        internal override IEnumerable<GlobalEntityId> EnumerateEntityIds()
        {
            yield return this.entityId;
        }

        internal override IEnumerable<CockpitPanelBase.IHitTarget> EnumerateChildren()
        {
            yield return this;
        }

        /// <summary>
        /// These two methods translate between state order and sorted order by matching angle
        /// values. When angles are duplicated, the first match wins.
        /// </summary>
        private int ToSortedIndex(int positionIndex)
        {
            return Array.IndexOf(sortedPositions, positions[positionIndex]);
        }

        private int ToPositionIndex(int sortedIndex)
        {
            return Array.IndexOf(positions, sortedPositions[sortedIndex]);
        }

        public void ResetPosition()
        {
            dragging = false;
            lastSentIndex = -1;
            // Sets both the baseline and the current value to the sorted slot of the current
            // state, so the next drag starts from where the knob shows.
            dragValue = dragStart = ToSortedIndex(CurrentIndex);
        }

        public void StepForward()
        {
            // A step arriving while dragging only ends the drag and does not advance the state.
            if (dragging)
            {
                dragging = false;
                return;
            }
            int value;
            int length;
            var index = DisplayForm.instance.client.GetPanelState(entityId);
            value = index != null ? index.GetValueOrDefault() : 0;
            length = positions.Length;
            // Advances in state order and wraps, so with three positions state 2 goes to 0.
            if (++value >= length)
            {
                value = 0;
            }
            DisplayForm.instance.client.UpdatePanelState(entityId, value, false);
        }

        public virtual RectangleF GetScaledBounds(DisplayBase display)
        {
            // Maps knob-space coordinates onto the display. With knobSize 1000 wide and display
            // 2000 wide the scale is 2, so an image 120 wide centred at x 100 gives x 80 and width
            // 240.
            var wscale = (float) display.Width / knobSize.Width;
            var hscale = (float) display.Height / knobSize.Height;
            return new RectangleF((centerX - KnobImage.Width / 2) * wscale,
                (centerY - KnobImage.Height / 2) * hscale,
                wscale * KnobImage.Width, hscale * KnobImage.Height);
        }

        public virtual void HandleInput(CockpitPanelBase.PointerArgs args)
        {
            dragging = true;
            dragValue = dragStart + (double) (horizontalDrag ? args.DeltaX : args.DeltaY) / dragSensitivity;
            var v = (int) Math.Round(ClampedPosition);
            var newIndex = ToPositionIndex(v);
            // Checking lastSentIndex keeps repeated move events from resending the same index
            // before the client state reflects it.
            if (newIndex != CurrentIndex && newIndex != lastSentIndex)
            {
                lastSentIndex = newIndex;
                DisplayForm.instance.client.UpdatePanelState(entityId, newIndex, false);
            }
            args.ActiveEntityId = entityId;
        }
    }
}
