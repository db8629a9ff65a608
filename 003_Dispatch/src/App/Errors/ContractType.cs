namespace App.Errors
{
	/// <summary>
	/// Specifies the kind of contract.
	/// </summary>
	internal enum ContractType
	{
		/// <summary>
		/// No type specified.
		/// </summary>
		None = 0,
		/// <summary>
		/// Object type.
		/// </summary>
		Object = 1,
		/// <summary>
		/// Array type.
		/// </summary>
		Array = 2,
		/// <summary>
		/// Primitive type.
		/// </summary>
		Primitive = 3,
		/// <summary>
		/// String type.
		/// </summary>
		String = 4,
		/// <summary>
		/// Dictionary type.
		/// </summary>
		Dictionary = 5,
		/// <summary>
		/// Dynamic object type.
		/// </summary>
		Dynamic = 6,
		/// <summary>
		/// Serializable object type.
		/// </summary>
		Serializable = 7,
		/// <summary>
		/// Linq type.
		/// </summary>
		Linq = 8
	}
}
