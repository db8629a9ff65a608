/*
 * Receives CDU callbacks from a WCF service and passes them on to local code. CduCallbackClient
 * implements ICDUClient. Three of its callbacks call CduForm.Display directly. Most of the other
 * methods here follow one pattern: they fetch a delegate from Module1.Invoke.Invoke by an integer
 * key, cast it to a matching private delegate type and call it, passing the instance as the first
 * argument. The nested closure classes each hold one callback's arguments beside methods that take
 * a MenuPanel. GlyphCell keeps its grid in static fields that all instances share.
 */
using Dispatch;
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceModel;
using ObdeTro;
using System.Runtime.CompilerServices;
using System.Management;
using System.Xml.Linq;
using System.Drawing;
using System.Windows.Forms;
using Encoding = System.Text.Encoding;

namespace Dispatch
{
    /// <summary>
    /// Reentrant lets a callback make outgoing calls on the channel while it is still running.
    /// Because UseSynchronizationContext is false, WCF runs these methods on its own threads
    /// instead of posting them to a UI context, so they may run off the thread that owns any form.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = false)]
    class CduCallbackClient : ICDUClient
    {
        /// <summary>
        /// Holds the caller's list itself, not a copy, so panels the caller adds or removes later
        /// are visible here.
        /// </summary>
        List<MenuPanel> panels;
        public CduCallbackClient(List<MenuPanel> menuPanels)
        {
            panels = menuPanels;
        }
        /// <summary>
        /// Fetches the delegate stored under key 336, casts it to KeyChangedHandler and calls it
        /// with this client and the key. The catch rethrows, so any exception, including a failed
        /// cast, reaches the WCF caller unchanged.
        /// </summary>
        public void keyChanged(string key){try{((KeyChangedHandler)Module1.Invoke.Invoke(336))(this, key);}catch{throw;}}
        public void execOn(bool value){try{((ExecOnHandler)Module1.Invoke.Invoke(337))(this, value);}catch{throw;}}
        /// <summary>
        /// Passes the id straight to SelectFunction on the shared CduForm.Display, with no delegate
        /// lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void newWebCDU(int id) { CduForm.Display.SelectFunction(id); }

        /// <summary>
        /// Passes the removed id to SetPageIndex unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void removeWebCDU(int id) { CduForm.Display.SetPageIndex(id); }

        /// <summary>
        /// Hands both the CDU id and the key to HandleKeyEvent, on the same WCF thread that
        /// delivered the callback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void sendKey(int id, CDUKey key) { CduForm.Display.HandleKeyEvent(id, key); }
        public void setMessage(string message){try{((SetMessageHandler)Module1.Invoke.Invoke(338))(this, message);}catch{throw;}}
        /// <summary>
        /// Uses the same lookup-and-call pattern with key 339; the captain and fo flags travel as
        /// separate arguments.
        /// </summary>
        public void setPower(bool captain, bool fo){try{((SetPowerHandler)Module1.Invoke.Invoke(339))(this, captain, fo);}catch{throw;}}
        public void pushAcarsDocument(string document){try{((PushAcarsDocumentHandler)Module1.Invoke.Invoke(340))(this, document);}catch{throw;}}
        public void vnavShift(FlightPhaseEnum oldMode, FlightPhaseEnum newMode){try{((VnavShiftHandler)Module1.Invoke.Invoke(341))(this, oldMode, newMode);}catch{throw;}}
        public void shutdown(){try{((ShutdownHandler)Module1.Invoke.Invoke(342))(this);}catch{throw;}}
        public void pushValue(GlobalEntityEnum entity, int value){try{((PushValueHandler)Module1.Invoke.Invoke(343))(this, entity, value);}catch{throw;}}
        /// <summary>
        /// The indicators array is passed by reference, so the handler sees the caller's array and
        /// any change it makes. Nothing here checks for null.
        /// </summary>
        public void setIndicators(int cdu, bool[] indicators){try{((SetIndicatorsHandler)Module1.Invoke.Invoke(344))(this, cdu, indicators);}catch{throw;}}
        public void setFMCAvailability(int cdu, bool available){try{((SetFmcAvailabilityHandler)Module1.Invoke.Invoke(345))(this, cdu, available);}catch{throw;}}

