/*
 * Exposes the navigation display's drawing inputs as properties that store into backing fields of
 * this partial class and set needsRedraw when a new value differs enough from the stored one.
 * Double values are compared after rounding to a precision chosen per property, so changes below
 * that precision are dropped and the old value is kept. Several setters also treat NaN over NaN as
 * no change. Arrays and words are compared with ==, and the two waypoint arrays use their own
 * tests on contents or length. A few read-only members derive values from Efis and the cockpit
 * setup items, and two methods pass map and TCAS data on to routeRenderer.
 */
namespace Gauges
{
    using System;
    using ObdeTro;
    using System.Drawing.Drawing2D;
    using System.ServiceModel;
    using System.Windows.Forms;


internal sealed partial class NavigationDisplay : DisplayBase
{
    public BeldaLor.Zentenor429.DataFlags HeadingStatus
    {
        get
        {
            return flags;
        }
        set
        {
            // Compares through its own getter, so this is a test against flags; assigning the same
            // flags value returns before needsRedraw is touched.
            if (HeadingStatus == value)
                return;
            flags = value;
            needsRedraw = true;
        }
    }

    internal bool IsBlinkEnabled
    {
        get
        {
            return isAntialiased;
        }
        set
        {
            if (value == isAntialiased)
                return;
            isAntialiased = value;
            needsRedraw = true;
        }
    }

    /// <summary>
    /// Unlike its neighbours, the setter stores the value without setting needsRedraw, so a change
    /// here alone never asks for a repaint.
    /// </summary>
    internal bool IsReady
    {
        get
        {
            return isRounded;
        }
        set
        {
            isRounded = value;
        }
    }

    internal bool HideTickMarks
    {
        get
        {
            return isActive;
        }
        set
        {
            if (value == isActive)
                return;
            isActive = value;
            needsRedraw = true;
        }
    }

    internal bool ShowTrafficLabels
    {
        get
        {
            return isPressed;
        }
        set
        {
            if (value == isPressed)
                return;
            isPressed = value;
            needsRedraw = true;
        }
    }

    internal bool ShowWaypoints
    {
        get
        {
            return isHovered;
        }
        set
        {
            if (value == isHovered)
                return;
            isHovered = value;
            needsRedraw = true;
        }
    }

    internal bool IsLocActive
    {
        get
        {
            return isDirty;
        }
        set
        {
            if (value == isDirty)
                return;
            isDirty = value;
            needsRedraw = true;
        }
    }

    internal bool GlideSlopeActive
    {
        get
        {
            return isAnimating;
        }
        set
        {
            if (value == isAnimating)
                return;
            isAnimating = value;
            needsRedraw = true;
        }
    }

    internal bool IsLeftFmc
    {
        get
        {
            return isAnimated;
        }
        set
        {
            if (value == isAnimated)
                return;
            isAnimated = value;
            needsRedraw = true;
        }
    }

    internal double Range
    {
        get
        {
            return tickSpacing;
        }
        set
        {
            // Both sides are rounded to whole numbers with .NET's default to-even rounding. A
            // stored 10.2 and a new 10.4 both give 10, so the setter returns and 10.2 is kept.
            // Also 2.5 rounds to 2, so a change from 2.5 to 1.6 (which rounds to 2) is ignored.
            if (Math.Round(tickSpacing) == Math.Round(value))
                return;
            tickSpacing = value;
            needsRedraw = true;
        }
    }

    internal double MapOffset
    {
        get
        {
            return alarmThreshold;
        }
        set
        {
            if (Math.Round(alarmThreshold) == Math.Round(value))
                return;
            // The value is stored on any whole-number change, but a repaint is requested only for
            // some display states.
            alarmThreshold = value;
            // Redraws when DisplayMode is 4, or when Efis is non-null, its first map option is on,
            // its mode is not PLN, and it is not both in centerMode and APP mode. For example, APP
            // mode with centerMode on does not redraw unless DisplayMode is 4.
            if (CloudLayerRenderer.DisplayMode == 4 || (Efis != null && (Efis.mapOptions[0] && Efis.mode != ObdeTro.EFIS.EfisModeEnum.PLN && ((!Efis.centerMode || Efis.mode != ObdeTro.EFIS.EfisModeEnum.APP)))))
                needsRedraw = true;
        }
    }

