/*
 * Draws a cockpit throttle panel from cropped bitmap layers, with two throttle levers, a stepped
 * spoiler lever and a nine-position lever that the user can drag or click. Remote data flows in
 * through ApplyRemoteData into interpolators. PullInterpolatedValues and each element's Attach
 * copy the smoothed values into the state that painting reads. OnPaint draws the base layer,
 * scaled to the control, then the trim marker, then the scene elements in base-image coordinates.
 * Pointer input goes through IHitTarget objects that write panel states back through the shared
 * DisplayForm client.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using BeldaLor;
using ObdeTro;

namespace Gauges {
    /// <summary>
    /// Every element coordinate below is in the 720x1080 space of the cropped base image, and
    /// scaleW/scaleH map it to the control's current size.
    /// </summary>
    internal sealed class ThrottlePanel : CockpitPanelBase {
        protected Bitmap BaseImage, BasePbImage, TrimImage;
        /// <summary>
        /// Only index 0 of each throttle frame array is filled, and LeverIndicator.Paint draws only
        /// that index.
        /// </summary>
        protected Bitmap[] ThrottleLeftFrames = new Bitmap[5], ThrottleRightFrames = new Bitmap[5];
        protected Bitmap[] FlapFrames, SpoilerFrames;

        private LeverIndicator[] speedbrakeLever;
        /// <summary>
        /// Holds the value last accepted by speedbrakeValue, and OnPaint passes it to TrimToY as
        /// the trim marker position.
        /// </summary>
        private double speedbrake;
        /// <summary>
        /// Integer form of the remote "speedbrake" value, which SpoilerGauge.solve_g buckets into a
        /// detent index.
        /// </summary>
        private int target;

        private Interpolator trimGauge = new Interpolator("trim", 0, 10, false);

        public ThrottlePanel() {
            DoubleBuffered = true;

            // Both base variants are cropped from the same 720-pixel-wide strip starting at x=600,
            // so they can be swapped in OnPaint without moving anything.
            BaseImage = Resources2.throttleBase.Clone(new Rectangle(600, 0, 720, 1080),
                                                      PixelFormat.Format32bppPArgb);
            BasePbImage = Resources2.throttleBasePB.Clone(new Rectangle(600, 0, 720, 1080),
                                                          PixelFormat.Format32bppPArgb);

            TrimImage = Resources2.trimpile0000.Clone(new Rectangle(678, 573, 564, 30),
                                                      PixelFormat.Format32bppPArgb);

            ThrottleLeftFrames[0] =
                Resources2.throttle0000.Clone(new Rectangle(788, 369, 166, 323),
                                              PixelFormat.Format32bppPArgb);
            ThrottleRightFrames[0] =
                Resources2.throttle0000.Clone(new Rectangle(955, 369, 166, 323),
                                              PixelFormat.Format32bppPArgb);

            FlapFrames = new Bitmap[] {
                Resources2.flaps0000.Clone(new Rectangle(1100, 67, 220, 820),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0001.Clone(new Rectangle(1100, 67, 220, 820),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0002.Clone(new Rectangle(1100, 67, 220, 820),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0003.Clone(new Rectangle(1100, 67, 220, 820),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0004.Clone(new Rectangle(1100, 67, 220, 820),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0005.Clone(new Rectangle(1100, 67, 220, 820),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0006.Clone(new Rectangle(1100, 67, 220, 820),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0007.Clone(new Rectangle(1100, 67, 220, 880),
                                           PixelFormat.Format32bppArgb),
                Resources2.flaps0008.Clone(new Rectangle(1100, 67, 220, 950),
                                           PixelFormat.Format32bppArgb),
            };

            SpoilerFrames = new Bitmap[] {
                Resources2.spoiler0000.Clone(new Rectangle(690, 0, 150, 750),
                                             PixelFormat.Format32bppArgb),
                Resources2.spoiler0001.Clone(new Rectangle(690, 0, 150, 750),
                                             PixelFormat.Format32bppArgb),
                Resources2.spoiler0002.Clone(new Rectangle(690, 0, 150, 750),
                                             PixelFormat.Format32bppArgb),
                Resources2.spoiler0003.Clone(new Rectangle(690, 0, 150, 750),
                                             PixelFormat.Format32bppArgb),
                Resources2.spoiler0004.Clone(new Rectangle(690, 0, 150, 750),
                                             PixelFormat.Format32bppArgb),
                Resources2.spoiler0005.Clone(new Rectangle(690, 0, 150, 750),
                                             PixelFormat.Format32bppArgb),
            };

            // Element 0 is the left lever (entity 789) and element 1 the right (entity 790).
            speedbrakeLever = new LeverIndicator[] {
                new LeverIndicator(ThrottleLeftFrames, this, true /* left */),
                new LeverIndicator(ThrottleRightFrames, this, false /* left */),
            };

            // Only the left lever carries the two-lever group, so the combined hit area is listed
            // once rather than twice.
            speedbrakeLever[0].ChainGroup = new LeverIndicator.LeverGroup(speedbrakeLever);

            AddElement(new SpoilerGauge(this), BaseImage.Size);
            AddElement(speedbrakeLever[0], BaseImage.Size);
            AddElement(speedbrakeLever[1], BaseImage.Size);
            AddElement(new SpeedbrakeGauge(this), BaseImage.Size);

            // The panel state of entity 799 is read in OnPaint to choose between the two base
            // images.
            AddInputEntity(GlobalEntityId.fromId(799));
            DisplayForm.instance.AddEntity(GlobalEntityId.fromId(422));

            // The click area is given in base-image coordinates and scaled against BaseImage.Size.
            HitTargets.Add(new ClickArea(
                GlobalEntityId.fromId(422),
                new Rectangle(70, 780, 185, 141),
                BaseImage.Size));
        }

        private int W => BaseImage.Width;
        private int H => BaseImage.Height;

        /// <summary>
        /// Ratio of control size to base image, e.g. a 360-pixel-wide control gives 360/720 = 0.5.
        /// </summary>
        private float scaleW => (float)Width / W;
        private float scaleH => (float)Height / H;

        /// <summary>
        /// The setter ignores changes that vanish at two decimals, for example 1.234 to 1.231, and
        /// in that case does not store the new value either. This avoids repaints for jitter.
        /// </summary>
        private double speedbrakeValue {
            get => speedbrake;
            set {
                if (Math.Round(value, 2) != Math.Round(speedbrake, 2)) {
                    speedbrake = value;
                    needsRedraw = true;
                }
            }
        }

        /// <summary>
        /// Marks the panel for redraw only when the integer value actually changes.
        /// </summary>
        private int speedbrakeCoarseness {
            get => target;
            set {
                if (value == target)
                    return;

                target = value;
                needsRedraw = true;
            }
        }

        /// <summary>
        /// Both levers and the trim interpolator are fed even when rd is null, but the coarseness
        /// is updated only for non-null data. The remote data object is cast to the BeldaLor type
        /// these interpolators accept.
        /// </summary>
        internal override void ApplyRemoteData(ObdeTro.RemoteData rd, EFIS[] efis, RouteData rda,
                                          TCASData td) {
            speedbrakeLever[0].FeedRemote(rd);
            speedbrakeLever[1].FeedRemote(rd);
            trimGauge.feed((BeldaLor.RemoteData)rd);

            if (rd != null)
                speedbrakeCoarseness = (int)rd.getDoubleOrZero("speedbrake");
        }

        /// <summary>
        /// Indicates whether this display wants painting.
        /// </summary>
        public override bool IsActive() =>
                DisplayForm.instance.FptVisible;

        /// <summary>
        /// Copies the smoothed trim value into speedbrakeValue, which applies the two-decimal
        /// redraw filter before OnPaint uses it.
        /// </summary>
        internal override void PullInterpolatedValues() {
            speedbrakeValue = trimGauge.value;
        }

        internal override DisplayContainer.PanelFlags GetPanelKind() =>
            DisplayContainer.PanelFlags.Displayed | DisplayContainer.PanelFlags.Highlighted;

        /// <summary>
        /// Linear map from trim to a vertical pixel in base coordinates: trim 0 gives 575, trim 15
        /// gives 676 and trim -15 gives 474.
        /// </summary>
        internal float TrimToY(double trim) => (float)(575 + trim / 15 * 101);

        protected override void OnPaint(PaintEventArgs e) {
            var graphics = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(graphics);

            // A state of exactly 1 selects the alternate base image, while null or any other value
            // keeps the normal one.
            int? pbState = DisplayForm.instance.client.GetPanelState(GlobalEntityId.fromId(799));

            // Only the invalidated clip is redrawn, and its source rectangle is found by dividing
            // by the scale. For example, with scaleW 0.5 a clip starting at x=100 reads from
            // source x=200.
            graphics.DrawImage(pbState == 1 ? BasePbImage : BaseImage,
                               e.ClipRectangle,
                               e.ClipRectangle.Left / scaleW, // source-x
                               e.ClipRectangle.Top / scaleH, // source-y
                               e.ClipRectangle.Width / scaleW,
                               e.ClipRectangle.Height / scaleH,
                               GraphicsUnit.Pixel);
            // From here the trim image is drawn in unscaled base-image coordinates.
            graphics.ScaleTransform(scaleW, scaleH);

            graphics.DrawImage(TrimImage, 80, TrimToY(speedbrake));

            // The transform is reset before DrawElements, which receives the base size to do its
            // own scaling.
            graphics.ResetTransform();

            DrawElements(graphics, BaseImage.Size);
            graphics.ResetTransform();
        }

        /// <summary>
        /// One throttle lever. While the user drags it, it shows dragValue; otherwise it shows
        /// lastValue, which Attach keeps in step with its interpolator.
        /// </summary>
        private sealed class LeverIndicator : SceneElement {
            private Bitmap[] imageSet;
            private Interpolator interpolator;
            private ThrottlePanel owner;

            private bool isLeft;

            internal bool IsSuspended;

            private double dragValue;
            private double lastValue;

            /// <summary>
            /// Group holding only this lever, so each lever can be dragged on its own as well as
            /// through ChainGroup.
            /// </summary>
            private LeverGroup selfGroup;

            internal LeverGroup ChainGroup;

            internal LeverIndicator(Bitmap[] imageSet, ThrottlePanel owner, bool isLeft) {
                this.imageSet = imageSet;
                this.owner = owner;
                this.isLeft = isLeft;

                selfGroup = new LeverGroup(new LeverIndicator[] { this });
                // Separate interpolators for the two levers, keyed 0 and 1.
                interpolator = new Interpolator("throttle", isLeft ? 0 : 1, 200, false);
            }

            private GlobalEntityId EntityId => GlobalEntityId.fromId(isLeft ? 789 : 790);

            internal override IEnumerable<GlobalEntityId> EnumerateEntityIds() {
                yield return EntityId;
            }

            /// <summary>
            /// The image is drawn at the same x as these bounds. The hit areas are narrower slices
            /// computed in LeverGroup.GetScaledBounds.
            /// </summary>
            internal override Rectangle Bounds {
                get {
                    return new Rectangle(isLeft ? 190 : 358, 67, 170, 745);
                }
            }

            /// <summary>
            /// The own group is yielded before the shared group.
            /// </summary>
            internal override IEnumerable<IHitTarget> EnumerateChildren() {
                yield return selfGroup;
                if (ChainGroup != null)
                    yield return ChainGroup;
            }

            private double value => IsSuspended ? dragValue : lastValue;

            internal override void Paint(Graphics graphics) {
                float x = isLeft ? 190 : 358;

                graphics.DrawImage(imageSet[0], x, (float)yOfValue(value));
            }

            /// <summary>
            /// Skipped while a drag is in progress, so remote updates do not fight the pointer.
            /// Changes of 0.03 or less are not copied, which keeps the lever still on small jitter.
            /// A larger change also marks this lever's entity as active on the sink.
            /// </summary>
            internal override void Attach(CommandSink ur) {
                if (IsSuspended)
                    return;

                var newValue = interpolator.value;
                if (Math.Abs(newValue - lastValue) > 0.03) {
                    ur.ActiveEntityId = EntityId;
                    lastValue = newValue;
                }
            }

            /// <summary>
            /// Number of base-image pixels the lever moves over its full 0 to 100 range.
            /// </summary>
            internal int TravelLength => 420;

            // map {0.0, ..., 100.0} to the actual height of the control
            private double yOfValue(double level) {
                if (level < 0)
                    level = 0;
                else if (level > 100)
                    level = 100;

                return 485 - TravelLength * level / 100;
            }

            internal void FeedRemote(ObdeTro.RemoteData rd) {
                interpolator.feed((BeldaLor.RemoteData)rd);
            }

            /// <summary>
            /// Hit target that moves one or more levers as a unit. level holds the starting average
            /// that drag deltas are applied to.
            /// </summary>
            internal sealed class LeverGroup : IHitTarget {
                private LeverIndicator[] levers;

                private double level;

                internal LeverGroup(params LeverIndicator[] levers) {
                    this.levers = levers;
                }

                /// <summary>
                /// Must run before HandleInput, since drags are measured from the level it stores.
                /// Suspended levers contribute their drag value and the others their last value.
                /// </summary>
                public void ComputeAverage() {
                    level = levers.Average(lever => lever.value);
                }

                /// <summary>
                /// Commits each lever's rounded drag value to its interpolator, then clears
                /// suspension so Attach resumes tracking the interpolator.
                /// </summary>
                public void ApplyGroup() {
                    foreach (var lever in levers)
                        lever.interpolator.set((int)Math.Round(lever.dragValue));

                    foreach (var lever in levers)
                        lever.IsSuspended = false;
                }

                /// <summary>
                /// Converts the pointer's vertical delta into lever percent, using 420 pixels for
                /// 100%. For example, starting at level 50, deltaY=42 gives 50 - 42*100/420 = 40.
                /// Moving up gives a negative deltaY and raises the level.
                /// </summary>
                public void HandleInput(PointerArgs ur) {
                    foreach (var lever in levers)
                        lever.IsSuspended = true;

                    double newLevel = level - ur.deltaY * 100f / levers[0].TravelLength;
                    if (newLevel < 0)
                        newLevel = 0;
                    else if (newLevel > 100)
                        newLevel = 100;

                    foreach (var lever in levers)
                        lever.dragValue = newLevel;

                    // The 0 to 100 level is rescaled to 0 to 255 for the interpolators and panel
                    // state, e.g. 40 becomes round(102.0) = 102.
                    var level_z = (int)Math.Round(2.55 * newLevel);

                    foreach (var lever in levers)
                        lever.interpolator.set(level_z);

                    // Every entity in the group is listed as linked and then updated with the same
                    // value, sent on to the sim.
                    ur.linkMovements = levers.Select(lever => lever.EntityId).ToArray();

                    foreach (var sibling in ur.linkMovements) {
                        DisplayForm.instance.client.UpdatePanelState(
                            sibling, level_z, true /* sendToSim */);
                    }
                }

                /// <summary>
                /// Hit areas are slices of the left lever's bounds (x 190, width 170). The single
                /// left lever covers x 190 to 290, and the single right lever x 358+70 = 428 to
                /// 528. The pair covers x 295 to 425, the strip between them. All values are
                /// multiplied by the current scale.
                /// </summary>
                public RectangleF GetScaledBounds(DisplayBase display) {
                    float sx = levers[0].owner.scaleW;
                    float sy = levers[0].owner.scaleH;
                    Rectangle bounds = levers[0].Bounds;

                    if (levers.Length == 1) {
                        if (levers[0].isLeft)
                            return new RectangleF(bounds.X * sx, bounds.Y * sy,
                                                  (bounds.Width - 70) * sx, bounds.Height * sy);
                        return new RectangleF((bounds.X + 70) * sx, bounds.Y * sy,
                                              (bounds.Width - 70) * sx, bounds.Height * sy);
                    }

                    return new RectangleF((bounds.X + 70 + 35) * sx, bounds.Y * sy,
                                          (bounds.Width - 70 + 30) * sx, bounds.Height * sy);
                }
            }
        }

        /// <summary>
        /// Nine-position lever tied to panel entity 464, drawn from FlapFrames by the entity's
        /// current state.
        /// </summary>
        private sealed class SpeedbrakeGauge : SceneElement, IHitTarget {
            private ThrottlePanel owner;

            internal SpeedbrakeGauge(ThrottlePanel owner) {
                this.owner = owner;
            }

            internal override Rectangle Bounds {
                get {
                    return new Rectangle(530, 67, 140, 950);
                }
            }

            internal override IEnumerable<IHitTarget> EnumerateChildren() {
                yield return this;
            }

            /// <summary>
            /// No aggregate state to prepare or commit, so these IHitTarget members do nothing.
            /// </summary>
            public void ComputeAverage() { }

            public void ApplyGroup() { }

            /// <summary>
            /// Reads the current position from the client and treats a missing state as 0.
            /// </summary>
            private int level_z {
                get {
                    int? mobiLevel = DisplayForm.instance.client
                            .GetPanelState(GlobalEntityId.fromId(464));
                    if (mobiLevel == null)
                        return 0;
                    return (int)mobiLevel;
                }
            }

            /// <summary>
            /// Maps the clicked height to the nearest of nine evenly spaced positions across the
            /// 950-pixel bounds. For example, y=542 in base coordinates gives round(8*475/950) = 4.
            /// The state is sent to the sim only when it differs from the current one.
            /// </summary>
            public void HandleInput(PointerArgs ur) {
                float y = ur.y / owner.scaleH;
                int level = (int)Math.Round((double)(8f * (y - Bounds.Top) / Bounds.Height));
                if (level < 0)
                    level = 0;
                else if (level > 8)
                    level = 8;

                if (level != level_z)
                    DisplayForm.instance.client.UpdatePanelState(GlobalEntityId.fromId(464), level, true);
            }

            internal override void Paint(Graphics graphics) {
                // The frame is drawn 30 pixels left of the hit bounds' x.
                graphics.DrawImage(owner.FlapFrames[level_z], 500, 67);
            }

            internal override IEnumerable<GlobalEntityId> EnumerateEntityIds() {
                yield return GlobalEntityId.fromId(464);
            }

            public RectangleF GetScaledBounds(DisplayBase display) {
                float sx = owner.scaleW;
                float sy = owner.scaleH;
                return new RectangleF(Bounds.X * sx, Bounds.Y * sy, Bounds.Width * sx, Bounds.Height * sy);
            }
        }

        /// <summary>
        /// Six-detent spoiler lever. coordinates_g holds the detent heights within the bounds, and
        /// steps holds the value sent for each detent.
        /// </summary>
        private sealed class SpoilerGauge : SceneElement, IHitTarget {
            private ThrottlePanel owner;

            private int[] coordinates_g = { 288, 339, 400, 456, 541, 628 };
            private int[] steps = { 0, 1, 64, 128, 200, 255 };

            internal SpoilerGauge(ThrottlePanel owner) {
                this.owner = owner;

                // Registers the two entities that Attach polls.
                DisplayForm.instance.AddEntity(GlobalEntityId.fromId(895));
                DisplayForm.instance.AddEntity(GlobalEntityId.fromId(669));
            }

            internal override Rectangle Bounds {
                get {
                    return new Rectangle(90, 0, 140, 750);
                }
            }

            internal override IEnumerable<IHitTarget> EnumerateChildren() {
                yield return this;
            }

            public void ComputeAverage() { }

            public void ApplyGroup() { }

            /// <summary>
            /// Index of the first step that is at least the current coarseness. For example, 0
            /// gives 0, 1 gives 1, 100 gives 3 (step 128), and anything above 255 gives 5.
            /// </summary>
            private int solve_g {
                get {
                    for (int i = 0; i < steps.Length; i++)
                        if (owner.speedbrakeCoarseness <= steps[i])
                            return i;

                    return steps.Length - 1;
                }
            }

            /// <summary>
            /// Picks the detent nearest the click by comparing against the integer midpoints
            /// between neighbours. For a relative y of 370, the midpoints are 313, 369 and 428, so
            /// the loop stops at index 2 and sends step 64. Updates are not sent on to the sim and
            /// are skipped when the detent is unchanged.
            /// </summary>
            public void HandleInput(PointerArgs ur) {
                float y = ur.y / owner.scaleH;
                y -= Bounds.Top;

                int index = 0;
                for (; index < coordinates_g.Length - 1; index++) {
                    int middle = (coordinates_g[index + 1] - coordinates_g[index]) / 2 + coordinates_g[index];
                    if (y < middle)
                        break;
                }

                if (index != solve_g)
                    DisplayForm.instance.client.UpdatePanelState(GlobalEntityId.fromId(793), steps[index], false);
            }

            internal override void Paint(Graphics graphics) {
                graphics.DrawImage(owner.SpoilerFrames[solve_g], 90, 0);
            }

            internal override IEnumerable<GlobalEntityId> EnumerateEntityIds() {
                yield return GlobalEntityId.fromId(793);
            }

            public RectangleF GetScaledBounds(DisplayBase display) {
                float sx = owner.scaleW;
                float sy = owner.scaleH;
                return new RectangleF(Bounds.X * sx, Bounds.Y * sy, Bounds.Width * sx, Bounds.Height * sy);
            }

            /// <summary>
            /// A nonzero state on 669 forces the top step (255) unless it is already at index 5,
            /// and the early return gives this check priority. Otherwise, a nonzero state on 895
            /// forces step 0 unless it is already at index 0.
            /// </summary>
            internal override void Attach(CommandSink ur) {
                int? gear_up = DisplayForm.instance.client
                        .GetPanelState(GlobalEntityId.fromId(669));
                if (gear_up != null && gear_up != 0 && solve_g != 5) {
                    DisplayForm.instance.client.UpdatePanelState(GlobalEntityId.fromId(793), 255, false);
                    return;
                }

                int? gear_down = DisplayForm.instance.client
                        .GetPanelState(GlobalEntityId.fromId(895));
                if (gear_down != null && gear_down != 0 && solve_g != 0) {
                    DisplayForm.instance.client.UpdatePanelState(GlobalEntityId.fromId(793), 0, false);
                }
            }
        }
    }
}