        /// <summary>
        /// Carries one key string and applies it to a panel through SetStatus. ApplyKey matches
        /// Action&lt;MenuPanel&gt;, so a bound ApplyKey fits wherever that delegate type is
        /// expected.
        /// </summary>
        private sealed class KeyClosure
        {
            public string Key;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public KeyClosure() { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ApplyKey(MenuPanel panel) { panel.SetStatus(Key); }
        }
        /// <summary>
        /// Same shape as KeyClosure, but for a bool, which is applied through SetEnabled.
        /// </summary>
        private sealed class FlagClosure
        {
            public bool Flag;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public FlagClosure() { }
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void ApplyFlag(MenuPanel panel) { panel.SetEnabled(Flag); }
        }
        private sealed class DocumentClosure
        {
            public string Document;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DocumentClosure() { }
            /// <summary>
            /// Unlike the two closures above, applies its document through a looked-up delegate
            /// (key 346). That delegate receives the closure itself, so the handler reads Document
            /// from it.
            /// </summary>
            internal void Dispatch(MenuPanel panel){try{((DispatchHandler)Module1.Invoke.Invoke(346))(this, panel);}catch{throw;}}
            private delegate void DispatchHandler(DocumentClosure closure, MenuPanel panel);
        }
        private sealed class FlightPhaseClosure
        {
            public FlightPhaseEnum OldMode;
            public FlightPhaseEnum NewMode;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public FlightPhaseClosure() { }
            internal void Dispatch(MenuPanel panel){try{((DispatchHandler)Module1.Invoke.Invoke(347))(this, panel);}catch{throw;}}
            private delegate void DispatchHandler(FlightPhaseClosure closure, MenuPanel panel);
        }
        /// <summary>
        /// Bundles the owning client with the entity and value of one pushed update, plus a
        /// Callback action. Execute takes no panel, while Apply and Notify each take one; all three
        /// run through looked-up delegates with keys 348 to 350.
        /// </summary>
        private sealed class PushClosure
        {
            public CduCallbackClient Owner;
            public GlobalEntityEnum Entity;
            public int Value;
            public Action<MenuPanel> Callback;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public PushClosure() { }
            internal void Execute(){try{((ExecuteHandler)Module1.Invoke.Invoke(348))(this);}catch{throw;}}
            internal void Apply(MenuPanel panel){try{((ApplyHandler)Module1.Invoke.Invoke(349))(this, panel);}catch{throw;}}
            internal void Notify(MenuPanel panel){try{((NotifyHandler)Module1.Invoke.Invoke(350))(this, panel);}catch{throw;}}
            private delegate void ExecuteHandler(PushClosure closure);
            private delegate void ApplyHandler(PushClosure closure, MenuPanel panel);
            private delegate void NotifyHandler(PushClosure closure, MenuPanel panel);
        }
        private sealed class IndicatorsClosure
        {
            public int Cdu;
            public bool[] Indicators;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public IndicatorsClosure() { }
            internal void Apply(MenuPanel panel){try{((ApplyHandler)Module1.Invoke.Invoke(351))(this, panel);}catch{throw;}}
            private delegate void ApplyHandler(IndicatorsClosure closure, MenuPanel panel);
        }
        private sealed class AvailabilityClosure
        {
            public int Cdu;
            public bool Available;
            [MethodImpl(MethodImplOptions.NoInlining)]
            public AvailabilityClosure() { }
            internal void Apply(MenuPanel panel){try{((ApplyHandler)Module1.Invoke.Invoke(352))(this, panel);}catch{throw;}}
            private delegate void ApplyHandler(AvailabilityClosure closure, MenuPanel panel);
        }

