/*
 * Defines a set of private factory delegate signatures on SetupBuilder and the
 * SlideSelectionSource formatter, which wraps one SetupItem in a two-way binding and exposes XML
 * elements for it. The constructor reads the item's IsSimple flag to pick both the element type
 * name and the kind of binding: a bool binding or an int binding. Both bindings reach the item
 * through one SelectionState object, whose getter and setter methods become the binding's
 * delegates. Every non-trivial method body works the same way: it asks Module1.Invoke.Invoke for
 * an object by an integer key, casts it to the matching private delegate type and calls it with
 * the current instance.
 */
using _CeCvKdqrMGQLbWNbcz1fak7J7Qd;
using _FCdUPRdYPtH95FbtM670XUyXAJj;
using _IRnfJUPJAj2BzbJv7wJunRzbppB;
using _RiaMEvWyBYASl6KFhJajKVIEQiA;
using _UbioSakPCaRX6EDHvTCqHCHwOKG;
using _YkRMP30imQtmTkbcivnHXO38sUr;
using _ZRTdNAHMQYHGfYsxNkix8FxNUan;
using _8E2M3T0tuAb5rfZJdQOiRXxCsep;
using _8KNYkJ3dkIUhnLFT6HQGP2hyalA;
using _8PdtkkCx9kPwa1Nc7c2KIGXefci;
using _9m40l6uovTmUWeU4wm5SeIrNSSd;
using _bsYWvW0wVQrvfvKl0b0ORWe4yHw;
using _f4wXlIOU5G7vFoagUavRxAH1BxJ;
using _fBv1UMgXOJsytlDxXI9fkDO9dss;
using _fxQrQ0PNQeWoHJMuVr4Ve1EL5YD;
using _G1aT9XWFB6Xg3ukKgYSAFOLZ9bc;
using _gt6sNrPIRUmZRHwgdiYixqMM5Yc;
using _h5xnAoPUqYzIqluxrR6AbeNRtFA;
using _Gx9X0RQ8qD8xEAPZcLIl6p5qLRr;
using _IQSYAKPZ8lJjPaJX6KpgY726lT5;
using _iqZK7lHJ3Qo4lKqoLzAfh5jvAtf;
using _JwwSVyhVYCOWmwlnSuInFSuFv1i;
using _KA2E9yhRCwIMJ97m9WGqwlDczt2;
using _KBFVKslmZvsgjLx4ImqXK5gl6CB;
using _ksGrN6L66hp9QO0iUbENjoD7Xf8;
using _LSYwJohjcTxRAL6oDaxFnAVAdTe;
using _n2manhPejZ8UHGbAnltYgU1vLw;
using _NrMfnR5VmcwXXNNJbDAradCtcab;
using _pVbW9lTg3n5uAE0dk6W6BRnYCcW;
using _QyFRvBTsaV6PDCX19v5YagvBNib;
using _rRM4igEs9NkCmp4VXOlTbiMZyWn;
using _SAoVAqSRyBXVD0ZvBLmBUwuNoyg;
using _SGREZmqlCwyYMEfx5lSq9KNdm6A;
using _SiWwgv6OPAxQlsjijUt7Hlqkhig;
using _skkzZdzqAQLERcfU5JAz6P2Jq7V;
using _tiWJ3dbmKXUI9PITk4YzOvp8rCV;
using _tT4YY5QFPpWpScmZyhGerbHCzz7;
using _urzPNv8Ozvkvqv9p8d9GKBzBjef;
using _VaBXiUJRxOaVOfl47EcvV5dXJm0;
using _VXhELAkeSux4zI4B0VRp96Sqd3d;
using _wbHWn3Wf9ohfVAT2r6QaCKlm4i2;
using _WDGSGH9qT7UoiIFTPvNzbRq8Nbb;
using _wZixOyypvi58Z8cQUJjtmzyulSH;
using _x6KD8qWkeVq0TGhTOelwJl5VON5;
using _XgA4WUJeo8AEabULuBHp9BlZo6G;
using _XkqG0n4qdA4JsLTWd95advX4KGQ;
using _YASvZXmuvrSR7NP85GJrldrTy2C;
using _YfzdmtHdp08F7utuUO0EFbWGduh;
using _YmTYUG6GS9rYWwbw7WJkIT4lUXo;
using _YUXia4xMsTm8zUTak4v4YW8FDRO;
using _z7zqN9XTWw3wGJEYlGCL20fRdM9;
using _zT8IiN3JUVxMpr4BM2IQbbmrsYX;
using _CeCvKdqrMGQLbWNbcz1fak7J7Qd._D1kSB7GgIN8x2BBCI1l8XGiUI4DA;
using _FCdUPRdYPtH95FbtM670XUyXAJj._6fhbFEHSQmDWlDyFtM6YrvOaAys;
using _IRnfJUPJAj2BzbJv7wJunRzbppB._SQKN6XoIEmfOOdmBOJ5B97FGYnd3;
using _RiaMEvWyBYASl6KFhJajKVIEQiA._8rtrJHFlLG0ASiQ76FaY3bIb8MZ;
using _UbioSakPCaRX6EDHvTCqHCHwOKG._GfOyUASxnVs83ggTyt9tY7QVvHx;
using _YkRMP30imQtmTkbcivnHXO38sUr._pyrtrHLAc1MQV833iex9cCFXv49_;
using _ZRTdNAHMQYHGfYsxNkix8FxNUan._R5sHGZr9lKvfGHa8NYyklfLBQU6;
using _8E2M3T0tuAb5rfZJdQOiRXxCsep._2bOctcAf1Rbt4pqN0udrSUKvtBg;
using _8KNYkJ3dkIUhnLFT6HQGP2hyalA._gwT5BlmxgEKLmGbQwK3pICUtX3Rf;
using _8PdtkkCx9kPwa1Nc7c2KIGXefci._44iy4maB6yJCmHtYgCuQAaXtF3q;
using _9m40l6uovTmUWeU4wm5SeIrNSSd._RKsIuxhTOetMgV7yY79BxoFsOsF;
using _bsYWvW0wVQrvfvKl0b0ORWe4yHw._4RmYiZdSq4UDXXc1MKRo1PYgQoJ;
using _cgEXW9WmjGrBuA1gPUhziTf8O2L._dbEm3pB9TCSYzTJKLknIX2h6ZkmE;
using _f4wXlIOU5G7vFoagUavRxAH1BxJ._1J9IvSyxe8tIz4oKc1T0zukdG7bF5;
using _fBv1UMgXOJsytlDxXI9fkDO9dss._oKLfuREqtvoulZyYslMxknnCFgSJ;
using _fxQrQ0PNQeWoHJMuVr4Ve1EL5YD._DalxJIRC6INXhc7Uy05Cfdycx_9;
using _G1aT9XWFB6Xg3ukKgYSAFOLZ9bc._tZXSpJS46gSNkvO1Y0OQbJ7IR8h;
using _gt6sNrPIRUmZRHwgdiYixqMM5Yc._knSJBSUhb4a1oz9BxQIJsosZQtM;
using _h5xnAoPUqYzIqluxrR6AbeNRtFA._PlKwuCiFLRPAD9suF4teoGpANTb;
using _Gx9X0RQ8qD8xEAPZcLIl6p5qLRr._OZ9QCMmHkoZv8CvymnyE3NZLMDe;
using _IQSYAKPZ8lJjPaJX6KpgY726lT5._gx9RkMvHTNZ6bA3Ri8OsS2qpOIi;
using _iqZK7lHJ3Qo4lKqoLzAfh5jvAtf._LXw9kOB4XNysaXQ16k9AggyPXK0o;
using _JwwSVyhVYCOWmwlnSuInFSuFv1i._kessdm9LD9n37VYf3O7zh9uid4I;
using _KA2E9yhRCwIMJ97m9WGqwlDczt2._znJU6Ufu2NPIlRsgtQs1y0f_1_;
using _KBFVKslmZvsgjLx4ImqXK5gl6CB._GrZFN5eSBTBA9qpQL6SEEH1sisl;
using _ksGrN6L66hp9QO0iUbENjoD7Xf8._hUWvi21w44uGkmq5TJYkWk8kz28Q;
using _LSYwJohjcTxRAL6oDaxFnAVAdTe._miqMr1rJcE2oqgJHUER8zsKBgQ6;
using _n2manhPejZ8UHGbAnltYgU1vLw._8bQJ692FlZHvsfSSpYmvKE1v0kt;
using _NrMfnR5VmcwXXNNJbDAradCtcab._q3CyK5Ktfz91O3MlcSh88ifZ;
using _pVbW9lTg3n5uAE0dk6W6BRnYCcW._EMyHzEtC3mx8iV8lUwW2W3_g;
using _QyFRvBTsaV6PDCX19v5YagvBNib._8HaSBfteW0mf88Z0QSOkIb8G;
using _rRM4igEs9NkCmp4VXOlTbiMZyWn._amzF1e2DdLEJjxYAKqCWmah3;
using _SAoVAqSRyBXVD0ZvBLmBUwuNoyg._uniIGKEOI5SRdyzk7SYz9EN3;
using _SGREZmqlCwyYMEfx5lSq9KNdm6A._ROEJlYEhurmus86H5f54a5I3;
using _f0IJ5PQYCwH9MHgoHqkFvojy06A._nUtNHyQYymsrN9HibNKnCaEXJ;
using _SiWwgv6OPAxQlsjijUt7Hlqkhig._KIJHXmqdrLgsiVkQOqyjzqYF;
using _skkzZdzqAQLERcfU5JAz6P2Jq7V._HsJE3kspxxhkVoi6GPlo9CEb;
using _tiWJ3dbmKXUI9PITk4YzOvp8rCV._XS9OBAEWDJltftXnJaFSBj1N;
using _tT4YY5QFPpWpScmZyhGerbHCzz7._V4wXgIAvFakDTP1yXUbzYLaI9;
using _urzPNv8Ozvkvqv9p8d9GKBzBjef._KlSUXXeJvRSPUp0oFh4w6nr1;
using _VaBXiUJRxOaVOfl47EcvV5dXJm0._YJ1zTphhtohhYFCQ94gRuIj4;
using _VXhELAkeSux4zI4B0VRp96Sqd3d._yaMYCygJron2ha4wLLeoDfVk4;
using _wbHWn3Wf9ohfVAT2r6QaCKlm4i2._JmYkbCpAbrpY4FxoF7t5d7Pb;
using _UgraUAY7T4jOemdw6EN9YSwOjT1._hw1ABdTrSEW8S08eDm3BaJoC;
using _wZixOyypvi58Z8cQUJjtmzyulSH._MD64cCO938w1RLUH0j6rTBfbz;
using _x6KD8qWkeVq0TGhTOelwJl5VON5._2BpCAfZ022e3Rms9gyULh8869;
using _XgA4WUJeo8AEabULuBHp9BlZo6G._Erm7keOIHnZCjOsQqLVDiSjo;
using _XkqG0n4qdA4JsLTWd95advX4KGQ._jamAEiJemXxzDJ4nGOt6KA2ys7;
using _YASvZXmuvrSR7NP85GJrldrTy2C._wYiBYHCg5gbB8QPPNVLcAU9yW;
using _YfzdmtHdp08F7utuUO0EFbWGduh._UTx0p1x5cRhbqqOHeuPu1IEe8;
using _YmTYUG6GS9rYWwbw7WJkIT4lUXo._gf7cAiEyeNjnrOXvBgtYT6Kd;
using _YUXia4xMsTm8zUTak4v4YW8FDRO._82ZsDKwGtijtWqTl9syAAxgj6;
using _z7zqN9XTWw3wGJEYlGCL20fRdM9._QKEdl0TzZk0Dr8beSK8JiSCS;
using _zT8IiN3JUVxMpr4BM2IQbbmrsYX._qSg1rUM0QZB2Tjhc12w8ESeqw;
using Module1;
using Phidgets;
using Phidgets.Events;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Assemblies;
using System.Diagnostics;
using System.IO.Compression;
using System.IO.Ports;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.ServiceModel.Security;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace AlteLin
{
	public partial class SetupBuilder : HardwareRegistry
	{
		/// <summary>
		/// Parameterless signature that returns an XmlElementProxy; every Provide…Value and
		/// ProvideFlag… delegate below has this same shape and differs only by name.
		/// </summary>
		private delegate XmlElementProxy ProvideFirstValue();

		private delegate XmlElementProxy ProvideSecondValue();

		private delegate XmlElementProxy ProvideThirdValue();

		private delegate XmlElementProxy ProvideFourthValue();

		private delegate XmlElementProxy ProvideFifthValue();

		/// <summary>
		/// Turns a string-to-string dictionary into a WeatherPreset.
		/// </summary>
		private delegate WeatherPreset BuildFromAttributes(Dictionary<string, string> p0);

		private delegate XmlElementProxy ProvideSixthValue();

		private delegate XmlElementProxy ProvideSeventhValue();

		private delegate XmlElementProxy ProvideEighthValue();

		private delegate XmlElementProxy ProvideNinthValue();

		private delegate XmlElementProxy ProvideTenthValue();

		/// <summary>
		/// Builds an XElement from a double, a string and two bool switches.
		/// </summary>
		private delegate XElement CreateNumericElement(double p0, string p1, bool p2, bool p3);

		private delegate XElement CreateTypedElement2(Type p0, string p1);

		private delegate ElementSource CreateRecord();

		private delegate XmlElementProxy ProvideEleventhValue();

		private delegate XmlElementProxy ProvideTwelfthValue();

		private delegate XmlElementProxy ProvideThirteenthValue();

		/// <summary>
		/// Parameterless signature that returns a Handler; each ProvideSegment… delegate and the
		/// LoaderHandle and MapperHandle delegates below share it.
		/// </summary>
		private delegate Handler ProvideSegment();

		private delegate Handler LoaderHandle();

		private delegate Handler ProvideSegmentThird();

		/// <summary>
		/// Parameterless signature that returns a Formatter; the ProvideLabel… delegates share this
		/// shape.
		/// </summary>
		private delegate Formatter FormatterHandle();

		private delegate Handler ProvideSegmentFourth();

		private delegate Handler MapperHandle();

		private delegate Handler ProvideSegmentSixth();

		private delegate Handler ProvideSegmentSeventh();

		/// <summary>
		/// Produces a string from two string dictionaries plus a ResolutionContext.
		/// </summary>
		private delegate string ResolveWithContext(Dictionary<string, string> p0, Dictionary<string, string> p1, ResolutionContext p2);

		/// <summary>
		/// The params array lets callers pass any number of child nodes, including none.
		/// </summary>
		private delegate XElement CreateElementWithContent(string p0, params XObject[] p1);

		private delegate XElement CreateEmptyElement();

		private delegate XElement CreateNamedElement2(string p0, Handler p1);

		/// <summary>
		/// Maps a sequence of LayoutEngine spans and one RectangleSplitter rectangle to a single
		/// ProjectionResult.
		/// </summary>
		private delegate ProjectionResult ProjectItems(IEnumerable<LayoutEngine.ResolveResult.Span> p0, RectangleSplitter.Rect p1);

		private delegate XElement CreateRootElement2();

		private delegate Formatter ProvideLabelSecond();

		private delegate Formatter ProvideLabelThird();

		private delegate Handler ProvideSegmentEighth();

		private delegate XElement CreateFlaggedElement(string p0, bool p1);

		private delegate XElement AppendNamedChild(XElement p0, string p1);

		/// <summary>
		/// Pairs a bool binding with a string; CreateBoundLabel below takes the same arguments but
		/// yields a Formatter.
		/// </summary>
		private delegate XElement CreateBoundElement(BoundValue<bool> p0, string p1);

		private delegate Formatter CreateBoundLabel(BoundValue<bool> p0, string p1);

		private delegate XmlElementProxy ProvideFlagA();

		private delegate XmlElementProxy ProvideFlagB();

		private delegate XmlElementProxy ProvideFlagC();

		private delegate XmlElementProxy ProvideFlagD();

		private delegate Formatter ProvideLabelFourth();

		private delegate XmlElementProxy ProvideFlagE();

		private delegate XmlElementProxy ProvideFlagF();

		private delegate XmlElementProxy ProvideFlagG();

		private delegate Handler ProvideSegmentNinth();

		private delegate Handler ProvideSegmentTenth();
	}
	/// <summary>
	/// Formatter that presents one SetupItem either as a bool-valued "slide" or as an int-valued
	/// "selection", depending on the item's IsSimple flag.
	/// </summary>
	internal class SlideSelectionSource : Formatter
	{
		/// <summary>
		/// Holds the SetupItem that the binding's getter and setter delegates act on, so every read
		/// or write through the binding reaches this same object.
		/// </summary>
		private sealed class SelectionState
		{
			public SetupItem Context;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public SelectionState()
			{
			}

			/// <summary>
			/// Getter target for the bool binding; it resolves its handler and calls it with this
			/// instance.
			/// </summary>
			internal bool ReadSlideFlag()
			{
				try
				{
					// The resolved object is cast through object to the delegate type; if it has a
					// different type, the cast throws InvalidCastException.
					return ((SelectionState.GetSlideFlagHandler)(object)Module1.Invoke.Invoke(3384))(this);
				}
				catch
				{
					// A bare throw rethrows the same exception with its original stack trace, so
					// callers see the failure exactly as raised.
					throw;
				}
			}

			/// <summary>
			/// Setter target for the bool binding; it passes the new value on to the resolved
			/// handler.
			/// </summary>
			internal void WriteSlideFlag(bool e)
			{
				try
				{
					((SelectionState.SetSlideFlagHandler)(object)Module1.Invoke.Invoke(3385))(this, e);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Getter target for the int binding used when the item is not simple.
			/// </summary>
			internal int ReadCount()
			{
				try
				{
					return ((SelectionState.GetCountHandler)(object)Module1.Invoke.Invoke(3386))(this);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Setter target for the int binding; it forwards the new count to the resolved
			/// handler.
			/// </summary>
			internal void WriteCount(int e)
			{
				try
				{
					((SelectionState.SetCountHandler)(object)Module1.Invoke.Invoke(3387))(this, e);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Each handler signature takes the SelectionState as an explicit first argument
			/// because the resolved target is called with the instance rather than bound to it.
			/// </summary>
			private delegate bool GetSlideFlagHandler(SelectionState p0);

			private delegate void SetSlideFlagHandler(SelectionState p0, bool p1);

			private delegate int GetCountHandler(SelectionState p0);

			private delegate void SetCountHandler(SelectionState p0, int p1);
		}

		/// <summary>
		/// Carries an index alongside CreateLabelElement, so the resolved handler can read it from
		/// the instance it receives.
		/// </summary>
		private sealed class LabelContext
		{
			public int index;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LabelContext()
			{
			}

			/// <summary>
			/// Builds an XElement from the given string by passing this context and the string to
			/// the resolved handler.
			/// </summary>
			internal XElement CreateLabelElement(string b)
			{
				try
				{
					return ((LabelContext.LabelElementBuilder)(object)Module1.Invoke.Invoke(3388))(this, b);
				}
				catch
				{
					throw;
				}
			}

			private delegate XElement LabelElementBuilder(LabelContext p0, string p1);
		}

		/// <summary>
		/// One object acts as both the sequence and its enumerator, with a state field, a current
		/// element and the creating thread's ID.
		/// </summary>
		private sealed class ElementEnumerator : IEnumerable<XElement>, IEnumerator<XElement>, IEnumerable, IDisposable, IEnumerator
		{
			/// <summary>
			/// Starts as the value given to the constructor.
			/// </summary>
			private int state;

			/// <summary>
			/// Both Current properties return this field directly, so it stays null until something
			/// assigns it.
			/// </summary>
			private XElement current;

			/// <summary>
			/// Captured once at construction from Environment.CurrentManagedThreadId.
			/// </summary>
			private int threadId;

			/// <summary>
			/// Public, so whoever creates the enumerator must set it.
			/// </summary>
			public SlideSelectionSource Owner;

			[DebuggerHidden]
			public ElementEnumerator(int c)
			{
				state = c;
				threadId = Environment.CurrentManagedThreadId;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			void IDisposable.Dispose()
			{
			}

			/// <summary>
			/// Advances the sequence through the resolved handler; the bool it returns is passed
			/// straight back to foreach.
			/// </summary>
			bool IEnumerator.MoveNext()
			{
				try
				{
					return ((ElementEnumerator.MoveNextHandler)(object)Module1.Invoke.Invoke(3389))(this);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Returns the stored element without any state check.
			/// </summary>
			XElement IEnumerator<XElement>.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			/// <summary>
			/// Restarting is unsupported, so a new pass needs a fresh enumerator from
			/// GetEnumerator.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				throw new NotSupportedException();
			}

			object IEnumerator.Current
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				[DebuggerHidden]
				get
				{
					return current;
				}
			}

			/// <summary>
			/// Hands back an enumerator produced by the resolved handler for this instance.
			/// </summary>
			[DebuggerHidden]
			IEnumerator<XElement> System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement>.GetEnumerator()
			{
				try
				{
					return ((ElementEnumerator.GetEnumeratorHandler)(object)Module1.Invoke.Invoke(3390))(this);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// The non-generic path casts to the generic interface, so both GetEnumerator overloads
			/// end up at the same handler.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			[DebuggerHidden]
			IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<XElement>)this).GetEnumerator();
			}

			private delegate bool MoveNextHandler(ElementEnumerator p0);

			private delegate IEnumerator<XElement> GetEnumeratorHandler(ElementEnumerator p0);
		}

		private delegate IEnumerable<XElement> GetElementsHandler(SlideSelectionSource p0);

		/// <summary>
		/// The same SetupItem that SelectionState.Context holds, kept on the outer object.
		/// </summary>
		private SetupItem setupItem;

		/// <summary>
		/// Typed as IXmlConfigurable so it can hold either BoundValue&lt;bool&gt; or
		/// BoundValue&lt;int&gt;, whichever the constructor chose.
		/// </summary>
		private IXmlConfigurable binding;

		/// <summary>
		/// Either "slide" or "selection"; it is set in the same step that selects the binding type.
		/// </summary>
		private string elementType;

		/// <summary>
		/// The SelectionState is created here and is referenced by the binding's delegates, so it
		/// stays alive as long as the binding does.
		/// </summary>
		public SlideSelectionSource(SetupItem b)
		{
			SelectionState selectionState = new SelectionState();
			selectionState.Context = b;
			setupItem = selectionState.Context;
			// Example: with IsSimple true, elementType becomes "slide" and the bool branch below
			// runs; with IsSimple false, elementType becomes "selection" and the int branch runs.
			elementType = (selectionState.Context.IsSimple ? "slide" : "selection");
			if (selectionState.Context.IsSimple)
			{
				// The getter and setter are methods of selectionState, so the binding reads and
				// writes through the Context captured above.
				binding = new BoundValue<bool>(new BoundValue<bool>.ValueGetter(selectionState.ReadSlideFlag), new BoundValue<bool>.ValueSetter(selectionState.WriteSlideFlag), 1000);
			}
			else
			{
				// Same wiring as the bool branch, but it uses the count accessors with an
				// int-typed binding.
				binding = new BoundValue<int>(new BoundValue<int>.ValueGetter(selectionState.ReadCount), new BoundValue<int>.ValueSetter(selectionState.WriteCount), 1000);
			}
		}

		/// <summary>
		/// Returns the XML elements for this source, produced by the resolved handler for this
		/// instance.
		/// </summary>
		public IEnumerable<XElement> GetElements()
		{
			try
			{
				return ((GetElementsHandler)(object)Module1.Invoke.Invoke(3383))(this);
			}
			catch
			{
				throw;
			}
		}
	}
}