    internal double BaroCorrection
    {
        get
        {
            return lastUpdateTime;
        }
        set
        {
            // Three-decimal comparison: a stored 29.9204 and a new 29.9201 both round to 29.920,
            // so the update is dropped.
            if (Math.Round(lastUpdateTime, 3) == Math.Round(value, 3))
                return;
            lastUpdateTime = value;
            needsRedraw = true;
        }
    }

    internal double AltitudeSetting
    {
        get
        {
            return animationStep;
        }
        set
        {
            if (Math.Round(animationStep, 3) == Math.Round(value, 3))
                return;
            animationStep = value;
            needsRedraw = true;
        }
    }

    internal double AnpLimit
    {
        get
        {
            return animationSpeed;
        }
        set
        {
            if (Math.Round(animationSpeed, 3) == Math.Round(value, 3))
                return;
            animationSpeed = value;
            needsRedraw = true;
        }
    }

    internal double CourseSetting
    {
        get
        {
            return warningThreshold;
        }
        set
        {
            if (Math.Round(warningThreshold, 3) == Math.Round(value, 3))
                return;
            warningThreshold = value;
            needsRedraw = true;
        }
    }

    internal ObdeTro.EFIS.EfisSelectorEnum[] SelectorStates
    {
        get
        {
            return selectors;
        }
        set
        {
            // Arrays are compared by reference. Filling the same array in place and assigning it
            // back does not redraw; only a different array instance does.
            if (selectors == value)
                return;
            selectors = value;
            needsRedraw = true;
        }
    }

    internal double[] PointerAngles
    {
        get
        {
            return needlePoints;
        }
        set
        {
            if (needlePoints == value)
                return;
            needlePoints = value;
            needsRedraw = true;
        }
    }

    internal double[] SymbolPositions
    {
        get
        {
            return bezelPoints;
        }
        set
        {
            if (bezelPoints == value)
                return;
            bezelPoints = value;
            needsRedraw = true;
        }
    }

    internal BeldaLor.Zentenor429.DataStruct[] AdfValues
    {
        get
        {
            return leftZentenorWords;
        }
        set
        {
            if (leftZentenorWords == value)
                return;
            leftZentenorWords = value;
            needsRedraw = true;
        }
    }

    internal BeldaLor.Zentenor429.DataStruct[] DmeValues
    {
        get
        {
            return rightZentenorWords;
        }
        set
        {
            if (rightZentenorWords == value)
                return;
            rightZentenorWords = value;
            needsRedraw = true;
        }
    }

    internal BeldaLor.Zentenor429.DataStruct[] ZentenorWords
    {
        get
        {
            return standbyZentenorWords;
        }
        set
        {
            if (standbyZentenorWords == value)
                return;
            standbyZentenorWords = value;
            needsRedraw = true;
        }
    }

    internal bool[] LampStates
    {
        get
        {
            return tickVisible;
        }
        set
        {
            if (tickVisible == value)
                return;
            tickVisible = value;
            needsRedraw = true;
        }
    }

    internal BeldaLor.Zentenor429.DataStruct PrimaryWord
    {
        get
        {
            return headingWord;
        }
        set
        {
            // Equality here is whatever == means for DataStruct. An equal word leaves the stored
            // one and the redraw flag untouched.
            if (headingWord == value)
                return;
            headingWord = value;
            needsRedraw = true;
        }
    }

    internal BeldaLor.Zentenor429.DataStruct SecondaryWord
    {
        get
        {
            return speedWord;
        }
        set
        {
            if (speedWord == value)
                return;
            speedWord = value;
            needsRedraw = true;
        }
    }

    internal int ZentenorWordIndex
    {
        get
        {
            return rangeIndex;
        }
        set
        {
            // Any change of the integer index redraws; no range is checked here.
            if (rangeIndex == value)
                return;
            rangeIndex = value;
            needsRedraw = true;
        }
    }

    internal double CrossTrackError
    {
        get
        {
            return smoothingFactor;
        }
        set
        {
            // The NaN test comes first because NaN never equals NaN, even after Math.Round.
            // Without it, writing NaN over NaN would pass the rounded test and redraw every time.
            // A change from a number to NaN still redraws.
            if (double.IsNaN(smoothingFactor) && double.IsNaN(value))
                return;
            if (Math.Round(smoothingFactor) == Math.Round(value))
                return;
            smoothingFactor = value;
            needsRedraw = true;
        }
    }

