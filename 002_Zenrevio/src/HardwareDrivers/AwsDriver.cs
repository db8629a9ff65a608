/*
 * Describes a hardware driver that is available only when the hardware manager can load the AWS
 * profile kind. It reports the same fixed string as its key, display name and description, asks
 * for a text gate selector, and declares that it has configuration. Its two static port numbers
 * are set once, in the static constructor.
 */
using System.Runtime.CompilerServices;
using CyvoTor;
namespace HardwareDrivers
{
	internal class AwsDriver : HardwareDriverBase
	{
		private static int primaryPort;

		private static int secondaryPort;

		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return HardwareManager.CanLoad(ProfileKind.AWS);
			}
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetKey()
		{
			return "awsDriver";
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetDisplayName()
		{
			return "awsDriver";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public override string GetDescription()
		{
			return "awsDriver";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			// The entry argument is not read, so every entry gets the same selector.
			return CyvoTor.GateSelectorEnum.TEXT;
		}

		public override bool HasConfig
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AwsDriver()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static AwsDriver()
		{
			primaryPort = 8090;
			secondaryPort = 9090;
		}
	}
}
