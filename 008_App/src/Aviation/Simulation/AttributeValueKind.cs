using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// String is 0 and is therefore the default interpretation.
	/// </summary>
	internal enum AttributeValueKind
	{
		/// <summary>
		/// Attribut wird als Zeichenkette ausgewertet.
		/// </summary>
		String,
		/// <summary>
		/// Attribut enthält einen Verweis auf ein Symbol
		/// </summary>
		Symbol,
		/// <summary>
		/// DefaultValue is 2.
		/// </summary>
		DefaultValue,
	}
}
