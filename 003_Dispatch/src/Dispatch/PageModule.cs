/*
 * A nested holder keeps static delegate slots shared process-wide: page text providers, binder
 * handlers, cache-change handlers and three message filters, plus one shared instance. Its
 * instance methods come in two kinds. A few compute their answer directly: two predicates over
 * PendingMessage and two fixed page labels. The RunHandler methods pass a cached page on to a
 * handler fetched from Module1.Invoke by integer key, cast to a delegate type paired with that
 * key, and called with this instance and the page. A second partial declaration of the same class
 * defines those paired delegate types.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal partial class PageModule
	{
		[Serializable]
		private sealed partial class CallbackSignatures
		{
			/// <summary>
			/// Its Func&lt;PendingMessage, bool&gt; type matches IsNotFmc, so that method bound to
			/// Instance fits here. An unassigned slot is null and throws NullReferenceException if
			/// invoked.
			/// </summary>
			public static Func<PendingMessage, bool> NotFmcFilter;

			/// <summary>
			/// This slot has the same shape as IsActive, so that method on Instance fits here just
			/// as IsNotFmc fits NotFmcFilter.
			/// </summary>
			public static Func<PendingMessage, bool> ActiveFilter;

			/// <summary>
			/// This is a static slot, so one value is shared by all code that reads it. Static
			/// fields are not part of serializing an instance, so the [Serializable] attribute does
			/// not carry these slots.
			/// </summary>
			public static CduScreen.PageTextProvider CallSite01;

			public static CduScreen.PageTextProvider CallSite02;

			public static CduScreen.PageTextProvider CallSite03;

			public static CduScreen.PageTextProvider CallSite04;

			public static CduScreen.PageTextProvider CallSite05;

			public static CduScreen.PageTextProvider CallSite06;

			public static CduScreen.PageTextProvider CallSite07;

			public static CduScreen.PageTextProvider CallSite08;

			public static CduScreen.PageTextProvider CallSite09;

			public static CduScreen.PageTextProvider CallSite10;

			public static CduScreen.PageTextProvider CallSite11;

			public static CduScreen.PageTextProvider CallSite12;

			public static CduScreen.PageTextProvider CallSite13;

			public static CduScreen.PageTextProvider CallSite14;

			public static CduScreen.PageTextProvider CallSite15;

			public static CduScreen.PageTextProvider CallSite16;

			public static CduScreen.PageTextProvider CallSite17;

			public static CduScreen.PageTextProvider CallSite18;

			public static CduScreen.PageTextProvider CallSite19;

			public static CduScreen.PageTextProvider CallSite20;

			public static CduScreen.PageTextProvider CallSite21;

			public static CduScreen.PageTextProvider CallSite22;

			/// <summary>
			/// This binder field has its own delegate type, distinct from CduScreen.PageTextProvider. It
			/// cannot be assigned from a call-site handler.
			/// </summary>
			public static BinderHandler BinderSite01;

			/// <summary>
			/// BinderHandler takes a cached page and returns nothing, so a handler kept in
			/// BinderSite01 or BinderSite02 can act on the page but cannot supply text for it.
			/// </summary>
			public delegate void BinderHandler(CduPage.CachedPage page);

			public static CduScreen.PageTextProvider CallSite23;

			public static CduScreen.PageTextProvider CallSite24;

			public static CduScreen.PageTextProvider CallSite25;

			public static CduScreen.PageTextProvider CallSite26;

			public static CduScreen.PageTextProvider CallSite27;

			public static CduScreen.PageTextProvider CallSite28;

			public static CduScreen.PageTextProvider CallSite29;

			public static CduScreen.PageTextProvider CallSite30;

			public static CduScreen.PageTextProvider CallSite31;

			public static CduScreen.PageTextProvider CallSite32;

			public static CduScreen.PageTextProvider CallSite33;

			public static CduScreen.PageTextProvider CallSite34;

			public static CduScreen.PageTextProvider CallSite35;

			public static CduScreen.PageTextProvider CallSite36;

			/// <summary>
			/// This slot uses the CacheChangedHandler type defined on CduPage.CachedPage, a third
			/// kind of delegate alongside PageTextProvider and BinderHandler.
			/// </summary>
			public static CduPage.CachedPage.CacheChangedHandler HandlerSite01;

			public static BinderHandler BinderSite02;

			public static CduPage.CachedPage.CacheChangedHandler HandlerSite02;

			public static CduScreen.PageTextProvider CallSite37;

			public static CduScreen.PageTextProvider CallSite38;

			public static CduScreen.PageTextProvider CallSite39;

			public static CduScreen.PageTextProvider CallSite40;

			public static CduScreen.PageTextProvider CallSite41;

			public static CduScreen.PageTextProvider CallSite42;

			public static CduScreen.PageTextProvider CallSite43;

			public static CduScreen.PageTextProvider CallSite44;

			public static CduPage.CachedPage.CacheChangedHandler HandlerSite03;

			public static CduPage.CachedPage.CacheChangedHandler HandlerSite04;

			public static CduScreen.PageTextProvider CallSite45;

			public static CduScreen.PageTextProvider CallSite46;

			public static CduScreen.PageTextProvider CallSite47;

			public static CduScreen.PageTextProvider CallSite48;

			public static CduPage.CachedPage.CacheChangedHandler HandlerSite05;

			public static CduPage.CachedPage.CacheChangedHandler HandlerSite06;

			public static CduScreen.PageTextProvider CallSite49;

			public static CduScreen.PageTextProvider CallSite50;

			public static CduScreen.PageTextProvider CallSite51;

			public static CduScreen.PageTextProvider CallSite52;

			public static CduScreen.PageTextProvider CallSite53;

			public static CduScreen.PageTextProvider CallSite54;

			public static CduScreen.PageTextProvider CallSite55;

			public static CduScreen.PageTextProvider CallSite56;

			public static CduScreen.PageTextProvider CallSite57;

			public static CduScreen.PageTextProvider CallSite58;

			public static CduScreen.PageTextProvider CallSite59;

			public static CduScreen.PageTextProvider CallSite60;

			public static CduScreen.PageTextProvider CallSite61;

			public static CduScreen.PageTextProvider CallSite62;

			public static CduScreen.PageTextProvider CallSite63;

			public static CduScreen.PageTextProvider CallSite64;

			public static CduScreen.PageTextProvider CallSite65;

			public static CduScreen.PageTextProvider CallSite66;

			public static CduScreen.PageTextProvider CallSite67;

			public static CduScreen.PageTextProvider CallSite68;

			public static CduScreen.PageTextProvider CallSite69;

			public static CduScreen.PageTextProvider CallSite70;

			public static CduScreen.PageTextProvider CallSite71;

			public static CduPage.CachedPage.CacheChangedHandler HandlerSite07;

			public static CduScreen.PageTextProvider CallSite72;

			public static CduScreen.PageTextProvider CallSite73;

			public static CduScreen.PageTextProvider CallSite74;

			/// <summary>
			/// This third filter slot has the same signature as NotFmcFilter and ActiveFilter, so
			/// either predicate method fits any of the three.
			/// </summary>
			public static Func<PendingMessage, bool> SelectionFilter;

			/// <summary>
			/// One shared instance is built by the static initializer before the first use of the
			/// class. Instance methods need a receiver, and the RunHandler methods pass it on as
			/// the first argument of the fetched handler.
			/// </summary>
			public static readonly CallbackSignatures Instance = new CallbackSignatures();

			/// <summary>
			/// NoInlining stops the JIT from folding this method into its callers, so it stays a
			/// real frame for delegates and stack traces.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsNotFmc(PendingMessage bs)
			{
				// String != is ordinal and case-sensitive: a Title of "FMC" gives false, while
				// "fmc" or a null Title gives true. A null message throws NullReferenceException.
				return bs.Title != "FMC";
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsActive(PendingMessage bs)
			{
				// Returns the message's IsAcknowledged flag unchanged: an acknowledged message
				// gives true and an unacknowledged one gives false.
				return bs.IsAcknowledged;
			}

			/// <summary>
			/// Key 175 is paired with RouteHandlerA. The method returns whatever string the fetched
			/// handler returns for this page.
			/// </summary>
			internal string RunHandler175(CduPage.CachedPage bs)
			{
				try
				{
					// The object fetched for key 175 must have been created as RouteHandlerA
					// exactly, or the cast throws InvalidCastException. A null result passes the
					// cast, but the Invoke after it then throws NullReferenceException.
					return ((RouteHandlerA)Module1.Invoke.Invoke(175)).Invoke(this, bs);
				}
				catch
				{
					// A bare throw rethrows the original exception with its stack trace, so
					// callers see exactly what the lookup, the cast or the handler raised.
					throw;
				}
			}

			internal string RunHandler176(CduPage.CachedPage bs)
			{
				try
				{
					// Key 176 and RouteHandlerB belong together. Changing the key without the
					// delegate type, or the reverse, breaks the cast at run time rather than at
					// compile time.
					return ((RouteHandlerB)Module1.Invoke.Invoke(176)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler177(CduPage.CachedPage bs)
			{
				try
				{
					// Key 177 is used with RouteHandlerC. The page reaches the handler as its
					// second argument, unchecked, so any null handling is up to the handler.
					return ((RouteHandlerC)Module1.Invoke.Invoke(177)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler178(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerD)Module1.Invoke.Invoke(178)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler179(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerE)Module1.Invoke.Invoke(179)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler180(CduPage.CachedPage bs)
			{
				try
				{
					// Key 180 is used with RouteHandlerF. Keys run one by one from 175, and the
					// route type letters advance with them.
					return ((RouteHandlerF)Module1.Invoke.Invoke(180)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler181(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerG)Module1.Invoke.Invoke(181)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler182(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerH)Module1.Invoke.Invoke(182)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler183(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerI)Module1.Invoke.Invoke(183)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler184(CduPage.CachedPage bs)
			{
				try
				{
					// Key 184 is used with RouteHandlerJ. Each call fetches the handler again, so
					// nothing here caches it between calls.
					return ((RouteHandlerJ)Module1.Invoke.Invoke(184)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler185(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerK)Module1.Invoke.Invoke(185)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler186(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerL)Module1.Invoke.Invoke(186)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler187(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerM)Module1.Invoke.Invoke(187)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler188(CduPage.CachedPage bs)
			{
				try
				{
					// Key 188 is used with RouteHandlerN.
					return ((RouteHandlerN)Module1.Invoke.Invoke(188)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler189(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerO)Module1.Invoke.Invoke(189)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler190(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerP)Module1.Invoke.Invoke(190)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler191(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerQ)Module1.Invoke.Invoke(191)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler192(CduPage.CachedPage bs)
			{
				try
				{
					// Key 192 is used with RouteHandlerR.
					return ((RouteHandlerR)Module1.Invoke.Invoke(192)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler193(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerS)Module1.Invoke.Invoke(193)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler194(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerT)Module1.Invoke.Invoke(194)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler195(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerU)Module1.Invoke.Invoke(195)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler196(CduPage.CachedPage bs)
			{
				try
				{
					// Key 196 is used with RouteHandlerV, the last of the single-letter string
					// handlers before the void route.
					return ((RouteHandlerV)Module1.Invoke.Invoke(196)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Key 197 breaks the pattern: it takes no page, returns nothing, and its
			/// RouteVoidHandler receives only this instance.
			/// </summary>
			internal void RunHandler197()
			{
				try
				{
					((RouteVoidHandler)Module1.Invoke.Invoke(197)).Invoke(this);
				}
				catch
				{
					// As in the string routes, any failure from the lookup, the cast or the
					// handler reaches the caller unchanged.
					throw;
				}
			}

			internal string RunHandler198(CduPage.CachedPage bs)
			{
				try
				{
					// Key 198 resumes the page-to-string pattern with RouteHandlerX, right after
					// the void route at 197.
					return ((RouteHandlerX)Module1.Invoke.Invoke(198)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler199(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerY)Module1.Invoke.Invoke(199)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler200(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerZ)Module1.Invoke.Invoke(200)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler201(CduPage.CachedPage bs)
			{
				try
				{
					// From key 201 the route types switch to two-letter names, starting with
					// RouteHandlerEu, but the call shape stays the same.
					return ((RouteHandlerEu)Module1.Invoke.Invoke(201)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler202(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerEv)Module1.Invoke.Invoke(202)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler203(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerEw)Module1.Invoke.Invoke(203)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// This method computes its label directly rather than through a keyed handler.
			/// NoInlining keeps it a separate frame.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string GetPauseToken(CduPage.CachedPage bs)
			{
				// The page is ignored, so even a null page yields the constant "<PAUSE".
				return "<PAUSE";
			}

			internal string RunHandler204(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerEx)Module1.Invoke.Invoke(204)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler205(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerEy)Module1.Invoke.Invoke(205)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// Like GetPauseToken, this label needs no lookup and ignores its page argument.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string GetFreezeToken(CduPage.CachedPage bs)
			{
				// The page is ignored, so even a null page yields "<FREEZE".
				return "<FREEZE";
			}

			internal string RunHandler206(CduPage.CachedPage bs)
			{
				try
				{
					return ((RouteHandlerEz)Module1.Invoke.Invoke(206)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler207(CduPage.CachedPage bs)
			{
				try
				{
					// Key 207 with RouteHandlerFa is the highest key used, and RunHandler207 is
					// the last keyed route.
					return ((RouteHandlerFa)Module1.Invoke.Invoke(207)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}
		}
	}
}

namespace Dispatch
{
	internal partial class PageModule
	{
		private sealed partial class CallbackSignatures
		{
			/// <summary>
			/// Each route has its own delegate type even where the signatures match. Delegate types
			/// are not convertible by cast, so the object stored for key 175 must be a
			/// RouteHandlerA. The first parameter receives the CallbackSignatures instance and the
			/// second the page.
			/// </summary>
			private delegate string RouteHandlerA(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerB(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerC(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerD(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerE(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerF(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerG(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerH(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerI(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerJ(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerK(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerL(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerM(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerN(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerO(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerP(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerQ(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerR(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerS(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerT(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerU(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerV(CallbackSignatures p0, CduPage.CachedPage p1);
			/// <summary>
			/// This is the only route type without a page parameter or return value, used for key
			/// 197.
			/// </summary>
			private delegate void RouteVoidHandler(CallbackSignatures p0);
			private delegate string RouteHandlerX(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerY(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerZ(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerEu(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerEv(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerEw(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerEx(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerEy(CallbackSignatures p0, CduPage.CachedPage p1);
			private delegate string RouteHandlerEz(CallbackSignatures p0, CduPage.CachedPage p1);
			/// <summary>
			/// RouteHandlerFa serves key 207. Adding a route means declaring a new delegate type
			/// here and pairing it with its key in a matching RunHandler method.
			/// </summary>
			private delegate string RouteHandlerFa(CallbackSignatures p0, CduPage.CachedPage p1);
		}
	}
}