    internal double DecisionHeight
    {
        get
        {
            return targetValue;
        }
        set
        {
            if (Math.Round(targetValue, 2) == Math.Round(value, 2))
                return;
            targetValue = value;
            needsRedraw = true;
        }
    }

    internal double GlideSlopeDeviation
    {
        get
        {
            return signalValue;
        }
        set
        {
            if (double.IsNaN(signalValue) && double.IsNaN(value))
                return;
            if (Math.Round(signalValue) == Math.Round(value))
                return;
            signalValue = value;
            needsRedraw = true;
        }
    }

    internal double Heading
    {
        get
        {
            return tickLength;
        }
        set
        {
            if (double.IsNaN(tickLength) && double.IsNaN(value))
                return;
            // Heading is kept to two decimals. A stored 90.004 and a new 90.001 both round to
            // 90.00 and are treated as the same.
            if (Math.Round(tickLength, 2) == Math.Round(value, 2))
                return;
            tickLength = value;
            needsRedraw = true;
        }
    }

    internal double BarometerHpa
    {
        get
        {
            return startAngle;
        }
        set
        {
            if (Math.Round(startAngle, 2) == Math.Round(value, 2))
                return;
            startAngle = value;
            needsRedraw = true;
        }
    }

    internal double RangeArc
    {
        get
        {
            return bezelWidth;
        }
        set
        {
            if (Math.Round(bezelWidth, 3) == Math.Round(value, 3))
                return;
            bezelWidth = value;
            needsRedraw = true;
        }
    }

    internal double Latitude
    {
        get
        {
            return needleWidth;
        }
        set
        {
            // Four decimals, so positional changes as small as 0.0001 still trigger a redraw.
            if (Math.Round(needleWidth, 4) == Math.Round(value, 4))
                return;
            needleWidth = value;
            needsRedraw = true;
        }
    }

    internal double Longitude
    {
        get
        {
            return hubRadius;
        }
        set
        {
            if (Math.Round(hubRadius, 4) == Math.Round(value, 4))
                return;
            hubRadius = value;
            needsRedraw = true;
        }
    }

    internal double Track
    {
        get
        {
            return glassOpacity;
        }
        set
        {
            // Exact comparison with no rounding: any difference, however small, is stored and
            // redraws.
            if (value == glassOpacity)
                return;
            glassOpacity = value;
            needsRedraw = true;
        }
    }

    internal double Distance
    {
        get
        {
            return shadowOffset;
        }
        set
        {
            if (value == shadowOffset)
                return;
            shadowOffset = value;
            needsRedraw = true;
        }
    }

    internal double SelectedAltitude
    {
        get
        {
            return shadowBlur;
        }
        set
        {
            if (value == shadowBlur)
                return;
            shadowBlur = value;
            needsRedraw = true;
        }
    }

    internal double FuelFlow
    {
        get
        {
            return currentValue;
        }
        set
        {
            if (value == currentValue)
                return;
            currentValue = value;
            needsRedraw = true;
        }
    }

    internal double DistanceNm
    {
        get
        {
            return gaugeScale;
        }
        set
        {
            if (value == gaugeScale)
                return;
            gaugeScale = value;
            needsRedraw = true;
        }
    }

    internal double BarometerInHg
    {
        get
        {
            return endAngle;
        }
        set
        {
            if (Math.Round(endAngle, 2) == Math.Round(value, 2))
                return;
            endAngle = value;
            needsRedraw = true;
        }
    }

    internal bool IsHeadingAvailable
    {
        get
        {
            // Efis is dereferenced without a null check, so it must be set before this is read.
            // APP mode reads the arc traffic setting item, and other modes read the traffic switch
            // item.
            CockpitSetupItemsEnum cockpitSetupItemsEnum = Efis.mode == ObdeTro.EFIS.EfisModeEnum.APP ? CockpitSetupItemsEnum.nd_arc_tfc_setting_mode : CockpitSetupItemsEnum.nd_tfc_switch_mode;
            // Reports true only when the chosen setup item's value is 0.
            return DisplayForm.instance.GetSetupItemValue(cockpitSetupItemsEnum) == 0;
        }
    }