        /// <summary>
        /// Each handler type takes the client as its first parameter in place of this, so the
        /// looked-up method can act on the instance that received the callback.
        /// </summary>
        private delegate void KeyChangedHandler(CduCallbackClient client, string key);
        private delegate void ExecOnHandler(CduCallbackClient client, bool value);
        private delegate void SetMessageHandler(CduCallbackClient client, string message);
        private delegate void SetPowerHandler(CduCallbackClient client, bool captain, bool fo);
        private delegate void PushAcarsDocumentHandler(CduCallbackClient client, string document);
        private delegate void VnavShiftHandler(CduCallbackClient client, FlightPhaseEnum oldMode, FlightPhaseEnum newMode);
        private delegate void ShutdownHandler(CduCallbackClient client);
        private delegate void PushValueHandler(CduCallbackClient client, GlobalEntityEnum entity, int value);
        private delegate void SetIndicatorsHandler(CduCallbackClient client, int cdu, bool[] indicators);
        private delegate void SetFmcAvailabilityHandler(CduCallbackClient client, int cdu, bool available);
    }
    /// <summary>
    /// Holds one message with a title and a body. The constructor sets only these two, so Payload
    /// starts null and IsUrgent and IsAcknowledged start false until other code sets them.
    /// </summary>
    class PendingMessage
    {
        public string Title;
        public CduPage.ExtraData Payload;
        public bool IsUrgent;
        public bool IsAcknowledged;
        public string Body;
        public PendingMessage(string title, string body)
        {
            Title = title;
            Body = body;
        }
        /// <summary>
        /// Sending runs through the delegate under key 353. That delegate receives the whole
        /// message, so it sees every field set before the call.
        /// </summary>
        public void Send(){try{((SendHandler)Module1.Invoke.Invoke(353))(this);}catch{throw;}}
        private delegate void SendHandler(PendingMessage message);
    }
    class GlyphCell
    {
        /// <summary>
        /// cells, columns and rows are static, so every GlyphCell shares one grid and each static
        /// method works on that single layout. index is the only state kept per instance.
        /// </summary>
        static GlyphCell[] cells;
        static int columns, rows;
        int index;
        /// <summary>
        /// Private, so only code inside GlyphCell can call it; like the other members it runs the
        /// delegate under its key, here 354.
        /// </summary>
        static void Initialize(){try{((InitializeHandler)Module1.Invoke.Invoke(354))();}catch{throw;}}
        public static void LoadLayout(XElement element){try{((LoadLayoutHandler)Module1.Invoke.Invoke(355))(element);}catch{throw;}}
        /// <summary>
        /// Returns whatever int the delegate under key 356 produces; the cast result is returned
        /// directly, with no range check here.
        /// </summary>
        public static int ConvertIndex(int value){try{return ((ConvertIndexHandler)Module1.Invoke.Invoke(356))(value);}catch{throw;}}
        public static XElement CreateLayout(){try{return ((CreateLayoutHandler)Module1.Invoke.Invoke(357))();}catch{throw;}}
        public RectangleF Transform(RectangleF rect){try{return ((TransformHandler)Module1.Invoke.Invoke(358))(this, rect);}catch{throw;}}
        internal void SetGlyph(char glyph){try{((SetGlyphHandler)Module1.Invoke.Invoke(359))(this, glyph);}catch{throw;}}
        internal static void Reset(){try{((ResetHandler)Module1.Invoke.Invoke(360))();}catch{throw;}}
        /// <summary>
        /// TransformAt and SetGlyphAt take a position argument in place of a GlyphCell instance.
        /// Their delegates therefore have no cell parameter.
        /// </summary>
        internal static RectangleF TransformAt(RectangleF rect, int position){try{return ((TransformAtHandler)Module1.Invoke.Invoke(361))(rect, position);}catch{throw;}}
        internal static void SetGlyphAt(char glyph, int position){try{((SetGlyphAtHandler)Module1.Invoke.Invoke(362))(glyph, position);}catch{throw;}}
        /// <summary>
        /// The constructor sets nothing, so index keeps its default of zero until a looked-up
        /// method changes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GlyphCell()
        {

        }

        private delegate void InitializeHandler();
        private delegate void LoadLayoutHandler(XElement element);
        private delegate int ConvertIndexHandler(int value);
        private delegate XElement CreateLayoutHandler();
        private delegate RectangleF TransformHandler(GlyphCell cell, RectangleF rect);
        private delegate void SetGlyphHandler(GlyphCell cell, char glyph);
        private delegate void ResetHandler();
        private delegate RectangleF TransformAtHandler(RectangleF rect, int position);
        private delegate void SetGlyphAtHandler(char glyph, int position);
    }
}
