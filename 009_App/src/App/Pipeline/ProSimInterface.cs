/*
 * Contracts for formatting objects, receiving a graphics context, building paths and checking
 * readiness, plus the ExtensionLevel enum.
 */
namespace App.Pipeline
{
	internal interface IStringifier
	{
		string Format(object le);
	}

	internal interface IEventSink
	{
		void Receive(IGraphicsContext sdk);
	}

	/// <summary>
	/// Each builder step returns IChainable so that further calls can follow. The exceptions are
	/// the two Query overloads, which return IStringTransformer instead.
	/// </summary>
	internal interface IPathBuilder : IChainable
	{
		IChainable Section(string p0);

		IChainable Key(string p0);

		IChainable Group(string p0);

		IChainable Tag(string p0);

		IChainable Node(string p0);

		IChainable Element(string p0, string p1, string p2);

		IChainable Attribute(string p0, string p1, string p2, string p3);

		IChainable Pair(string p0, string p1);

		IStringTransformer Query(string p0);

		IStringTransformer Query(string p0, string p1);

		IChainable Filter(string p0, string p1);

		IChainable Filter(string p0, string p1, string p2);
	}

	internal interface IReadiness
	{
		/// <summary>
		/// Reports whether the implementer is ready; the result is a plain boolean with no details.
		/// </summary>
		bool IsReady();
	}

	internal enum ExtensionLevel
	{
		Pure,
		FSExtended,
		ProSimExtended
	}
}