    internal double BarometerSetting
    {
        get
        {
            double setting;
            // When IsHeadingAvailable is false the value comes from BarometerHpa (startAngle);
            // otherwise it comes from BarometerInHg (endAngle). It therefore also needs Efis to be
            // set.
            if (!IsHeadingAvailable)
                setting = BarometerHpa;
            else
                setting = BarometerInHg;
            // A NaN reading is returned as 0.0, so callers always get a number.
            if (!double.IsNaN(setting))
                return setting;
            else
                return 0.0;
        }
    }

    internal double ManualOverrideValue
    {
        get
        {
            return maxValue;
        }
        set
        {
            if (Math.Round(maxValue, 2) == Math.Round(value, 2))
                return;
            maxValue = value;
            // Each change beyond two decimals pushes blinkUntil to ten seconds from now. Repeating
            // a value that rounds the same does not extend it.
            blinkUntil = DateTime.Now.AddSeconds(10.0);
            needsRedraw = true;
        }
    }

    internal double NeedleAngle
    {
        get
        {
            return sweepAngle;
        }
        set
        {
            if (Math.Round(sweepAngle, 2) == Math.Round(value, 2))
                return;
            sweepAngle = value;
            needsRedraw = true;
        }
    }

    internal double LocDeviation
    {
        get
        {
            return centerX;
        }
        set
        {
            // Rounding is tested first here. When both values are NaN it fails, since NaN is never
            // equal, and the next test returns instead, so NaN over NaN still does not redraw.
            if (Math.Round(centerX, 2) == Math.Round(value, 2))
                return;
            if (double.IsNaN(centerX) && double.IsNaN(value))
                return;
            centerX = value;
            needsRedraw = true;
        }
    }

    internal double Bearing
    {
        get
        {
            return centerY;
        }
        set
        {
            if (double.IsNaN(centerY) && double.IsNaN(value))
                return;
            if (Math.Round(centerY, 2) == Math.Round(value, 2))
                return;
            centerY = value;
            needsRedraw = true;
        }
    }

    internal double Elevation
    {
        get
        {
            return minValue;
        }
        set
        {
            if (double.IsNaN(minValue) && double.IsNaN(value))
                return;
            if (Math.Round(minValue, 2) == Math.Round(value, 2))
                return;
            if (Math.Round(minValue, 2) == Math.Round(value, 2))
                return;
            minValue = value;
            needsRedraw = true;
        }
    }

    internal double TrueAirspeed
    {
        get
        {
            return radius;
        }
        set
        {
            // Whole-number rounding, like Range: 250.4 replaced by 249.6 is ignored because both
            // round to 250.
            if (Math.Round(radius) == Math.Round(value))
                return;
            radius = value;
            needsRedraw = true;
        }
    }

    internal double GroundSpeed
    {
        get
        {
            return innerRadius;
        }
        set
        {
            if (Math.Round(innerRadius) == Math.Round(value))
                return;
            innerRadius = value;
            needsRedraw = true;
        }
    }

    internal double BankAngle
    {
        get
        {
            return outerRadius;
        }
        set
        {
            // One decimal: a stored 12.34 and a new 12.26 both round to 12.3, so no redraw and
            // 12.34 is kept.
            if (Math.Round(outerRadius, 1) == Math.Round(value, 1))
                return;
            outerRadius = value;
            needsRedraw = true;
        }
    }

    internal double Pitch
    {
        get
        {
            return labelOffset;
        }
        set
        {
            // Same NaN-then-two-decimal pattern as Heading, so a value that keeps reporting NaN
            // causes no repaint.
            if (double.IsNaN(labelOffset) && double.IsNaN(value))
                return;
            if (Math.Round(labelOffset, 2) == Math.Round(value, 2))
                return;
            labelOffset = value;
            needsRedraw = true;
        }
    }

    internal double Roll
    {
        get
        {
            return needleLength;
        }
        set
        {
            if (double.IsNaN(needleLength) && double.IsNaN(value))
                return;
            if (Math.Round(needleLength, 2) == Math.Round(value, 2))
                return;
            needleLength = value;
            needsRedraw = true;
        }
    }

