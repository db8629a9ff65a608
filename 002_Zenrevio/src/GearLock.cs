/*
 * Represents one uplock or downlock of a gear leg, together with the two failures that can be set
 * on it. The constructor names both failures from the leg index and lock kind, gives both the code
 * 32-30, and subscribes only to the lock failure's change event, which is handled by
 * OnFailureChanged. RefreshState validates the lock failure. IsLocked can be set only from inside
 * the class.
 */
using AlteLin;
using System.Runtime.CompilerServices;

internal partial class GearLock
{
	internal GearLock(int e, bool f)
	{
		this.isUplock = f;
		string text;
		// This uses the same mapping as LandingGear: 0 is nose, 1 is right, and any other value is
		// left. For example, index 2 with f false builds its names from "left" plus " Downlock".
		if (e != 0)
		{
			if (e != 1)
			{
				text = "left";
			}
			else
			{
				text = "right";
			}
		}
		else
		{
			text = "nose";
		}
		string side = text;
		string lockName = NativeStringExtensions.ToNativeFormat(side) + (f ? " Uplock" : " Downlock");
		string category = "Gear: " + NativeStringExtensions.ToNativeFormat(side) + (f ? " Uplock" : " Downlock");
		this.lockFailure = new NetworkElement(lockName + " fails to lock", null, new CyvoTor.ATA(new short[]
		{
			32,
			30
		}), lockName + " does not lock", category, "Fails to lock", new _Mkk7qW1C9pAqec5fG52v2G6ituc[1]);
		this.unlockFailure = new NetworkElement(lockName + " fails to unlock", null, new CyvoTor.ATA(new short[]
		{
			32,
			30
		}), lockName + " does not unlock", category, "Fails to unlock", new _Mkk7qW1C9pAqec5fG52v2G6ituc[1]);
		this.lockFailure._CjeaZz60nv5Yul7K0o32hRndN3E += new NetworkElement.ElementChangedHandler(this.OnFailureChanged);
	}

	internal bool IsLocked
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.isLocked;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			this.isLocked = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void RefreshState()
	{
		this.lockFailure.Validate();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void OnUpdate()
	{
	}

	private readonly NetworkElement unlockFailure;

	private readonly NetworkElement lockFailure;

	private bool isUplock;

	private bool isLocked;
}
