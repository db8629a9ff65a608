/*
 * Represents one of two radio altimeter alarms, with the first flag selecting the names ending 1
 * or 2 and equipment index 0 or 1. The constructor registers the RadioAltitude label at indices 0
 * and 1 with a delegate over Data. It then hands an EntityBase describing the failure to
 * _DWSe1m2HjdsXAFosGPJMOYRJIHd. Failed, Altitude, Data and Refresh forward to static overloads
 * that take the alarm itself.
 */
namespace App.Codec
{
    partial class RadioAltimeterFault : AlarmBase
	{
		private _ApZuZKZd0fXLo8SBUS4rKyQqw7P device;
		private AlarmBase counterpart;
		/// <summary>
		/// Each access builds a new delegate that reads Data only when invoked, so registered
		/// consumers get the current value rather than a snapshot.
		/// </summary>
		private BeldaLor.Zentenor429._Z8nMgpnBV06yc2xXhjE8nPLWM6m.DataStructSource DataSource => () => this.Data;
		public RadioAltimeterFault(_ApZuZKZd0fXLo8SBUS4rKyQqw7P device, AlarmBase counterpart, bool first) : base("LRRA " + (first ? "1" : "2")) 
		{
			this.device = device;
			this.counterpart = counterpart;
			
			BeldaLor.Zentenor429._BvmdeloEoo6LUNFvFNE4hC6KnTt equipment = new BeldaLor.Zentenor429._BvmdeloEoo6LUNFvFNE4hC6KnTt(BeldaLor.Zentenor429.EquipmentListEnum.RadioAltimeter, first ? 0 : 1);
			BeldaLor.Zentenor429._iuuBQd2cbJHVqFmtia5TJLeJFsp(equipment, 0, BeldaLor.Zentenor429.DataLabelsEnum.RadioAltitude, this.DataSource);
			BeldaLor.Zentenor429._iuuBQd2cbJHVqFmtia5TJLeJFsp(equipment, 1, BeldaLor.Zentenor429.DataLabelsEnum.RadioAltitude, this.DataSource);
			
			this._DWSe1m2HjdsXAFosGPJMOYRJIHd(new EntityBase("RA " + (first ? "1" : "2") + " fail", null, new EntityKind(
				new short[] { (short)0x22, (short)0x21 }), "RA " + (first ? "1" : "2") + " has failed.", "Radio Altimeter", first ? "1" : "2", new SelectionMode[1]));
		}

		[_zmezJhtgBGW6gAKl5V1E5Kv13iC]
		public bool Failed => GetFailed(this);
		public double Altitude => GetAltitude(this);

		[_zmezJhtgBGW6gAKl5V1E5Kv13iC]
		public BeldaLor.Zentenor429.DataStruct Data => GetData(this);

		public override void Refresh() => Refresh(this);
		
		private BeldaLor.Zentenor429.DataStruct ReadData() => this.Data;

		private bool? GetFailedState() => this.Failed;
    }
}