    internal bool IsCaptainSide
    {
        get
        {
            return isFocused;
        }
        set
        {
            if (isFocused == value)
                return;
            isFocused = value;
            needsRedraw = true;
        }
    }

    internal bool IsFirstOfficerSide
    {
        get
        {
            return isLocked;
        }
        set
        {
            if (isLocked == value)
                return;
            isLocked = value;
            needsRedraw = true;
        }
    }

    internal bool IsHeadingValid
    {
        get
        {
            return isReversed;
        }
        set
        {
            if (isReversed == value)
                return;
            isReversed = value;
            needsRedraw = true;
        }
    }

    internal bool IsLightingOn
    {
        get
        {
            return hasAlarm;
        }
        set
        {
            if (hasAlarm == value)
                return;
            hasAlarm = value;
            needsRedraw = true;
        }
    }

    internal bool EfisDisagree
    {
        get
        {
            return isEnabled;
        }
        set
        {
            if (isEnabled == value)
                return;
            isEnabled = value;
            needsRedraw = true;
        }
    }

    internal bool RnpUnavailable
    {
        get
        {
            return isSelected;
        }
        set
        {
            if (isSelected == value)
                return;
            isSelected = value;
            needsRedraw = true;
        }
    }

    internal bool IsArmed
    {
        get
        {
            return isInitialized;
        }
        set
        {
            if (isInitialized == value)
                return;
            isInitialized = value;
            needsRedraw = true;
        }
    }

    internal double[] WaypointLatitudes
    {
        get
        {
            return needleTipValues;
        }
        set
        {
            // Redraws only when both the old and new arrays are non-null and their first or second
            // element differs after whole-number rounding. Both arrays therefore need at least two
            // elements. Going from null to an array, or back, does not redraw. Example: old {51.4,
            // 0.2} and new {51.3, 0.4} round alike, so no repaint.
            if (needleTipValues != null && value != null && (Math.Round(needleTipValues[0]) != Math.Round(value[0]) || Math.Round(needleTipValues[1]) != Math.Round(value[1])))
                needsRedraw = true;
            // The new array is stored in every case, even when no redraw was requested.
            needleTipValues = value;
        }
    }

    internal double[] WaypointLongitudes
    {
        get
        {
            return tickValues;
        }
        set
        {
            // Redraws when either side switches between null and non-null, or when the lengths
            // differ. A same-length array with changed contents is stored without a redraw.
            if ((tickValues == null && value != null || (tickValues != null && value == null || (tickValues != null && value != null && tickValues.Length != value.Length))))
                needsRedraw = true;
            tickValues = value;
        }
    }

    public double NormalizeHeading(double heading)
    {
        // Maps headings above 180 into the negative half: 270 becomes -90, while 180 and anything
        // lower are returned unchanged. Only one 360 shift is applied, so 600 becomes 240.
        if (heading > 180.0)
            return -360.0 + heading;
        else
            return heading;
    }

    internal void SetDisplayState(bool firstFlag, bool secondFlag, double firstValue, double secondValue, double thirdValue, double fourthValue, int firstIndex, int secondIndex, bool thirdFlag, bool fourthFlag, bool fifthFlag)
    {
        // Passes all eleven arguments, unchanged and in the same order, to
        // routeRenderer.ConfigureMap. This class keeps no copy of them.
        routeRenderer.ConfigureMap(firstFlag, secondFlag, firstValue, secondValue, thirdValue, fourthValue, firstIndex, secondIndex, thirdFlag, fourthFlag, fifthFlag);
    }

    internal void ApplyTcasData(BeldaLor.TCASData tcasData)
    {
        // Hands the TCAS data straight to routeRenderer; nothing here changes needsRedraw.
        routeRenderer.SetTcasData(tcasData);
    }

    private float ComputeRangeScale()
    {
        // Base length is 43 in PLN mode, otherwise 35 when centerMode is on, otherwise
        // courseLineLength, and it is divided by Efis.zoom. Example: centerMode outside PLN with
        // zoom 2 gives 35 / 2 = 17.5. A zoom of 0 yields infinity because this is float division.
        return (Efis.mode == ObdeTro.EFIS.EfisModeEnum.PLN ? 43f : (Efis.centerMode ? 35f : courseLineLength)) / Efis.zoom;
    }
}
}
