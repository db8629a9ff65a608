using System;using System.Runtime.CompilerServices;using System.Runtime.InteropServices;using System.Threading;namespace App.Sequences{internal partial class SimulatorLink : IIndexedFloatStore, IDriveAxis{private bool _connected;private VehicleState _vehicleState;private bool _switchOn;private const int WmUserSimConnect=1026;private Commands.EventArgsData aim;private bool _isRunning;private FlightControls _flightControls;private DualAxis _dualAxis;private CounterPair _counterPair;private bool _dataReceived;public static SimulatorLink Instance;private bool _quickStop;private bool _paused;private EventWaitHandle _messageEvent;private bool _stopRequested;private bool _attached;private const double ScaleConstant=0.22061;public void AttachAimListener(Commands.EventArgsData ax){try{((AttachAimListenerProxy)global::Module1.Invoke.Invoke(727))(this,ax);}catch{throw;}}
public void DetachAimListener(Commands.EventArgsData ax){try{((DetachAimListenerProxy)global::Module1.Invoke.Invoke(728))(this,ax);}catch{throw;}}
/// <summary>
/// Setting Instance before starting the thread means code running on the message-loop thread can
/// reach this object through Instance. The thread is a background thread, so it does not keep the
/// process alive after the foreground threads end.
/// </summary>
private TelemetryBlock _telemetry=new TelemetryBlock();public SimulatorLink(){Instance=this;new Thread(RunMessageLoop){IsBackground=true}.Start();}
/// <summary>
/// The lookup number passed to Invoke selects the delegate, and the cast must match that delegate's
/// signature. Each method in this file has its own number, so renumbering or reusing one sends the
/// call to a different body. Exceptions are rethrown unchanged to the caller.
/// </summary>
public bool IsQuickStopActive(){try{return((IsQuickStopActiveProxy)global::Module1.Invoke.Invoke(729))(this);}catch{throw;}}
/// <summary>
/// This runs on the background thread started by the constructor, not on the caller's thread.
/// </summary>
private void RunMessageLoop(){try{((RunMessageLoopProxy)global::Module1.Invoke.Invoke(730))(this);}catch{throw;}}
private void OpenConnection(){try{((OpenConnectionProxy)global::Module1.Invoke.Invoke(731))(this);}catch{throw;}}
private void OnTimerTick(object ax,EventArgs ay){try{((OnTimerTickProxy)global::Module1.Invoke.Invoke(732))(this,ax,ay);}catch{throw;}}
public void Refresh(){try{((RefreshProxy)global::Module1.Invoke.Invoke(733))(this);}catch{throw;}}
private void OnStateChanged(VehicleState ax,StateChangeArgs ay){try{((OnStateChangedProxy)global::Module1.Invoke.Invoke(734))(this,ax,ay);}catch{throw;}}
/// <summary>
/// The frame handler only reads one field of the arguments and changes no state of this object.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]private void OnFrame(VehicleState ax,FrameArgs ay){_=ay._zbvF0urd0yp5oSp2s7uX7q2Bghc;}
private void OnInput(VehicleState ax,InputArgs ay){try{((OnInputProxy)global::Module1.Invoke.Invoke(735))(this,ax,ay);}catch{throw;}}
private void OnOutput(VehicleState ax,OutputArgs ay){try{((OnOutputProxy)global::Module1.Invoke.Invoke(736))(this,ax,ay);}catch{throw;}}
/// <summary>
/// The secondary frame handler does nothing. Events routed here are dropped.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]private void OnSecondaryFrame(VehicleState ax,FrameArgs ay){}private void OnCommand(VehicleState ax,CommandArgs ay){try{((OnCommandProxy)global::Module1.Invoke.Invoke(737))(this,ax,ay);}catch{throw;}}
/// <summary>
/// Setting this flag is the only effect of the ready notification shown here.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]private void OnReady(VehicleState ax,ReadyArgs ay){_acwxpGtnL2a8kBa8FW14ebGrHaH=true;}
private void CloseConnection(){try{((CloseConnectionProxy)global::Module1.Invoke.Invoke(738))(this);}catch{throw;}}
/// <summary>
/// Update only forwards to UpdateCore. Callers outside the class reach the delegated body through
/// this single public entry.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public void Update(){UpdateCore();}private void UpdateCore(){try{((UpdateCoreProxy)global::Module1.Invoke.Invoke(739))(this);}catch{throw;}}
public double GetVoltageActual(){try{return((GetVoltageActualProxy)global::Module1.Invoke.Invoke(740))(this);}catch{throw;}}
/// <summary>
/// This reads the torque set-point held in the outgoing control block, not a measured value. It
/// therefore echoes whatever SetTorqueTarget last stored.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetCurrentActual(){return _flightControls.TorqueTarget;}
/// <summary>
/// This returns the same number as GetCurrentActual. Torque and current are not told apart here.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetTorqueActual(){return GetCurrentActual();}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetPositionActual(){return _telemetry.PositionActual;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetVelocityActual(){return _telemetry.VelocityActual;}
/// <summary>
/// The stored telemetry value is returned with its sign flipped. For example, a stored 12.5 reads
/// back as -12.5, so callers see the opposite sign convention.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetPositionTarget(){return-_telemetry.PositionTarget;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetVelocityTarget(){return _telemetry.VelocityTarget;}
/// <summary>
/// This reads the outgoing velocity set-point, negated. SetVelocityTarget(3.0) makes this return
/// -3.0, because the setter stores the value without negating it.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetCommandedVelocity(){return-_flightControls.VelocityTarget;}
/// <summary>
/// This gives the same result as GetCommandedVelocity. Both read and negate the same field.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetSetpoint(){return-_flightControls.VelocityTarget;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetEnergyUsed(){return _telemetry.EnergyUsed;}
/// <summary>
/// This is a fixed value: every call returns 0, whatever the connection state.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public int GetModeOfOperation(){return 0;}
/// <summary>
/// No status bits are reported. The result is always 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public ulong GetStatusBits(){return 0;}
[MethodImpl(MethodImplOptions.NoInlining)]public int GetWarningCount(){return 0;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetLimitMax(){return _telemetry.LimitMax;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetLimitMin(){return _telemetry.LimitMin;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetMaxMotorSpeed(){return _telemetry.MaxMotorSpeed;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetPeakCurrent(){return _telemetry.PeakCurrent;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetNominalCurrent(){return _telemetry.NominalCurrent;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetTemperature(){return _telemetry.Temperature;}
public double GetCurrentLimit(){try{return((GetCurrentLimitProxy)global::Module1.Invoke.Invoke(741))(this);}catch{throw;}}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetPowerDraw(){return _telemetry.PowerDraw;}
public double GetGearRatio(){try{return((GetGearRatioProxy)global::Module1.Invoke.Invoke(742))(this);}catch{throw;}}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetProfileAcceleration(){return _telemetry.ProfileAcceleration;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetLastDoubleReading(){return _telemetry.LastDoubleReading;}
public void ReadStickPosition(out double ax,out double ay){try{((ReadStickPositionProxy)global::Module1.Invoke.Invoke(743))(this,out ax,out ay);}catch{throw;}}
public double GetVoltageLimit(){try{return((GetVoltageLimitProxy)global::Module1.Invoke.Invoke(744))(this);}catch{throw;}}
public bool IsPowerStageReady(){try{return((IsPowerStageReadyProxy)global::Module1.Invoke.Invoke(745))(this);}catch{throw;}}
/// <summary>
/// The torque, speed and encoder values are negated on read, like the position target.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetTorqueLimit(){return-_telemetry.TorqueLimit;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetSpeedLimit(){return-_telemetry.SpeedLimit;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetEncoderResolution(){return-_telemetry.EncoderResolution;}
public float[]GetAllSamples(){try{return((GetAllSamplesProxy)global::Module1.Invoke.Invoke(746))(this);}catch{throw;}}
public float[]ReadActuatorValues(){try{return((ReadActuatorValuesProxy)global::Module1.Invoke.Invoke(747))(this);}catch{throw;}}
public bool IsLinked(){try{return((IsLinkedProxy)global::Module1.Invoke.Invoke(748))(this);}catch{throw;}}
[MethodImpl(MethodImplOptions.NoInlining)]public uint GetTimestamp(){return 0;}
/// <summary>
/// The out flag is always false and the count is always 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public int GetPendingCount(out bool ax){ax=false;return 0;}
[MethodImpl(MethodImplOptions.NoInlining)]public int GetFaultCount(){return 0;}
/// <summary>
/// The set-points only write into the local control block. Whether they reach the simulator depends
/// on when that block is next sent.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public void SetTorqueTarget(double ax){_flightControls.TorqueTarget=ax;}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetPositionTarget(double ax){_flightControls.PositionTarget=ax;}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetVelocityTarget(double ax){_flightControls.VelocityTarget=ax;}
public void SetAccelerationTarget(double ax){try{((SetAccelerationTargetProxy)global::Module1.Invoke.Invoke(749))(this,ax);}catch{throw;}}
public void SetDecelerationTarget(double ax){try{((SetDecelerationTargetProxy)global::Module1.Invoke.Invoke(750))(this,ax);}catch{throw;}}
/// <summary>
/// The brake value is read back negated. Its setter, SetBrakeForce, is delegated and not shown to
/// write this field directly.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetBrakeValue(){return-_flightControls.BrakeValue;}
public void SetBrakeForce(double ax){try{((SetBrakeForceProxy)global::Module1.Invoke.Invoke(751))(this,ax);}catch{throw;}}
/// <summary>
/// This reads MinSpeed negated. SetMinSpeed is empty, so nothing in this file changes the value.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetMinSpeed(){return-_flightControls.MinSpeed;}
public int ToStepCount(double ax){try{return((ToStepCountProxy)global::Module1.Invoke.Invoke(752))(this,ax);}catch{throw;}}
public double ScaleValue(double ax){try{return((ScaleValueProxy)global::Module1.Invoke.Invoke(753))(this,ax);}catch{throw;}}
public void SetIndexedFloat(int ax,float ay){try{((SetIndexedFloatProxy)global::Module1.Invoke.Invoke(754))(this,ax,ay);}catch{throw;}}
public void SetScaledFloat(int ax,float ay){try{((SetScaledFloatProxy)global::Module1.Invoke.Invoke(755))(this,ax,ay);}catch{throw;}}
public bool IsReady(){try{return((IsReadyProxy)global::Module1.Invoke.Invoke(756))(this);}catch{throw;}}
public float GetFloatAt(int ax){try{return((GetFloatAtProxy)global::Module1.Invoke.Invoke(757))(this,ax);}catch{throw;}}
/// <summary>
/// Only the local flag is stored, and no message is sent from here. IsQuickStopActive is delegated,
/// so this file does not show whether it reads this flag.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public void SetQuickStop(bool ax){_quickStop=ax;}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetSwitchOn(bool ax){_switchOn=ax;}
public double GetBusVoltage(){try{return((GetBusVoltageProxy)global::Module1.Invoke.Invoke(758))(this);}catch{throw;}}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetAuxReading(){return _telemetry.AuxReading;}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetCalibrationOffset(){return _telemetry.CalibrationOffset;}
/// <summary>
/// The setters from here to SetEnabled are empty, and calls to them have no effect.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public void SetModeOfOperation(int ax){}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetJerkLimit(double ax){}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetFlagState(int ax,bool ay){}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetShortValue(short ax){}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetOutputs(bool ax,bool ay){}
/// <summary>
/// This always reports state index 3 and does not depend on connection or quick-stop state.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public int GetStateIndex(){return 3;}
[MethodImpl(MethodImplOptions.NoInlining)]public float GetSingleReading(){return 1F;}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetControlWord(ushort ax){}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetHomeOffset(double ax){}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetMinSpeed(double ax){}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetEnabled(bool ax){}
public double Interpolate(double ax,double ay,double az,double ba){try{return((InterpolateProxy)global::Module1.Invoke.Invoke(759))(this,ax,ay,az,ba);}catch{throw;}}
/// <summary>
/// This is a constant reading that does not depend on telemetry.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public double GetDoubleReading(){return 0.07581498645406355;}
public string GetDriveMessage(int ax){try{return((GetDriveMessageProxy)global::Module1.Invoke.Invoke(760))(this,ax);}catch{throw;}}
/// <summary>
/// SetValueAt and GetValueAt are aliases for SetIndexedFloat and GetFloatAt. They take the same
/// index, so they have the same range rules.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public void SetValueAt(int ax,float ay){SetIndexedFloat(ax,ay);}
[MethodImpl(MethodImplOptions.NoInlining)]public void SetByteValue(byte ax){}
[MethodImpl(MethodImplOptions.NoInlining)]public float GetValueAt(int ax){return GetFloatAt(ax);}
/// <summary>
/// The count is fixed at 1.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public int GetCount(){return 1;}
public bool IsBrakeEngaged(){try{return((IsBrakeEngagedProxy)global::Module1.Invoke.Invoke(761))(this);}catch{throw;}}
public bool IsFollowingErrorSet(){try{return((IsFollowingErrorSetProxy)global::Module1.Invoke.Invoke(762))(this);}catch{throw;}}
public bool IsFollowingErrorSet(int ax){try{return((IsFollowingErrorSetAtProxy)global::Module1.Invoke.Invoke(763))(this,ax);}catch{throw;}}
public bool IsTargetReached(){try{return((IsTargetReachedProxy)global::Module1.Invoke.Invoke(764))(this);}catch{throw;}}
public float GetAnalogInput(int ax){try{return((GetAnalogInputProxy)global::Module1.Invoke.Invoke(765))(this,ax);}catch{throw;}}
[MethodImpl(MethodImplOptions.NoInlining)]public double GetAngle(){return _telemetry.Angle;}
public double GetProfileVelocity(){try{return((GetProfileVelocityProxy)global::Module1.Invoke.Invoke(766))(this);}catch{throw;}}
public double GetProfileDeceleration(){try{return((GetProfileDecelerationProxy)global::Module1.Invoke.Invoke(767))(this);}catch{throw;}}
public short GetErrorCode(){try{return((GetErrorCodeProxy)global::Module1.Invoke.Invoke(768))(this);}catch{throw;}}
/// <summary>
/// The text is always "Not connected", even when Connected() returns true.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public string StatusText(){return("Not connected");}
/// <summary>
/// This returns only the cached flag. It changes through SetConnected, or through the delegated
/// handlers that have access to the field.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public bool Connected(){return _connected;}
public void SetConnected(bool ax){try{((SetConnectedProxy)global::Module1.Invoke.Invoke(769))(this,ax);}catch{throw;}}
public double GetDigitalScale(int ax){try{return((GetDigitalScaleProxy)global::Module1.Invoke.Invoke(770))(this,ax);}catch{throw;}}
public double GetScaledValue(int ax){try{return((GetScaledValueProxy)global::Module1.Invoke.Invoke(771))(this,ax);}catch{throw;}}
public float GetScaledFloat(int ax){try{return((GetScaledFloatProxy)global::Module1.Invoke.Invoke(772))(this,ax);}catch{throw;}}
public byte GetByteValue(int ax){try{return((GetByteValueProxy)global::Module1.Invoke.Invoke(773))(this,ax);}catch{throw;}}
public double GetRawValue(int ax){try{return((GetRawValueProxy)global::Module1.Invoke.Invoke(774))(this,ax);}catch{throw;}}
public double GetFilteredValue(int ax){try{return((GetFilteredValueProxy)global::Module1.Invoke.Invoke(775))(this,ax);}catch{throw;}}
public bool IsFlagSet(int ax){try{return((IsFlagSetProxy)global::Module1.Invoke.Invoke(776))(this,ax);}catch{throw;}}
public bool IsOutputActive(int ax){try{return((IsOutputActiveProxy)global::Module1.Invoke.Invoke(777))(this,ax);}catch{throw;}}
public bool IsInputActive(int ax){try{return((IsInputActiveProxy)global::Module1.Invoke.Invoke(778))(this,ax);}catch{throw;}}
public bool IsBitSet(int ax){try{return((IsBitSetProxy)global::Module1.Invoke.Invoke(779))(this,ax);}catch{throw;}}
public float GetSingleValue(int ax){try{return((GetSingleValueProxy)global::Module1.Invoke.Invoke(780))(this,ax);}catch{throw;}}
public int GetIntValue(int ax){try{return((GetIntValueProxy)global::Module1.Invoke.Invoke(781))(this,ax);}catch{throw;}}
public void SetIndexedShort(int ax,short ay){try{((SetIndexedShortProxy)global::Module1.Invoke.Invoke(782))(this,ax,ay);}catch{throw;}}
public double GetReferenceValue(){try{return((GetReferenceValueProxy)global::Module1.Invoke.Invoke(783))(this);}catch{throw;}}
public void SetFloatValue(float ax){try{((SetFloatValueProxy)global::Module1.Invoke.Invoke(784))(this,ax);}catch{throw;}}
public bool IsHomingComplete(){try{return((IsHomingCompleteProxy)global::Module1.Invoke.Invoke(785))(this);}catch{throw;}}
/// <summary>
/// The operation count is fixed at 1. IsAtTarget and IsMoving are always false.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]public int GetOperationCount(){return 1;}
[MethodImpl(MethodImplOptions.NoInlining)]public bool IsAtTarget(){return false;}
[MethodImpl(MethodImplOptions.NoInlining)]public bool IsMoving(){return false;}
[MethodImpl(MethodImplOptions.NoInlining)]public bool IsAttachedState(){return _attached;}
/// <summary>
/// The fields follow in order with Pack=1, so there is no padding between them. Inserting, removing
/// or retyping any field, including the unnamed DataNN entries, shifts every later offset, and
/// telemetry read through this layout would then land in the wrong fields. Each of the four
/// ByValTStr fields takes 8 bytes. The class form has to stay a reference type for the marshalling
/// code that fills it.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]private class TelemetryBlock{public int PowerStageReady;public double PeakCurrent;public double NominalCurrent;public double VelocityActual;public double Data05;public double TorqueLimit;public double PositionTarget;public double PowerDraw;public double LimitMax;public double PositionActual;public double MaxMotorSpeed;public double LimitMin;public double Angle;public double EnergyUsed;public double VelocityTarget;public double Data16;public double CalibrationOffset;public double Data18;public double ProfileAcceleration;public double Data20;public double Data21;public double Data22;public double Data23;public double Data24;public double Data25;public double Data26;public double EncoderResolution;public double SpeedLimit;public double Data29;public double Data30;public double Temperature;public double BusVoltage;public double AuxReading;public int Data34;public int Data35;public int Data36;public int Data37;public int Data38;public int Data39;public double Data40;public double Data41;public double Data42;public double Data43;public int Data44;public int Data45;public double Data46;public double Data47;public double Data48;public double Data49;public double Data50;public double Data51;public double Data52;public double Data53;public double Data54;public double Data55;public double Data56;public double Data57;public double Data58;public double Data59;public double Data60;public double Data61;public double Data62;public double Data63;public double Data64;public double Data65;public double Data66;public double Data67;public double Data68;public double Data69;public double Data70;public int Data71;public double Data72;public double Data73;public double Data74;public double Data75;public int Data76;public int Data77;public int Data78;public int Data79;public int Data80;public int Data81;public int Data82;public int Data83;public int Data84;public int Data85;public int Data86;[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]public string Text87;[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]public string Text88;[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]public string Text89;[MarshalAs(UnmanagedType.ByValTStr,SizeConst=8)]public string Text90;public int Data91;public int Data92;public int Data93;public int Data94;public int Data95;public int Data96;public int Data97;public double Data98;public double Data99;public int Data100;public int Data101;public double Data102;public double Data103;public double Data104;public double Data105;public double Data106;public double Data107;public int Data108;public int Data109;public int Data110;public int Data111;public int Data112;public int Data113;public int Data114;public int Data115;public int Data116;public int Data117;public int Data118;public double Data119;public double Data120;public Vector3Block Vector121;public Vector3Block Vector122;public double Data123;public double Data124;public double LastDoubleReading;public int Data126;public int Data127;public double Data128;public double Data129;public double Data130;public double Data131;public int Data132;public int Data133;public double Data134;[MethodImpl(MethodImplOptions.NoInlining)]public TelemetryBlock(){}}
private delegate double ScaleValueProxy(SimulatorLink p0,double p1);
private delegate void SetIndexedFloatProxy(SimulatorLink p0,int p1,float p2);
private delegate void SetScaledFloatProxy(SimulatorLink p0,int p1,float p2);
private delegate bool IsReadyProxy(SimulatorLink p0);
private delegate float GetFloatAtProxy(SimulatorLink p0,int p1);
private delegate double GetBusVoltageProxy(SimulatorLink p0);
private delegate double InterpolateProxy(SimulatorLink p0,double p1,double p2,double p3,double p4);
private delegate string GetDriveMessageProxy(SimulatorLink p0,int p1);
private delegate bool IsBrakeEngagedProxy(SimulatorLink p0);
/// <summary>
/// The enum values are used as numeric identifiers, so their order and explicit values must stay as
/// they are. FlightControls is packed with no padding: its six doubles take 48 bytes, in this
/// order. Reordering them changes which value lands in which slot of the block.
/// </summary>
private delegate bool IsFollowingErrorSetProxy(SimulatorLink p0);private enum RequestKind{REQUEST_1=0,REQUEST_MAX=1}private enum PauseKey{PAUSE=0}private enum ControlGroup{Group1=0}private enum BlockKind{InputDataStruct=0,flightControlsStruct=1,OBSControlStruct=2,throttleControlStruct=3}private enum Priority{Highest=0}[StructLayout(LayoutKind.Sequential,Pack=1)]private struct FlightControls{public double VelocityTarget;public double TorqueTarget;public double PositionTarget;public double Auxiliary;public double BrakeValue;public double MinSpeed;}
/// <summary>
/// This is two packed doubles, 16 bytes, X before Y.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]private struct DualAxis{public double AxisX;public double AxisY;}
/// <summary>
/// This is two packed ints, 8 bytes, Primary before Secondary. Each delegate type below must match
/// the signature of the method that casts to it, with the instance passed as the first parameter.
/// </summary>
[StructLayout(LayoutKind.Sequential,Pack=1)]private struct CounterPair{public int Primary;public int Secondary;}private delegate void AttachAimListenerProxy(SimulatorLink p0,Commands.EventArgsData p1);private delegate void DetachAimListenerProxy(SimulatorLink p0,Commands.EventArgsData p1);private delegate bool IsQuickStopActiveProxy(SimulatorLink p0);private delegate void RunMessageLoopProxy(SimulatorLink p0);private delegate void OpenConnectionProxy(SimulatorLink p0);private delegate void OnTimerTickProxy(SimulatorLink p0,object p1,EventArgs p2);private delegate void RefreshProxy(SimulatorLink p0);private delegate void OnStateChangedProxy(SimulatorLink p0,VehicleState p1,StateChangeArgs p2);private delegate void OnInputProxy(SimulatorLink p0,VehicleState p1,InputArgs p2);private delegate void OnOutputProxy(SimulatorLink p0,VehicleState p1,OutputArgs p2);private delegate void OnCommandProxy(SimulatorLink p0,VehicleState p1,CommandArgs p2);private delegate void CloseConnectionProxy(SimulatorLink p0);private delegate void UpdateCoreProxy(SimulatorLink p0);private delegate double GetVoltageActualProxy(SimulatorLink p0);private delegate double GetCurrentLimitProxy(SimulatorLink p0);private delegate double GetGearRatioProxy(SimulatorLink p0);private delegate void ReadStickPositionProxy(SimulatorLink p0,out double p1,out double p2);private delegate double GetVoltageLimitProxy(SimulatorLink p0);private delegate bool IsPowerStageReadyProxy(SimulatorLink p0);private delegate float[]GetAllSamplesProxy(SimulatorLink p0);private delegate float[]ReadActuatorValuesProxy(SimulatorLink p0);private delegate bool IsLinkedProxy(SimulatorLink p0);private delegate void SetAccelerationTargetProxy(SimulatorLink p0,double p1);private delegate void SetDecelerationTargetProxy(SimulatorLink p0,double p1);private delegate void SetBrakeForceProxy(SimulatorLink p0,double p1);private delegate int ToStepCountProxy(SimulatorLink p0,double p1);private delegate bool IsFollowingErrorSetAtProxy(SimulatorLink p0,int p1);private delegate bool IsTargetReachedProxy(SimulatorLink p0);private delegate float GetAnalogInputProxy(SimulatorLink p0,int p1);private delegate double GetProfileVelocityProxy(SimulatorLink p0);private delegate double GetProfileDecelerationProxy(SimulatorLink p0);private delegate short GetErrorCodeProxy(SimulatorLink p0);private delegate void SetConnectedProxy(SimulatorLink p0,bool p1);private delegate double GetDigitalScaleProxy(SimulatorLink p0,int p1);private delegate double GetScaledValueProxy(SimulatorLink p0,int p1);private delegate float GetScaledFloatProxy(SimulatorLink p0,int p1);private delegate byte GetByteValueProxy(SimulatorLink p0,int p1);private delegate double GetRawValueProxy(SimulatorLink p0,int p1);private delegate double GetFilteredValueProxy(SimulatorLink p0,int p1);private delegate bool IsFlagSetProxy(SimulatorLink p0,int p1);private delegate bool IsOutputActiveProxy(SimulatorLink p0,int p1);private delegate bool IsInputActiveProxy(SimulatorLink p0,int p1);private delegate bool IsBitSetProxy(SimulatorLink p0,int p1);private delegate float GetSingleValueProxy(SimulatorLink p0,int p1);private delegate int GetIntValueProxy(SimulatorLink p0,int p1);private delegate void SetIndexedShortProxy(SimulatorLink p0,int p1,short p2);private delegate double GetReferenceValueProxy(SimulatorLink p0);private delegate void SetFloatValueProxy(SimulatorLink p0,float p1);private delegate bool IsHomingCompleteProxy(SimulatorLink p0);}}
