/*
 * Converts between raw simulator offsets and aircraft readings and controls, and runs one polling
 * cycle per update. The readers scale raw values into units, and elevator and rudder share a 16383
 * scale, so a written value reads back almost unchanged. UpdateFlightDataAsync writes the hold and
 * update flags to offsets and queues a message name for each change. It then drains SeenNames
 * under a lock, runs those names through the bridge, and only after that handles the follow-ups.
 * ConnectionUpdate returns at once while an earlier PollAsync is still running, and logs any
 * exception it throws.
 */
using GalveVio;
using GalveVio.Weather;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
namespace AlteLin
{
	public abstract partial class SimulatorCommunication<TConnection> : IDisposable, IAircraftState where TConnection : IDrawTarget
	{
		public void ForwardCommand(uint b)
		{

			connection?.ForwardCommand(b);

		}

		public Observation CurrentObservation() => connection?.PrimaryWeather;
		public Observation PreviousObservation() => connection?.SecondaryWeather;
		/// <summary>
		/// Maps a 0–255 raw value onto 0–0.5, so 255 gives 0.5 and 51 gives 0.1.
		/// </summary>
		public double GetBrakeFraction() => 0.5 * (this.UnsignedOffsetN.Value / 255.0); 
		public double GetUnusedValue() => 0;
		/// <summary>
		/// Treats raw times 256 as metres and converts to feet: a raw 10 gives 2560 × 3.28084,
		/// about 8399 feet.
		/// </summary>
		public double GetAltitudeFeet() => this.UIntOffsetI.Value * 256u * 3.28084;
		public bool IsGearDown() => this.UIntOffsetK.Value == 1;
		/// <summary>
		/// Raw times 100 is divided by 1609.34 metres per mile, so a raw 161 gives about 10 miles.
		/// </summary>
		public double GetRangeMiles() => this.ShortOffsetU.Value * 100 / 1609.34;
		public string GetClientName() => $"FSUIPC {InvokeBridge.GetStatus()}";

		public virtual void setElevator(double rad)
		{
			// The cast truncates toward zero, so 1.0 stores 16383 and 0.5 stores 8191.
			ShortOffsetI.Value = (short)(rad * 16383);
		}
		public virtual double GetElevator()
		{
			return ShortOffsetI.Value / 16383.0;
		}
		public void SetRudder(double ratio)
		{
			ShortOffsetJ.Value = (short)(ratio * 16383);
		}
		public double GetRudder()
		{
			return ShortOffsetJ.Value / 16383.0;
		}
		async Task UpdateFlightDataAsync()
		{
			// isUpdating follows updateRequested. It turns on when a request appears, and when the
			// request is gone it turns off and zeroes UnsignedOffsetI.
			if (this.isUpdating)
			{
				if (!this.updateRequested)
				{
					this.isUpdating = false;
					this.UnsignedOffsetI.Value = 0;
				}
			}
			else
			{
				if (updateRequested) this.isUpdating = true;
			}
			// A hold cancels any pending update request. isWaiting makes the reset of holdValueA/B
			// and ShortOffsetS happen only on the first held cycle, and releasing the hold clears
			// ShortOffsetS once.
			if (this.holdRequested)
			{
				if (updateRequested) updateRequested = false;
				if (!this.isWaiting)
				{
					this.holdValueA = 0.0;
					this.holdValueB = 0.0;
					this.ShortOffsetS.Value = 1;
				}
				UnsignedOffsetsL[0].Value = 0;
				UnsignedOffsetsL[1].Value = 0;
				UnsignedOffsetsL[2].Value = 16384;
				this.isWaiting = true;
			}
			else if (this.isWaiting)
			{
				this.isWaiting = false;
				this.ShortOffsetS.Value = 0;
			}
			this.UnsignedOffsetsJ[0].Value = this.ReadLengths[0];
			this.UnsignedOffsetsJ[1].Value = this.ReadLengths[1];
			bool shouldResetEngines = this.ShouldResetEngines();
			this.ByteOffsetH.Value = this.StatusFlags;
			this.ByteOffsetI.Value = this.IsIndicatorOn() ? (byte) 0x03 : (byte) 0x00;
			if (shouldResetEngines)
			{
				this.SetChannelLevel(0, 0);
				this.SetChannelLevel(0, 1);

			}
			// Keeps the top three bits and clears the low five.
			this.ByteOffsetK.Value &= 0b111_00000;
			this.EnqueueMessage("");
			if (this.isDisposed)
			{
				this.FsCommandOffsetB.Reset();
				this.FsCommandOffsetA.Reset();
				this.EnqueueMessage("fsCommand");
				isDisposed = false;
			}
			if (this.isSyncing)
			{
				if (this.LastStatuses[0] != null)
					this.IntOffsetsG[0].Value = LastStatuses[0].Value ? 1 : 0;
				if (this.LastStatuses[1] != null)
					this.IntOffsetsG[1].Value = LastStatuses[1].Value ? 1 : 0;
			}
			bool didTcasStatusChanged = this.TryTick(this.WriteTimer, this.GetUpdateInterval());
			if (didTcasStatusChanged)
			{
				this.EnqueueMessage("tcas");
			}
			if (this.TryTick(this.ConnectTimer, PollInterval))
			{
				this.EnqueueMessage("slow");
			}
			// lastFlightModel is updated only after the actions run, so each new value is reported
			// once.
			bool didFlightModelChanged = this.UnsignedOffsetV.Value != this.lastFlightModel;
			if (didFlightModelChanged)
			{
				this.EnqueueMessage("flightModel");
			}
			var prosimWeatherFormatter = this.PrimaryWeather?.DescribeEntry(MetarFormat.Pure);
			bool didPrimaryWeatherChanged = this.updateTimer.HasChanged(prosimWeatherFormatter);
			if (didPrimaryWeatherChanged)
			{
				this.EnqueueMessage("weather");
			}
			List<string> actionsToExec;
			// Copying and clearing in one lock hands the current names to this cycle, and later
			// additions go to the next one.
			lock (SeenNames)
			{
				actionsToExec = new List<string>(SeenNames);
				SeenNames.Clear();
			}
			await InvokeBridge.Bridge.RunActionsAsync(actionsToExec);
			// These follow-ups use change flags computed before the await.
			if (didTcasStatusChanged)
			{
				this.SendPacket(this.TcasOffset.Value);
			}
			if (didFlightModelChanged)
			{
				this.OnFlightModelChanged();
				lastFlightModel = UnsignedOffsetV.Value;
			}
			if (didPrimaryWeatherChanged)
			{
				this.updateTimer.ProcessFrame();
			}
		}
		async void ConnectionUpdate()
		{
			if (isAvailable)
			{
				return;
			}
			isAvailable = true;
			try
			{
				await this.PollAsync();
			}
			catch (Exception e)
			{
				Logger.Current.Log("FSUIPC ConnectionUpdate", e);
			}
			isAvailable = false;
		}

		static TimeSpan PollInterval = TimeSpan.FromSeconds(0.5);
		void RaiseTrafficReceived(AiTrafficObject b)
		{
			this.trafficObjectHandlers?.Invoke(b);
		}
		void RaiseCommandReceived(uint b)
		{
			this.selectorHandlers?.Invoke(b);
		}
	}
}
