/*
 * Contract for one drive axis, extending FlightDataBridge.IFloatRegister. It reads actual and
 * target values, limits, motor data and status, and writes targets, modes, limits and control
 * bits. Getters and setters that take an int index, channel, bit or flag leave the valid range to
 * the implementation. The interface holds no state, so units, scaling, clamping and thread use are
 * decided by whichever class implements it. Callers pair getters with setters, such as
 * GetTorqueTarget with SetTorqueTarget, to read back what they wrote.
 */
namespace App.Sequences
{
    public interface IDriveAxis : FlightDataBridge.IFloatRegister
    {
        double GetVoltageActual();
        double GetCurrentActual();
        double GetTorqueActual();
        double GetPositionActual();
        double GetVelocityActual();
        double GetPositionTarget();
        double GetVelocityTarget();
        double GetTorqueTarget();
        double GetCurrentTarget();
        double GetProfileVelocity();
        double GetProfileAcceleration();
        bool IsTargetReached();
        /// <summary>
        /// Channel numbering and the reaction to a channel out of range are left to the
        /// implementation.
        /// </summary>
        float GetAnalogInput(int channel);
        short GetErrorCode();
        double GetDigitalScale(int channel);
        bool IsBitSet(int bit);
        double GetScaledValue(int index);
        float GetScaledFloat(int index);
        int GetModeOfOperation();
        ulong GetStatusBits();
        int GetStatusCode();
        uint GetTimestamp();
        /// <summary>
        /// Gives two results in one call: an int, and through the out parameter whether an error is
        /// present.
        /// </summary>
        int GetErrorState(out bool hasError);
        int GetFaultCount();
        double GetRawValue(int index);
        double GetFilteredValue(int index);
        float GetSingleValue(int index);
        byte GetByteValue(int index);
        int GetIntValue(int index);
        double GetLimitMin();
        double GetLimitMax();
        double GetLimitRange();
        double ScaleValue(double value);
        bool IsFlagSet(int flag);
        double GetPeakCurrent();
        double GetNominalCurrent();
        double GetMaxMotorSpeed();
        /// <summary>
        /// Turns a double into a whole count of increments. Rounding and overflow handling belong
        /// to the implementation.
        /// </summary>
        int ToIncrements(double value);
        double GetCurrentLimit();
        double GetVoltageLimit();
        double GetTemperature();
        float[] GetAllSamples();
        bool IsInputActive(int input);
        bool IsOutputActive(int output);
        bool IsHomingComplete();
        string GetDriveMessage(int code);
        bool IsPowerStageReady();
        bool IsBrakeEngaged();
        double GetTorqueLimit();
        double GetSpeedLimit();
        bool IsQuickStopActive();
        double GetGearRatio();
        double GetEncoderResolution();
        bool IsFollowingErrorSet();
        int GetOperationCount();
        /// <summary>
        /// Target setters match GetTorqueTarget, GetPositionTarget and GetVelocityTarget above.
        /// </summary>
        void SetTorqueTarget(double value);
        void SetPositionTarget(double value);
        void SetVelocityTarget(double value);
        double GetSetpoint();
        void SetSwitchOn(bool on);
        void SetQuickStop(bool active);
        void SetModeOfOperation(int mode);
        void SetProfileVelocity(double value);
        void SetOutputs(bool first, bool second);
        /// <summary>
        /// Takes a whole 16-bit word at once, unlike SetSwitchOn and SetQuickStop, which each set
        /// one state.
        /// </summary>
        void SetControlWord(ushort controlWord);
        void SetFlagState(int flag, bool state);
        void SetShortValue(short value);
        void SetIndexedShort(int index, short value);
        void SetFloatValue(float value);
        void SetIndexedFloat(int index, float value);
        /// <summary>
        /// Pairs with GetScaledFloat through the same index.
        /// </summary>
        void SetScaledFloat(int index, float value);
        bool IsReady();
        void SetByteValue(byte value);
        void SetDoubleValue(double value);
        float GetFloatAt(int index);
        double GetPowerDraw();
        double GetEnergyUsed();
        double GetBusVoltage();
        double GetPowerLimit();
        void SetBrakeForce(double value);
        void SetDamping(double value);
        double GetMaxSpeed();
        double GetMinSpeed();
        void SetMaxSpeed(double value);
        void SetMinSpeed(double value);
        void SetEnabled(bool enabled);
        double GetAngle();
        bool IsAtTarget();
        bool IsMoving();
        double GetCalibrationOffset();
        /// <summary>
        /// Maps a value using an input range from inMin to inMax and an output maximum. How it
        /// clamps values outside the range is up to the implementation.
        /// </summary>
        double Interpolate(double value, double inMin, double inMax, double outMax);
        int GetStateIndex();
        float GetSingleReading();
        double GetDoubleReading();
        double GetLastDoubleReading();
    }
}
