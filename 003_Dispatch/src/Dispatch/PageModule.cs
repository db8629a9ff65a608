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
			/// This field holds a predicate over queued messages that excludes the flight
			/// management computer's own entries. It is static, so one assignment is seen by every
			/// PageModule.
			/// </summary>
			public static Func<PendingMessage, bool> NotFmcFilter;

			/// <summary>
			/// This field holds a predicate that keeps only acknowledged messages. Like the other
			/// fields, it is shared across all instances.
			/// </summary>
			public static Func<PendingMessage, bool> ActiveFilter;

			public static CallSiteHandler CallSite01;

			public static CallSiteHandler CallSite02;

			public static CallSiteHandler CallSite03;

			public static CallSiteHandler CallSite04;

			public static CallSiteHandler CallSite05;

			public static CallSiteHandler CallSite06;

			public static CallSiteHandler CallSite07;

			public static CallSiteHandler CallSite08;

			public static CallSiteHandler CallSite09;

			public static CallSiteHandler CallSite10;

			public static CallSiteHandler CallSite11;

			public static CallSiteHandler CallSite12;

			public static CallSiteHandler CallSite13;

			public static CallSiteHandler CallSite14;

			public static CallSiteHandler CallSite15;

			public static CallSiteHandler CallSite16;

			public static CallSiteHandler CallSite17;

			public static CallSiteHandler CallSite18;

			public static CallSiteHandler CallSite19;

			public static CallSiteHandler CallSite20;

			public static CallSiteHandler CallSite21;

			public static CallSiteHandler CallSite22;

			/// <summary>
			/// This binder field has its own delegate type, distinct from CallSiteHandler. It
			/// cannot be assigned from a call-site handler.
			/// </summary>
			public static BinderHandler BinderSite01;

			public static CallSiteHandler CallSite23;

			public static CallSiteHandler CallSite24;

			public static CallSiteHandler CallSite25;

			public static CallSiteHandler CallSite26;

			public static CallSiteHandler CallSite27;

			public static CallSiteHandler CallSite28;

			public static CallSiteHandler CallSite29;

			public static CallSiteHandler CallSite30;

			public static CallSiteHandler CallSite31;

			public static CallSiteHandler CallSite32;

			public static CallSiteHandler CallSite33;

			public static CallSiteHandler CallSite34;

			public static CallSiteHandler CallSite35;

			public static CallSiteHandler CallSite36;

			/// <summary>
			/// These cache-change handler fields are interleaved with the call-site fields.
			/// Renaming or reordering one kind does not affect the other, because each field is
			/// referenced by name.
			/// </summary>
			public static CachedPage.CacheChangedHandler HandlerSite01;

			public static BinderHandler BinderSite02;

			public static CachedPage.CacheChangedHandler HandlerSite02;

			public static CallSiteHandler CallSite37;

			public static CallSiteHandler CallSite38;

			public static CallSiteHandler CallSite39;

			public static CallSiteHandler CallSite40;

			public static CallSiteHandler CallSite41;

			public static CallSiteHandler CallSite42;

			public static CallSiteHandler CallSite43;

			public static CallSiteHandler CallSite44;

			public static CachedPage.CacheChangedHandler HandlerSite03;

			public static CachedPage.CacheChangedHandler HandlerSite04;

			public static CallSiteHandler CallSite45;

			public static CallSiteHandler CallSite46;

			public static CallSiteHandler CallSite47;

			public static CallSiteHandler CallSite48;

			public static CachedPage.CacheChangedHandler HandlerSite05;

			public static CachedPage.CacheChangedHandler HandlerSite06;

			public static CallSiteHandler CallSite49;

			public static CallSiteHandler CallSite50;

			public static CallSiteHandler CallSite51;

			public static CallSiteHandler CallSite52;

			public static CallSiteHandler CallSite53;

			public static CallSiteHandler CallSite54;

			public static CallSiteHandler CallSite55;

			public static CallSiteHandler CallSite56;

			public static CallSiteHandler CallSite57;

			public static CallSiteHandler CallSite58;

			public static CallSiteHandler CallSite59;

			public static CallSiteHandler CallSite60;

			public static CallSiteHandler CallSite61;

			public static CallSiteHandler CallSite62;

			public static CallSiteHandler CallSite63;

			public static CallSiteHandler CallSite64;

			public static CallSiteHandler CallSite65;

			public static CallSiteHandler CallSite66;

			public static CallSiteHandler CallSite67;

			public static CallSiteHandler CallSite68;

			public static CallSiteHandler CallSite69;

			public static CallSiteHandler CallSite70;

			public static CallSiteHandler CallSite71;

			public static CachedPage.CacheChangedHandler HandlerSite07;

			public static CallSiteHandler CallSite72;

			public static CallSiteHandler CallSite73;

			public static CallSiteHandler CallSite74;

			/// <summary>
			/// This is a third message predicate, kept alongside the two above. Its rule is set
			/// wherever the field is assigned.
			/// </summary>
			public static Func<PendingMessage, bool> SelectionFilter;

			/// <summary>
			/// This single shared instance is the target the RunHandler methods pass as "this" to
			/// each handler. Handlers therefore receive the same object on every call.
			/// </summary>
			public static readonly CallbackSignatures Instance = new CallbackSignatures();

			/// <summary>
			/// NoInlining keeps this method a distinct call target, so a delegate bound to it
			/// always reaches this body.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsNotFmc(PendingMessage bs)
			{
				// The != operator on strings compares ordinally and is case-sensitive, so a title
				// of "fmc" or "FMC " still passes this filter. A null Title is not equal to "FMC",
				// so such a message is kept.
				return bs.Title != "FMC";
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsActive(PendingMessage bs)
			{
				// Only messages already acknowledged pass this filter. Unacknowledged ones are
				// dropped from whatever sequence it is applied to.
				return bs.IsAcknowledged;
			}

			/// <summary>
			/// This method dispatches a page to handler 175 and returns the text that handler
			/// produces for it. The same shape repeats through handler 207, with each index tied to
			/// its own delegate type.
			/// </summary>
			internal string RunHandler175(CachedPage bs)
			{
				try
				{
					// The object returned for index 175 must be a RouteHandlerA, or the cast
					// throws InvalidCastException before any page code runs. Each RunHandler
					// method pairs one index with one delegate type, so changing either side means
					// changing both together.
					return ((RouteHandlerA)Module1.Invoke.Invoke(175)).Invoke(this, bs);
				}
				catch
				{
					// A bare throw rethrows the same exception with its original stack trace, so
					// callers see the failure from the handler itself.
					throw;
				}
			}

			internal string RunHandler176(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerB)Module1.Invoke.Invoke(176)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler177(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerC)Module1.Invoke.Invoke(177)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler178(CachedPage bs)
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

			internal string RunHandler179(CachedPage bs)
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

			internal string RunHandler180(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerF)Module1.Invoke.Invoke(180)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler181(CachedPage bs)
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

			internal string RunHandler182(CachedPage bs)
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

			internal string RunHandler183(CachedPage bs)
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

			internal string RunHandler184(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerJ)Module1.Invoke.Invoke(184)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler185(CachedPage bs)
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

			internal string RunHandler186(CachedPage bs)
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

			internal string RunHandler187(CachedPage bs)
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

			internal string RunHandler188(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerN)Module1.Invoke.Invoke(188)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler189(CachedPage bs)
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

			internal string RunHandler190(CachedPage bs)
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

			internal string RunHandler191(CachedPage bs)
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

			internal string RunHandler192(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerR)Module1.Invoke.Invoke(192)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler193(CachedPage bs)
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

			internal string RunHandler194(CachedPage bs)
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

			internal string RunHandler195(CachedPage bs)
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

			internal string RunHandler196(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerV)Module1.Invoke.Invoke(196)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// This is the only dispatcher here that takes no page and returns nothing. The entry
			/// at index 197 must therefore be a RouteVoidHandler, not a page-to-string handler.
			/// </summary>
			internal void RunHandler197()
			{
				try
				{
					((RouteVoidHandler)Module1.Invoke.Invoke(197)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler198(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerX)Module1.Invoke.Invoke(198)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler199(CachedPage bs)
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

			internal string RunHandler200(CachedPage bs)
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

			internal string RunHandler201(CachedPage bs)
			{
				try
				{
					return ((RouteHandlerEu)Module1.Invoke.Invoke(201)).Invoke(this, bs);
				}
				catch
				{
					throw;
				}
			}

			internal string RunHandler202(CachedPage bs)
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

			internal string RunHandler203(CachedPage bs)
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
			/// This prompt is constant and ignores the page argument. The leading "&lt;" places the
			/// label in the same form as the other key prompts on the display.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string GetPauseToken(CachedPage bs)
			{
				return "<PAUSE";
			}

			internal string RunHandler204(CachedPage bs)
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

			internal string RunHandler205(CachedPage bs)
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
			/// This prompt is constant and ignores the page passed in, matching the pause prompt
			/// above.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string GetFreezeToken(CachedPage bs)
			{
				return "<FREEZE";
			}

			internal string RunHandler206(CachedPage bs)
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

			internal string RunHandler207(CachedPage bs)
			{
				try
				{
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
