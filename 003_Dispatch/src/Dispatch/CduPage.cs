/*
 * Holds the state of one display page (a title, a page number, twelve cell slots, six header
 * strings, footer text, row strings, an optional selected row and a source object) and exposes
 * static operations that build, fill, print, preview and export such pages. No operation here
 * contains its own logic. Each one passes a fixed integer to Module1.Invoke.Invoke, casts the
 * returned object to a private delegate type whose signature matches the method, and calls it with
 * the method's own arguments. The properties have private setters, so the page's state changes
 * only inside the class or through the delegates, which receive the page as an argument. Because
 * the constructor is private, callers outside the class get pages from the Create overloads.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    internal partial class CduPage
    {
        /// <summary>
        /// Builds a PageEntry from a flag, a text and a marker string. The work is done by the
        /// delegate returned for the key 69, so this method's result is exactly what that delegate
        /// returns.
        /// </summary>
        private static PageEntry CreateEntry(bool flag, String text, String marker)
        {
            // The bare rethrow in the catch passes any exception from the lookup, the cast or the
            // call to the caller with its stack trace intact, so this try block changes no
            // behaviour. The same pattern is used by every method below.
            try
            {
                // If Module1.Invoke.Invoke(69) returns an object that is not a NamedKeyFactory,
                // the cast throws InvalidCastException before anything is called. Each method in
                // this class uses its own key, from 69 to 120, and changing a key makes the method
                // fetch a different delegate.
                return ((NamedKeyFactory) Module1.Invoke.Invoke(69))(flag, text, marker);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NoInlining keeps this overload as a separate frame at run time instead of letting the
        /// JIT fold it into its callers. The property accessors below carry the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PageEntry CreateEntry(bool flag, String text)
        {
            // Supplies the literal "<SEL>" as the marker, so CreateEntry(flag, text) behaves like
            // the three-argument overload called with that marker.
            return CreateEntry(flag, text, "<SEL>");
        }

        /// <summary>
        /// The setter is private, so code outside the class can read the title but can change it
        /// only through operations such as SetTitle, which act on the page inside a delegate.
        /// </summary>
        public String Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return title;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                title = value;
            }
        }

        /// <summary>
        /// Read-only outside the class. The constructor does not set it, so it keeps its field's
        /// default until some operation assigns it.
        /// </summary>
        public int PageNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return pageNumber;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                pageNumber = value;
            }
        }

        /// <summary>
        /// The constructor allocates twelve slots. They all start as null, and the AddCell
        /// overloads, which take an index, return CachedPage values for them.
        /// </summary>
        public CachedPage[] Cells
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return cells;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                cells = value;
            }
        }

        /// <summary>
        /// The constructor starts this at 1. The shown code does not change it anywhere else.
        /// </summary>
        public int ColumnCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return columnCount;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                columnCount = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it starts as false, the default for bool, until an
        /// operation sets it.
        /// </summary>
        public bool IsLandscape
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return isLandscape;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                isLandscape = value;
            }
        }

        /// <summary>
        /// Starts as false unless an operation sets it. The constructor does not touch it.
        /// </summary>
        public bool ShowHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return showHeader;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                showHeader = value;
            }
        }

        /// <summary>
        /// Starts as false unless an operation sets it. SetFooter is the operation that carries
        /// footer strings and a flag.
        /// </summary>
        public bool ShowFooter
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return showFooter;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                showFooter = value;
            }
        }

        /// <summary>
        /// Nullable, and the constructor sets it to null explicitly, so code reading it must check
        /// HasValue before using Value.
        /// </summary>
        public int? SelectedRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return selectedRow;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                selectedRow = value;
            }
        }

        /// <summary>
        /// The constructor stores the ExtraData it was given without checking it, so this may be
        /// null if a caller passed null.
        /// </summary>
        public ExtraData Source
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return source;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                source = value;
            }
        }

        /// <summary>
        /// The constructor allocates six entries. They stay null until something fills them, so
        /// readers must handle null elements.
        /// </summary>
        public String[] Headers
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return headers;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                headers = value;
            }
        }

        /// <summary>
        /// Not set by the constructor, so it is null until an operation assigns it.
        /// </summary>
        public String FooterText
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return footerText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                footerText = value;
            }
        }

        /// <summary>
        /// Not allocated by the constructor, unlike Headers, so the array itself may be null until
        /// an operation assigns one.
        /// </summary>
        public String[] Footers
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return footers;
            }
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                footers = value;
            }
        }

        /// <summary>
        /// A public, mutable field rather than a property, so any caller can add or remove rows
        /// directly. It is created with the object and is never null after construction unless
        /// reassigned.
        /// </summary>
        public List<String> Rows = new List<String>();

        /// <summary>
        /// Uses the default string comparer, so keys are case-sensitive, a null key throws, and
        /// adding a key twice with Add throws ArgumentException.
        /// </summary>
        private Dictionary<String, String> values = new Dictionary<String, String>();

        /// <summary>
        /// Private, so instances come from code inside the class, such as the delegates behind the
        /// Create overloads.
        /// </summary>
        private CduPage(ExtraData source, MenuPanel options)
        {
            // Goes through the private setter, which stores the value with no null check.
            Source = source;
            // Assigns the options field directly, with no property in between. The field stays as
            // given, which may be null.
            this.options = options;
            // Writes null explicitly, so a new page has no selected row even though the field
            // default would give the same result.
            SelectedRow = default(int?);
            // Six header slots, all null. Code that writes Headers[6] or above throws
            // IndexOutOfRangeException.
            Headers = new string[6];
            // Twelve cell slots, valid indexes 0 to 11. An index of 12 or more used directly on
            // this array throws.
            Cells = new CachedPage[12];
            // The page starts with one column. Anything that divides by ColumnCount relies on this
            // being non-zero.
            ColumnCount = 1;
        }

        /// <summary>
        /// The only instance method that dispatches. It passes this to the delegate for key 70, so
        /// the delegate works on the current page.
        /// </summary>
        private void ActionAw()
        {
            try
            {
                ((HostActionAw) Module1.Invoke.Invoke(70))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the page produced by the delegate for key 71 from a key action, a source and
        /// options. The result is whatever that delegate returns, so it may not be new.
        /// </summary>
        public static CduPage Create(ItemKind.KeyAction key, ExtraData source, MenuPanel options)
        {
            try
            {
                return ((OptionsFactory) Module1.Invoke.Invoke(71))(key, source, options);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The same as the three-argument Create but with no ExtraData. It uses a different key,
        /// 72, and a different delegate type.
        /// </summary>
        public static CduPage Create(ItemKind.KeyAction key, MenuPanel options)
        {
            try
            {
                return ((OptionsFactoryB) Module1.Invoke.Invoke(72))(key, options);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The simplest AddCell overload, taking a flag, a cell index and a text. It returns the
        /// CachedPage produced by the delegate for key 73.
        /// </summary>
        private static CachedPage AddCell(CduPage page, bool flag, int index, String text)
        {
            try
            {
                return ((KeyOptionsFactory) Module1.Invoke.Invoke(73))(page, flag, index, text);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only a page and an index. The index is not range-checked here, and any check
        /// happens inside the delegate for key 74.
        /// </summary>
        private static void UpdateCell(CduPage page, int index)
        {
            try
            {
                ((HostIndexAction) Module1.Invoke.Invoke(74))(page, index);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// An overload taking two booleans. It dispatches through key 75 with a
        /// FlagIndexFlagsAction.
        /// </summary>
        private static void UpdateCell(CduPage page, int index, bool first, bool second)
        {
            try
            {
                ((FlagIndexFlagsAction) Module1.Invoke.Invoke(75))(page, index, first, second);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// An overload taking two strings. It dispatches through key 76. The three UpdateCell
        /// overloads differ only in their extra arguments and the key used.
        /// </summary>
        private static void UpdateCell(CduPage page, int index, String first, String second)
        {
            try
            {
                ((IndexNamesAction) Module1.Invoke.Invoke(76))(page, index, first, second);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The widest AddCell overload: text, subtext, key action and two further strings,
        /// dispatched through key 77.
        /// </summary>
        private static CachedPage AddCell(CduPage page, bool flag, int index, String text, String subText, ItemKind.KeyAction action, String first, String second)
        {
            try
            {
                return ((OptionsKeyFactory) Module1.Invoke.Invoke(77))(page, flag, index, text, subText, action, first, second);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The same as the previous overload minus the last string. It uses its own key, 78, rather
        /// than calling the wider overload with a default.
        /// </summary>
        private static CachedPage AddCell(CduPage page, bool flag, int index, String text, String subText, ItemKind.KeyAction action, String first)
        {
            try
            {
                return ((OptionsKeyFactoryB) Module1.Invoke.Invoke(78))(page, flag, index, text, subText, action, first);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Text, subtext and key action, with no extra strings, through key 79.
        /// </summary>
        private static CachedPage AddCell(CduPage page, bool flag, int index, String text, String subText, ItemKind.KeyAction action)
        {
            try
            {
                return ((OptionsKeyFactoryC) Module1.Invoke.Invoke(79))(page, flag, index, text, subText, action);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Text and key action only, with no subtext, through key 80.
        /// </summary>
        private static CachedPage AddCell(CduPage page, bool flag, int index, String text, ItemKind.KeyAction action)
        {
            try
            {
                return ((OptionsKeyFactoryD) Module1.Invoke.Invoke(80))(page, flag, index, text, action);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Text, key action and two strings, but no subtext, through key 81. Calls with the same
        /// argument types must match this parameter order exactly, since C# chooses the overload by
        /// types and position.
        /// </summary>
        private static CachedPage AddCell(CduPage page, bool flag, int index, String text, ItemKind.KeyAction action, String first, String second)
        {
            try
            {
                return ((OptionsKeyFactoryE) Module1.Invoke.Invoke(81))(page, flag, index, text, action, first, second);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Hands the whole page to the delegate for key 82. Nothing is returned, so any result is
        /// visible only through changes to the page or other state.
        /// </summary>
        public static void Print(CduPage page)
        {
            try
            {
                ((HostActionAx) Module1.Invoke.Invoke(82))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Dispatches through key 83 with the same signature shape as Print.
        /// </summary>
        public static void Preview(CduPage page)
        {
            try
            {
                ((HostActionAy) Module1.Invoke.Invoke(83))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Dispatches through key 84 with the same signature shape as Print.
        /// </summary>
        public static void Export(CduPage page)
        {
            try
            {
                ((HostActionAz) Module1.Invoke.Invoke(84))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ActionA through ActionAc each take only the page and differ only in their key and
        /// delegate type, from 85 upward.
        /// </summary>
        public static void ActionA(CduPage page)
        {
            try
            {
                ((HostActionA) Module1.Invoke.Invoke(85))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 86.
        /// </summary>
        public static void ActionB(CduPage page)
        {
            try
            {
                ((HostActionB) Module1.Invoke.Invoke(86))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Does not assign Title itself. It passes the page and the new text to the delegate for
        /// key 87, so the title changes only if that delegate sets it.
        /// </summary>
        public static void SetTitle(CduPage page, String title)
        {
            try
            {
                ((HostNamedAction) Module1.Invoke.Invoke(87))(page, title);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes an array of display options and a flag to the delegate for key 88. The array is
        /// passed as the same reference, so the delegate sees any later changes the caller makes to
        /// it.
        /// </summary>
        public static void SetOptions(CduPage page, ObdeTro.displayOption[] options, bool flag)
        {
            try
            {
                ((HostDisplayAction) Module1.Invoke.Invoke(88))(page, options, flag);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 89.
        /// </summary>
        public static void ActionC(CduPage page)
        {
            try
            {
                ((HostActionC) Module1.Invoke.Invoke(89))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 90.
        /// </summary>
        public static void ActionD(CduPage page)
        {
            try
            {
                ((HostActionD) Module1.Invoke.Invoke(90))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 91.
        /// </summary>
        public static void ActionE(CduPage page)
        {
            try
            {
                ((HostActionE) Module1.Invoke.Invoke(91))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 92.
        /// </summary>
        public static void ActionF(CduPage page)
        {
            try
            {
                ((HostActionF) Module1.Invoke.Invoke(92))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 93.
        /// </summary>
        public static void ActionG(CduPage page)
        {
            try
            {
                ((HostActionG) Module1.Invoke.Invoke(93))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 94.
        /// </summary>
        public static void ActionH(CduPage page)
        {
            try
            {
                ((HostActionH) Module1.Invoke.Invoke(94))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 95.
        /// </summary>
        public static void ActionL(CduPage page)
        {
            try
            {
                ((HostActionL) Module1.Invoke.Invoke(95))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 96.
        /// </summary>
        public static void ActionM(CduPage page)
        {
            try
            {
                ((HostActionM) Module1.Invoke.Invoke(96))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 97.
        /// </summary>
        public static void ActionN(CduPage page)
        {
            try
            {
                ((HostActionN) Module1.Invoke.Invoke(97))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 98.
        /// </summary>
        public static void ActionO(CduPage page)
        {
            try
            {
                ((HostActionO) Module1.Invoke.Invoke(98))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 99.
        /// </summary>
        public static void ActionP(CduPage page)
        {
            try
            {
                ((HostActionP) Module1.Invoke.Invoke(99))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes a flag and four strings to the delegate for key 100, in the same order as the
        /// parameters.
        /// </summary>
        public static void SetFooter(CduPage page, bool flag, String first, String second, String third, String fourth)
        {
            try
            {
                ((FlaggedStringAction) Module1.Invoke.Invoke(100))(page, flag, first, second, third, fourth);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Despite its name, it does not touch Rows here. It only calls the delegate for key 101
        /// with the page.
        /// </summary>
        public static void ClearRows(CduPage page)
        {
            try
            {
                ((HostActionQ) Module1.Invoke.Invoke(101))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 102.
        /// </summary>
        public static void ActionR(CduPage page)
        {
            try
            {
                ((HostActionR) Module1.Invoke.Invoke(102))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 103.
        /// </summary>
        public static void ActionS(CduPage page)
        {
            try
            {
                ((HostActionS) Module1.Invoke.Invoke(103))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 104.
        /// </summary>
        public static void ActionT(CduPage page)
        {
            try
            {
                ((HostActionT) Module1.Invoke.Invoke(104))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 105.
        /// </summary>
        public static void ActionU(CduPage page)
        {
            try
            {
                ((HostActionU) Module1.Invoke.Invoke(105))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 106.
        /// </summary>
        public static void ActionV(CduPage page)
        {
            try
            {
                ((HostActionV) Module1.Invoke.Invoke(106))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 107.
        /// </summary>
        public static void ActionW(CduPage page)
        {
            try
            {
                ((HostActionW) Module1.Invoke.Invoke(107))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 108.
        /// </summary>
        public static void ActionX(CduPage page)
        {
            try
            {
                ((HostActionX) Module1.Invoke.Invoke(108))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 109.
        /// </summary>
        public static void ActionY(CduPage page)
        {
            try
            {
                ((HostActionY) Module1.Invoke.Invoke(109))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 110.
        /// </summary>
        public static void ActionZ(CduPage page)
        {
            try
            {
                ((HostActionZ) Module1.Invoke.Invoke(110))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 111.
        /// </summary>
        public static void ActionAa(CduPage page)
        {
            try
            {
                ((HostActionAa) Module1.Invoke.Invoke(111))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 112.
        /// </summary>
        public static void ActionAb(CduPage page)
        {
            try
            {
                ((HostActionAb) Module1.Invoke.Invoke(112))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 113, the last public single-page action.
        /// </summary>
        public static void ActionAc(CduPage page)
        {
            try
            {
                ((HostActionAc) Module1.Invoke.Invoke(113))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// ActionAd through ActionAi are private versions of the same single-page dispatch, using
        /// keys 114 to 119.
        /// </summary>
        private static void ActionAd(CduPage page)
        {
            try
            {
                ((HostActionAd) Module1.Invoke.Invoke(114))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 115.
        /// </summary>
        private static void ActionAe(CduPage page)
        {
            try
            {
                ((HostActionAe) Module1.Invoke.Invoke(115))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 116.
        /// </summary>
        private static void ActionAf(CduPage page)
        {
            try
            {
                ((HostActionAf) Module1.Invoke.Invoke(116))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 117.
        /// </summary>
        private static void ActionAg(CduPage page)
        {
            try
            {
                ((HostActionAg) Module1.Invoke.Invoke(117))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 118.
        /// </summary>
        private static void ActionAh(CduPage page)
        {
            try
            {
                ((HostActionAh) Module1.Invoke.Invoke(118))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Key 119.
        /// </summary>
        private static void ActionAi(CduPage page)
        {
            try
            {
                ((HostActionAi) Module1.Invoke.Invoke(119))(page);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes no arguments and returns the PageEntry produced by the delegate for key 120, the
        /// highest key used in this class.
        /// </summary>
        private static PageEntry Build()
        {
            try
            {
                return ((KeyNameFactory) Module1.Invoke.Invoke(120))();
            }
            catch
            {
                throw;
            }
        }
    
        /// <summary>
        /// Each delegate type below matches one dispatching method's parameters and return type
        /// exactly. If a signature is changed here without changing the object returned for its
        /// key, the cast in that method fails at run time.
        /// </summary>
        private delegate PageEntry NamedKeyFactory(bool p0, String p1, String p2);
        /// <summary>
        /// Used only by the instance method ActionAw, with the page passed as this.
        /// </summary>
        private delegate void HostActionAw(CduPage p0);
        /// <summary>
        /// Returns CduPage, unlike the CachedPage-returning types used by AddCell.
        /// </summary>
        private delegate CduPage OptionsFactory(ItemKind.KeyAction p0, ExtraData p1, MenuPanel p2);
        private delegate CduPage OptionsFactoryB(ItemKind.KeyAction p0, MenuPanel p1);
        /// <summary>
        /// The AddCell types all return CachedPage and begin with page, flag and index in that
        /// order.
        /// </summary>
        private delegate CachedPage KeyOptionsFactory(CduPage p0, bool p1, int p2, String p3);
        /// <summary>
        /// The three UpdateCell types return void and begin with page and index.
        /// </summary>
        private delegate void HostIndexAction(CduPage p0, int p1);
        private delegate void FlagIndexFlagsAction(CduPage p0, int p1, bool p2, bool p3);
        private delegate void IndexNamesAction(CduPage p0, int p1, String p2, String p3);
        private delegate CachedPage OptionsKeyFactory(CduPage p0, bool p1, int p2, String p3, String p4, ItemKind.KeyAction p5, String p6, String p7);
        private delegate CachedPage OptionsKeyFactoryB(CduPage p0, bool p1, int p2, String p3, String p4, ItemKind.KeyAction p5, String p6);
        private delegate CachedPage OptionsKeyFactoryC(CduPage p0, bool p1, int p2, String p3, String p4, ItemKind.KeyAction p5);
        private delegate CachedPage OptionsKeyFactoryD(CduPage p0, bool p1, int p2, String p3, ItemKind.KeyAction p4);
        private delegate CachedPage OptionsKeyFactoryE(CduPage p0, bool p1, int p2, String p3, ItemKind.KeyAction p4, String p5, String p6);
        /// <summary>
        /// Print, Preview and Export each have their own void delegate type even though the
        /// signatures are identical, so a delegate cast to one of these types does not also match
        /// another.
        /// </summary>
        private delegate void HostActionAx(CduPage p0);
        private delegate void HostActionAy(CduPage p0);
        private delegate void HostActionAz(CduPage p0);
        private delegate void HostActionA(CduPage p0);
        private delegate void HostActionB(CduPage p0);
        /// <summary>
        /// Used by SetTitle.
        /// </summary>
        private delegate void HostNamedAction(CduPage p0, String p1);
        /// <summary>
        /// Used by SetOptions.
        /// </summary>
        private delegate void HostDisplayAction(CduPage p0, ObdeTro.displayOption[] p1, bool p2);
        private delegate void HostActionC(CduPage p0);
        private delegate void HostActionD(CduPage p0);
        private delegate void HostActionE(CduPage p0);
        private delegate void HostActionF(CduPage p0);
        private delegate void HostActionG(CduPage p0);
        private delegate void HostActionH(CduPage p0);
        private delegate void HostActionL(CduPage p0);
        private delegate void HostActionM(CduPage p0);
        private delegate void HostActionN(CduPage p0);
        private delegate void HostActionO(CduPage p0);
        private delegate void HostActionP(CduPage p0);
        /// <summary>
        /// Used by SetFooter. Its four strings keep the same order as that method's parameters.
        /// </summary>
        private delegate void FlaggedStringAction(CduPage p0, bool p1, String p2, String p3, String p4, String p5);
        /// <summary>
        /// Used by ClearRows.
        /// </summary>
        private delegate void HostActionQ(CduPage p0);
        private delegate void HostActionR(CduPage p0);
        private delegate void HostActionS(CduPage p0);
        private delegate void HostActionT(CduPage p0);
        private delegate void HostActionU(CduPage p0);
        private delegate void HostActionV(CduPage p0);
        private delegate void HostActionW(CduPage p0);
        private delegate void HostActionX(CduPage p0);
        private delegate void HostActionY(CduPage p0);
        private delegate void HostActionZ(CduPage p0);
        private delegate void HostActionAa(CduPage p0);
        private delegate void HostActionAb(CduPage p0);
        private delegate void HostActionAc(CduPage p0);
        private delegate void HostActionAd(CduPage p0);
        private delegate void HostActionAe(CduPage p0);
        private delegate void HostActionAf(CduPage p0);
        private delegate void HostActionAg(CduPage p0);
        private delegate void HostActionAh(CduPage p0);
        private delegate void HostActionAi(CduPage p0);
        /// <summary>
        /// The only delegate type here with no parameters. It is used by Build.
        /// </summary>
        private delegate PageEntry KeyNameFactory();
    }
}
