/*
 * Holds one menu panel's state: brightness, caption, visibility, the current page, a stack of
 * pages, five flags and a name-keyed table of pending messages. Nearly every member routes its
 * work elsewhere. It asks Module1.Invoke.Invoke for a fixed integer slot, casts the result to the
 * matching private delegate type declared below, and calls it with this instance as the first
 * argument. Several properties read a local field but write through a slot, so a set here need not
 * change what the next get returns. Construction already calls slots 4 and 17, so the slot table
 * must be ready before the first panel is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.IO;

using ObdeTro;

namespace Dispatch
{
    /// <summary>
    /// The CDU.
    /// </summary>
    class MenuPanel
    {
        private bool isActive;

        /// <summary>
        /// Starts at 255 and is what Brightness returns until something assigns this field.
        /// </summary>
        private int brightness = 255;
        /// <summary>
        /// Reads and writes are asymmetric: get returns the field, while set hands the value to
        /// slot 0 and no body in this class writes brightness.
        /// </summary>
        internal int Brightness
        {
            get => brightness;
            set
            {
                ((SetBrightnessDelegate)Module1.Invoke.Invoke(0))(this, value);
            }
        }
        /// <summary>
        /// Starting at DateTime.MinValue means any real timestamp compares later than the initial
        /// value.
        /// </summary>
        internal DateTime lastChange = DateTime.MinValue;
        private string storedText;
        public bool isLocked;
        internal int pageIndex;
        private bool pendingUpdate;
        /// <summary>
        /// Reads the static CduForm.Display on every access, so it throws NullReferenceException if
        /// no display has been assigned yet.
        /// </summary>
        private ICDUGlobal GlobalCdu => 
            CduForm.Display.cduGlobal;
        private bool isVisible = true;
        /// <summary>
        /// Starts true. Like Brightness, get reads the field while set goes to slot 1 without
        /// touching isVisible here.
        /// </summary>
        public bool IsVisible
        {
            get => isVisible;
            set
            {
                ((SetVisibleDelegate)Module1.Invoke.Invoke(1))(this, value);
            }
        }
        /// <summary>
        /// Five entries, all false at construction. ApplyFlags takes a whole bool array through
        /// slot 44.
        /// </summary>
        public bool[] flags = new bool[5];
        private CduPage currentMenu;
        /// <summary>
        /// Public and mutable, and kept apart from CurrentMenu, whose private setter is used only
        /// by the constructor in this class.
        /// </summary>
        public Stack<CduPage> menuStack = new Stack<CduPage>();
        /// <summary>
        /// Null until assigned, which lets callers tell "none" apart from every KeyAction value.
        /// </summary>
        public CduPage.ItemKind.KeyAction? pendingPhase;
        private string titleText;
        public string headerText;
        public CduPage CurrentMenu
        {
            get => currentMenu;
            private set => currentMenu = value;
        }
        /// <summary>
        /// Not cached: each read calls slot 2, including every read of HasTitle.
        /// </summary>
        public string CurrentTitle => 
            ((GetCaptionDelegate)Module1.Invoke.Invoke(2))(this);
        public IEnumerable<string> EnumeratePages() => 
            ((EnumeratePagesDelegate)Module1.Invoke.Invoke(3))(this);
        /// <summary>
        /// The only reader of caption here. Caption's getter goes through this, but its setter goes
        /// to slot 4.
        /// </summary>
        private string CaptionValue
        {
            get => caption;
            set => caption = value;
        }
        private string caption;
        public string Caption
        {
            get => CaptionValue;
            set
            {
                ((SetCaptionDelegate)Module1.Invoke.Invoke(4))(this, value);
            }
        }
        public string footerText;

        /// <summary>
        /// These three getters call slots 5, 6 and 7 on every read rather than returning a stored
        /// value.
        /// </summary>
        public bool IsActivated => 
            ((GetActivatedDelegate)Module1.Invoke.Invoke(5))(this);
        public string StatusText => 
            ((GetStatusDelegate)Module1.Invoke.Invoke(6))(this);
        public string DescriptionText => 
            ((GetDescriptionDelegate)Module1.Invoke.Invoke(7))(this);
        private bool activated;
        /// <summary>
        /// The getter returns isActive directly, while the private setter is routed to slot 8.
        /// </summary>
        public bool IsActive
        {
            get => isActive;
            private set => ((SetActiveDelegate)Module1.Invoke.Invoke(8))(this, value);
        }
        private bool isHighlighted;
        public bool IsHighlighted
        {
            get => isHighlighted;
            private set => isHighlighted = value;
        }
        /// <summary>
        /// Differs from IsHighlighted, which reads its field, because this one is computed by slot
        /// 9 on each read.
        /// </summary>
        public bool IsEmphasized => 
            ((GetHighlightedDelegate)Module1.Invoke.Invoke(9))(this);
        public bool HasTitle
        {
            get => CurrentTitle != null;
        }
        /// <summary>
        /// Negates IsOffline, which reads the shared static display, so every panel reports the
        /// same value.
        /// </summary>
        public bool IsOnline
        {
            get => !(IsOffline);
        }

        private bool isReadOnly;
        public bool IsReadOnly
        {
            get => isReadOnly;
            private set => isReadOnly = value;
        }
        public bool isCompact;
        public bool isAlternate;
        public bool IsInteractive => 
            ((GetInteractiveDelegate)Module1.Invoke.Invoke(10))(this);
        private DateTime lastRefresh = DateTime.MinValue;
        /// <summary>
        /// Uses the default ordinal comparer, so names differing only in case are separate entries.
        /// LoadPages receives a dictionary of this same type through slot 54.
        /// </summary>
        internal Dictionary<string, PendingMessage> pagesByName = new Dictionary<string, PendingMessage>();

        private ChangeHandler openedHandler;
        private ChangeHandler closedHandler;
        private ChangeHandler refreshedHandler;
        private ChangeHandler loadedHandler;
        private ChangeHandler changedHandler;
        private ChangeHandler scrolledHandler;
        private ChangeHandler selectedHandler;
        private ChangeHandler clearedHandler;

        /// <summary>
        /// Every event pairs an adder slot with the next slot as its remover: Opened 11/12, Closed
        /// 13/14, up to Cleared 25/26. Shifting one pair misroutes the others.
        /// </summary>
        /// <summary>Events the link classes subscribe to besides the routed ones above.</summary>
        public event ChangeHandler ScreenChanged;
        public event ChangeHandler ResetRequested;
        public event ChangeHandler VisibilityChanged;
        public event ChangeHandler Opened
        {
            add => ((OpenedAdder)Module1.Invoke.Invoke(11))(this, value);
            remove => ((OpenedRemover)Module1.Invoke.Invoke(12))(this, value);
        }
        public event ChangeHandler Closed
        {
            add => ((ClosedAdder)Module1.Invoke.Invoke(13))(this, value);
            remove => ((ClosedRemover)Module1.Invoke.Invoke(14))(this, value);
        }
        public event ChangeHandler Refreshed
        {
            add => ((RefreshedAdder)Module1.Invoke.Invoke(15))(this, value);
            remove => ((RefreshedRemover)Module1.Invoke.Invoke(16))(this, value);
        }
        public event ChangeHandler Loaded
        {
            add => ((LoadedAdder)Module1.Invoke.Invoke(17))(this, value);
            remove => ((LoadedRemover)Module1.Invoke.Invoke(18))(this, value);
        }
        public event ChangeHandler Changed
        {
            add => ((ChangedAdder)Module1.Invoke.Invoke(19))(this, value);
            remove => ((ChangedRemover)Module1.Invoke.Invoke(20))(this, value);
        }
        public event ChangeHandler Scrolled
        {
            add => ((ScrolledAdder)Module1.Invoke.Invoke(21))(this, value);
            remove => ((ScrolledRemover)Module1.Invoke.Invoke(22))(this, value);
        }
        public event ChangeHandler Selected
        {
            add => ((SelectedAdder)Module1.Invoke.Invoke(23))(this, value);
            remove => ((SelectedRemover)Module1.Invoke.Invoke(24))(this, value);
        }
        public event ChangeHandler Cleared
        {
            add => ((ClearedAdder)Module1.Invoke.Invoke(25))(this, value);
            remove => ((ClearedRemover)Module1.Invoke.Invoke(26))(this, value);
        }
        public bool IsOffline
        {
            get => CduForm.Display.IsOffline;
        }
        /// <summary>
        /// Slots 27, 28 and 29 take only the panel instance.
        /// </summary>
        public void Restart() => ((RestartDelegate)Module1.Invoke.Invoke(27))(this);
        public void Recalculate() => ((RecalculateDelegate)Module1.Invoke.Invoke(28))(this);
        public void Redraw() => ((RedrawDelegate)Module1.Invoke.Invoke(29))(this);
        /// <summary>
        /// The order matters: Caption goes through slot 4 first, then CurrentMenu is built, then
        /// OnLoaded is subscribed through Loaded's add accessor in slot 17.
        /// </summary>
        public MenuPanel()
        {
            Caption = "";
            // Creates the starting page with GOTOMENU, a default second argument and this panel as
            // the third.
            CurrentMenu = 
                CduPage.Create(CduPage.ItemKind.KeyAction.GOTOMENU,
                default, this);
            // Only the handler delegate is created here. OnLoaded itself runs slot 55 when Loaded
            // is raised, not during construction.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Carries no sender or arguments, so a handler shared by several panels cannot tell from
        /// its parameters which one raised it.
        /// </summary>
        public delegate void ChangeHandler();

        public void Activate() => ((ActivateDelegate)Module1.Invoke.Invoke(30))(this);
        public void SetStatus(string au) => ((SetStatusDelegate)Module1.Invoke.Invoke(31))(this, au);
        internal void SetPageIndex(int au) => ((SetPageIndexDelegate)Module1.Invoke.Invoke(32))(this, au);
        private void ClearPageIndex() => ((ClearPageIndexDelegate)Module1.Invoke.Invoke(33))(this);
        private void ShowMenu(CduPage au) => ((ShowMenuDelegate)Module1.Invoke.Invoke(34))(this, au);
        private void HideMenu(CduPage au) => ((HideMenuDelegate)Module1.Invoke.Invoke(35))(this, au);
        private void Enter() => ((EnterDelegate)Module1.Invoke.Invoke(36))(this);
        public void SetLabel(string au, bool av) => ((SetLabelDelegate)Module1.Invoke.Invoke(37))(this, au, av);
        public void Confirm() => ((ConfirmDelegate)Module1.Invoke.Invoke(38))(this);
        public void HandleKey(CDUKey au) => ((HandleKeyDelegate)Module1.Invoke.Invoke(39))(this, au);
        private void ApplyAction(CduPage.CachedPage au) => ((ApplyActionDelegate)Module1.Invoke.Invoke(40))(this, au);
        private void RevertAction(CduPage.CachedPage au) => ((RevertActionDelegate)Module1.Invoke.Invoke(41))(this, au);
        private void Advance() => ((AdvanceDelegate)Module1.Invoke.Invoke(42))(this);
        private void Navigate(CduPage.CachedPage au) => ((NavigateDelegate)Module1.Invoke.Invoke(43))(this, au);
        internal void ApplyFlags(bool[] au) => ((ApplyFlagsDelegate)Module1.Invoke.Invoke(44))(this, au);
        internal void SetFlag(bool au) => ((SetFlagDelegate)Module1.Invoke.Invoke(45))(this, au);
        /// <summary>
        /// The three SelectItem overloads map to slots 46, 47 and 48. The compile-time argument
        /// types choose the overload and so the slot.
        /// </summary>
        public void SelectItem(CduPage.CachedPage au) => ((SelectItemDelegate)Module1.Invoke.Invoke(46))(this, au);
        public void SelectItem(CduPage.ItemKind au, CduPage.ExtraData av) => ((SelectItemWithContextDelegate)Module1.Invoke.Invoke(47))(this, au, av);
        public void SelectItem(CduPage.ItemKind au) => ((SelectPageDelegate)Module1.Invoke.Invoke(48))(this, au);
        public void SetEnabled(bool au) => ((SetEnabledDelegate)Module1.Invoke.Invoke(49))(this, au);
        /// <summary>
        /// Returns the same KeyAction type that CduPage.Create takes first and that pendingPhase
        /// holds.
        /// </summary>
        private CduPage.ItemKind.KeyAction GetPhaseMenu(FlightPhaseEnum au) => ((GetPhaseMenuDelegate)Module1.Invoke.Invoke(50))(this, au);
        /// <summary>
        /// Both phases are passed through to slot 51 in the order given, so swapping the arguments
        /// changes what the slot receives.
        /// </summary>
        internal void ChangePhase(FlightPhaseEnum au, FlightPhaseEnum av) => ((ChangePhaseDelegate)Module1.Invoke.Invoke(51))(this, au, av);
        internal void SetDirty(bool au) => ((SetDirtyDelegate)Module1.Invoke.Invoke(52))(this, au);
        internal void SetGlobalValue(GlobalEntityEnum au, int av) => ((SetGlobalValueDelegate)Module1.Invoke.Invoke(53))(this, au, av);
        internal void LoadPages(Dictionary<string, PendingMessage> au) => ((LoadPagesDelegate)Module1.Invoke.Invoke(54))(this, au);
        private void OnLoaded() => ((OnLoadedDelegate)Module1.Invoke.Invoke(55))(this);
        /// <summary>
        /// Each delegate type takes the panel as p0 because the slot targets receive the instance
        /// explicitly. Later parameters follow the wrapper's argument order, and if a slot returns
        /// another delegate type the cast throws InvalidCastException at call time.
        /// </summary>
        private delegate void SetBrightnessDelegate(MenuPanel p0, int p1);
        private delegate void EnterDelegate(MenuPanel p0);
        private delegate void SetLabelDelegate(MenuPanel p0, string p1, bool p2);
        private delegate void ConfirmDelegate(MenuPanel p0);
        private delegate void HandleKeyDelegate(MenuPanel p0, CDUKey p1);
        private delegate void ApplyActionDelegate(MenuPanel p0, 
            CduPage.CachedPage p1);
        private delegate void RevertActionDelegate(MenuPanel p0, 
            CduPage.CachedPage p1);
        private delegate void AdvanceDelegate(MenuPanel p0);
        private delegate void NavigateDelegate(MenuPanel p0, 
            CduPage.CachedPage p1);
        private delegate void ApplyFlagsDelegate(MenuPanel p0, bool[] p1);
        private delegate void SetFlagDelegate(MenuPanel p0, bool p1);
        private delegate void SelectItemDelegate(MenuPanel p0, 
            CduPage.CachedPage p1);
        private delegate void SelectItemWithContextDelegate(MenuPanel p0,
            CduPage.ItemKind p1,
            CduPage.ExtraData p2);
        private delegate void SelectPageDelegate(MenuPanel p0,
            CduPage.ItemKind p1);
        private delegate void SetEnabledDelegate(MenuPanel p0, bool p1);
        private delegate CduPage.ItemKind.KeyAction GetPhaseMenuDelegate(
            MenuPanel p0, FlightPhaseEnum p1);
        private delegate void ChangePhaseDelegate(MenuPanel p0, FlightPhaseEnum p1, FlightPhaseEnum p2);
        private delegate void SetDirtyDelegate(MenuPanel p0, bool p1);
        private delegate void SetGlobalValueDelegate(MenuPanel p0, GlobalEntityEnum p1, int p2);
        private delegate void LoadPagesDelegate(MenuPanel p0, Dictionary<string, PendingMessage> p1);
        private delegate void OnLoadedDelegate(MenuPanel p0);
        private delegate void SetVisibleDelegate(MenuPanel p0, bool p1);
        private delegate string GetCaptionDelegate(MenuPanel p0);
        private delegate IEnumerable<string> EnumeratePagesDelegate(MenuPanel p0);
        private delegate void SetCaptionDelegate(MenuPanel p0, string p1);
        private delegate bool GetActivatedDelegate(MenuPanel p0);
        private delegate string GetStatusDelegate(MenuPanel p0);
        private delegate string GetDescriptionDelegate(MenuPanel p0);
        private delegate void SetActiveDelegate(MenuPanel p0, bool p1);
        private delegate bool GetHighlightedDelegate(MenuPanel p0);
        private delegate bool GetInteractiveDelegate(MenuPanel p0);
        private delegate void OpenedAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void OpenedRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void ClosedAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void ClosedRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void RefreshedAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void RefreshedRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void LoadedAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void LoadedRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void ChangedAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void ChangedRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void ScrolledAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void ScrolledRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void SelectedAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void SelectedRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void ClearedAdder(MenuPanel p0, ChangeHandler p1);
        private delegate void ClearedRemover(MenuPanel p0, ChangeHandler p1);
        private delegate void RestartDelegate(MenuPanel p0);
        private delegate void RecalculateDelegate(MenuPanel p0);
        private delegate void RedrawDelegate(MenuPanel p0);
        private delegate void ActivateDelegate(MenuPanel p0);
        private delegate void SetStatusDelegate(MenuPanel p0, string p1);
        private delegate void SetPageIndexDelegate(MenuPanel p0, int p1);
        private delegate void ClearPageIndexDelegate(MenuPanel p0);
        private delegate void ShowMenuDelegate(MenuPanel p0, CduPage p1);
        private delegate void HideMenuDelegate(MenuPanel p0, CduPage p1);
        /// <summary>
        /// A single Instance is created when the type initialises. The two static fields stay null
        /// until something assigns them.
        /// </summary>
        [global::System.Serializable]
        private sealed class CachedCallbacks
        {
            public static readonly CachedCallbacks Instance = new CachedCallbacks();

            public static MethodInvoker refreshInvoker;

            public static Func<PendingMessage, bool> isPageMatch;

            /// <summary>
            /// Passing true to Control.Invalidate also invalidates child controls, so the whole
            /// display repaints, not only this panel.
            /// </summary>
            internal void InvalidateForm()
            {
                CduForm.Display.Invalidate(true);
            }

            /// <summary>
            /// Its signature matches isPageMatch, taking a PendingMessage and returning its
            /// IsUrgent value.
            /// </summary>
            internal bool HasMatchingItem(PendingMessage message)
            {
                return message.IsUrgent;
            }
        }

        /// <summary>
        /// Bundles a key with its owning panel so that Execute, parameterless like MethodInvoker,
        /// can hand both to slot 58 through the capture itself.
        /// </summary>
        private sealed class KeyCapture
        {
            public CDUKey Key;
            public MenuPanel Owner;
            internal void Execute() => ((ExecuteDelegate)Module1.Invoke.Invoke(58))(this);
            private delegate void ExecuteDelegate(KeyCapture p0);
        }
        /// <summary>
        /// Implements enumerable and enumerator on one object, in the manner of a compiler-built
        /// iterator. The state and names fields, plus the advancing logic in slot 56, carry the
        /// position.
        /// </summary>
        private sealed class PageNameIterator : IEnumerable<string>, IEnumerator<string>, IEnumerable, IDisposable, IEnumerator
        {
            private delegate bool MoveNextDelegate(
            PageNameIterator p0);
            private delegate IEnumerator<string> GetEnumeratorDelegate(
            PageNameIterator p0);
            private int state;
            private string current;
            private int initialThreadId;
            public MenuPanel owner;
            private string[] names;
            private int index;
            [DebuggerHidden]
            public PageNameIterator(int au)
            {
                state = au;
                initialThreadId = Environment.CurrentManagedThreadId;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }

            /// <summary>
            /// Advancing, and setting current, happen in slot 56, and any exception it throws
            /// reaches the caller unchanged.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                try { return ((MoveNextDelegate)Module1.Invoke.Invoke(56))(this); }
                catch { throw; }
            }

            string IEnumerator<string>.Current
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [DebuggerHidden]
                get => current;
            }

            /// <summary>
            /// Enumeration cannot be restarted, so callers must obtain a fresh enumerator to
            /// iterate again.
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
                get => current;
            }

            /// <summary>
            /// Slot 57 decides which enumerator object is returned for this iterator.
            /// </summary>
            [DebuggerHidden]
            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                try { return ((GetEnumeratorDelegate)Module1.Invoke.Invoke(57))(this); }
                catch { throw; }
            }

            /// <summary>
            /// Forwards to the generic version, so foreach over either interface goes through slot
            /// 57.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<string>)this).GetEnumerator();
            }
        }
    }
}
