namespace ZenreVio
{
	/// <summary>
	/// Both members are read-only; implementers decide how the values are produced.
	/// </summary>
	internal interface OptionsProvider
	{
		bool IncreaseQueue
		{
			get;
		}

		int HideNetwork
		{
			get;
		}
	}
}
