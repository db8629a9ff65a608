/*
 * Named 32-bit result codes kept as compile-time constants, so numeric codes can be compared or
 * returned by name rather than as raw negative literals. A name such as Hr80070057 spells its
 * value in hexadecimal after the Hr prefix, and the field holds the same 32 bits read as a signed
 * int. Every spelling starts with the digit 8, so the sign bit is set and every value here is
 * negative. The class has no state or methods, and because the fields are const, each use compiles
 * to the literal value itself.
 */
namespace Aircraft_Systems
{
    /// <summary>
    /// Static, so it can be neither instantiated nor derived from. Members are reached only as
    /// ErrorCodes.Name, and nothing here changes at run time.
    /// </summary>
    internal static class ErrorCodes
    {
        /// <summary>
        /// Worked conversion: 0x80073D54 is 2147958100 as an unsigned number, and subtracting 2^32
        /// (4294967296) gives -2147009196, the literal stored here. A new entry follows the same
        /// arithmetic. Writing the hex form straight into an int constant does not compile without
        /// an unchecked cast, because 0x80073D54 is above int.MaxValue and is typed as uint.
        /// </summary>
        internal const int Hr80073D54 = -2147009196;
        internal const int Hr8013110E = -2146234098;
        internal const int Hr80131107 = -2146234105;
        internal const int Hr80131124 = -2146234076;
        internal const int Hr80132004 = -2146230268;
        internal const int Hr80132001 = -2146230271;
        internal const int Hr80132000 = -2146230272;
        internal const int Hr80132005 = -2146230267;
        internal const int Hr80132003 = -2146230269;
        internal const int Hr8013152D = -2146233043;
        internal const int Hr8000211D = -2147475171;
        internal const int Hr80131014 = -2146234348;
        internal const int Hr80131600 = -2146232832;
        /// <summary>
        /// This is the first of three names for -2147024809; Hr80070057Alt and Hr80070057Alt2
        /// further down hold the identical value.
        /// </summary>
        internal const int Hr80070057 = -2147024809;
        internal const int Hr80131502 = -2146233086;
        internal const int Hr80070216 = -2147024362;
        internal const int Hr80131503 = -2146233085;
        internal const int Hr80131018 = -2146234344;
        internal const int Hr8007000B = -2147024885;
        internal const int Hr80131015 = -2146234347;
        internal const int Hr80131542 = -2146233022;
        internal const int Hr80131504 = -2146233084;
        internal const int Hr80131605 = -2146232827;
        internal const int Hr80131541 = -2146233023;
        internal const int Hr80020012 = -2147352558;
        internal const int Hr80131524 = -2146233052;
        internal const int Hr80131529 = -2146233047;
        internal const int Hr80131523 = -2146233053;
        /// <summary>
        /// Within a block only the low hex digits vary, so neighbours differ by exactly their hex
        /// difference: Hr80131500 is -2146233088 and Hr80131501 is -2146233087.
        /// </summary>
        internal const int Hr80131500 = -2146233088;
        internal const int Hr80131506 = -2146233082;
        internal const int Hr80131507 = -2146233081;
        internal const int Hr80131019 = -2146234343;
        internal const int Hr80131537 = -2146233033;
        internal const int Hr80131508 = -2146233080;
        internal const int Hr80131578 = -2146232968;
        internal const int Hr80004002 = -2147467262;
        internal const int Hr80131527 = -2146233049;
        internal const int Hr80131601 = -2146232831;
        internal const int Hr80131531 = -2146233039;
        internal const int Hr80131509 = -2146233079;
        internal const int Hr8013153A = -2146233030;
        internal const int Hr80131577 = -2146232969;
        internal const int Hr80131058 = -2146234280;
        internal const int Hr80131535 = -2146233035;
        internal const int Hr8013151A = -2146233062;
        internal const int Hr80131510 = -2146233072;
        internal const int Hr80131511 = -2146233071;
        internal const int Hr80131532 = -2146233038;
        internal const int Hr80131512 = -2146233070;
        internal const int Hr80131513 = -2146233069;
        internal const int Hr80131536 = -2146233034;
        internal const int Hr80131039 = -2146234311;
        internal const int Hr80131514 = -2146233068;
        internal const int Hr8013101B = -2146234341;
        internal const int Hr80131528 = -2146233048;
        internal const int Hr80131515 = -2146233067;
        internal const int Hr80004003 = -2147467261;
        internal const int Hr80131622 = -2146232798;
        internal const int Hr8013153B = -2146233029;
        internal const int Hr8007000E = -2147024882;
        internal const int Hr80131516 = -2146233066;
        internal const int Hr80131539 = -2146233031;
        internal const int Hr80131517 = -2146233065;
        internal const int Hr80131602 = -2146232830;
        internal const int Hr8013150B = -2146233077;
        internal const int Hr8013153E = -2146233026;
        internal const int Hr80131538 = -2146233032;
        internal const int Hr80131533 = -2146233037;
        internal const int Hr8013150A = -2146233078;
        internal const int Hr8013150C = -2146233076;
        internal const int Hr8013150E = -2146233074;
        internal const int Hr800703E9 = -2147023895;
        internal const int Hr80131518 = -2146233064;
        internal const int Hr80131501 = -2146233087;
        internal const int Hr80131603 = -2146232829;
        internal const int Hr80131604 = -2146232828;
        internal const int Hr8002000E = -2147352562;
        internal const int Hr80131530 = -2146233040;
        internal const int Hr80131519 = -2146233063;
        internal const int Hr80131525 = -2146233051;
        internal const int Hr80131520 = -2146233056;
        internal const int Hr80131505 = -2146233083;
        internal const int Hr80131543 = -2146233021;
        internal const int Hr80131534 = -2146233036;
        internal const int Hr80131522 = -2146233054;
        internal const int Hr80131013 = -2146234349;
        internal const int Hr80070005 = -2147024891;
        internal const int Hr8013150D = -2146233075;
        internal const int Hr8013152C = -2146233044;
        internal const int Hr80131430 = -2146233296;
        internal const int Hr80131431 = -2146233295;
        internal const int Hr8013141D = -2146233315;
        internal const int Hr8013141E = -2146233314;
        internal const int Hr8013141A = -2146233318;
        internal const int Hr80131417 = -2146233321;
        internal const int Hr8013141B = -2146233317;
        internal const int Hr80131418 = -2146233320;
        internal const int Hr80131416 = -2146233322;
        internal const int Hr80131420 = -2146233312;
        internal const int Hr80131419 = -2146233319;
        /// <summary>
        /// The 800A block follows the same rule: 0x800A0039 is 2148139065 unsigned, and 2148139065
        /// - 4294967296 = -2146828231.
        /// </summary>
        internal const int Hr800A0039 = -2146828231;
        internal const int Hr800A000B = -2146828277;
        internal const int Hr800A0035 = -2146828235;
        internal const int Hr800A0007 = -2146828281;
        internal const int Hr800A001C = -2146828260;
        internal const int Hr800A0006 = -2146828282;
        internal const int Hr800A004B = -2146828213;
        internal const int Hr800A004C = -2146828212;
        internal const int Hr800A0046 = -2146828218;
        /// <summary>
        /// Every value has the sign bit set, so ordering these constants as ints matches ordering
        /// their hex spellings. Hr802B001F (-2144665569) is greater than Hr80070057 (-2147024809),
        /// just as 0x802B001F exceeds 0x80070057. A range check from Hr802B000A up to Hr802B001F
        /// therefore behaves the way the hex suggests.
        /// </summary>
        internal const int Hr802B001F = -2144665569;
        internal const int Hr802B001E = -2144665570;
        internal const int Hr80004005 = -2147467259;
        internal const int Hr80070006 = -2147024890;
        /// <summary>
        /// Codes spelled 8000xxxx sit just above int.MinValue (-2147483648): Hr80000018 is
        /// -2147483648 + 0x18 = -2147483648 + 24 = -2147483624.
        /// </summary>
        internal const int Hr80000018 = -2147483624;
        internal const int Hr8000000E = -2147483634;
        internal const int Hr8000000D = -2147483635;
        /// <summary>
        /// Alt names are second names for a value already declared here. This one equals
        /// Hr80070057, Hr8007000EAlt equals Hr8007000E and Hr80004003Alt equals Hr80004003. Either
        /// name works with ==. However, two names with one value can't both label cases in one
        /// switch, because the compiler rejects duplicate case values.
        /// </summary>
        internal const int Hr80070057Alt = -2147024809;
        internal const int Hr802B0014 = -2144665580;
        internal const int Hr80004001 = -2147467263;
        internal const int Hr8007000EAlt = -2147024882;
        internal const int Hr80004003Alt = -2147467261;
        internal const int Hr802B000A = -2144665590;
        internal const int Hr800700C1 = -2147024703;
        internal const int Hr80070043 = -2147024829;
        internal const int Hr80070035 = -2147024843;
        internal const int Hr80070571 = -2147023503;
        internal const int Hr8007045A = -2147023782;
        internal const int Hr80070485 = -2147023739;
        internal const int Hr800700C0 = -2147024704;
        internal const int Hr80070570 = -2147023504;
        internal const int Hr800703EE = -2147023890;
        internal const int Hr80070002 = -2147024894;
        internal const int Hr80070482 = -2147023742;
        internal const int Hr8007007B = -2147024773;
        internal const int Hr800700B6 = -2147024714;
        /// <summary>
        /// A third name for -2147024809, equal to Hr80070057 and Hr80070057Alt.
        /// </summary>
        internal const int Hr80070057Alt2 = -2147024809;
        internal const int Hr80070021 = -2147024863;
        internal const int Hr8007007E = -2147024770;
        internal const int Hr80070459 = -2147023783;
        internal const int Hr800703E6 = -2147023898;
        internal const int Hr80070120 = -2147024608;
        internal const int Hr80070015 = -2147024875;
        internal const int Hr8007006E = -2147024786;
        internal const int Hr80070003 = -2147024893;
        internal const int Hr80070020 = -2147024864;
        internal const int Hr800705B4 = -2147023436;
        internal const int Hr80070004 = -2147024892;
        internal const int Hr800703ED = -2147023891;
        internal const int Hr80070574 = -2147023500;
        internal const int Hr80131042 = -2146234302;
        internal const int Hr80131052 = -2146234286;
        internal const int Hr80131048 = -2146234296;
        internal const int Hr80131050 = -2146234288;
        internal const int Hr80131047 = -2146234297;
        internal const int Hr80131041 = -2146234303;
        internal const int Hr80131051 = -2146234287;
        internal const int Hr80131044 = -2146234300;
        internal const int Hr80131040 = -2146234304;
        internal const int Hr80131045 = -2146234299;
        /// <summary>
        /// The 800C block: 0x800C0004 is 2148270084 unsigned, and 2148270084 - 4294967296 =
        /// -2146697212.
        /// </summary>
        internal const int Hr800C0004 = -2146697212;
        internal const int Hr800C000B = -2146697205;
        internal const int Hr800C0007 = -2146697209;
        internal const int Hr800C0008 = -2146697208;
        internal const int Hr800C0006 = -2146697210;
        internal const int Hr800C0005 = -2146697211;
        internal const int Hr800C000D = -2146697203;
        internal const int Hr80131484 = -2146233212;
        internal const int Hr80131483 = -2146233213;
        internal const int Hr801314A1 = -2146233183;
        internal const int Hr80131480 = -2146233216;
        internal const int Hr80131468 = -2146233240;
        internal const int Hr80131464 = -2146233244;
        internal const int Hr801314A0 = -2146233184;
        internal const int Hr80131482 = -2146233214;
        internal const int Hr80131466 = -2146233242;
        internal const int Hr80131463 = -2146233245;
        internal const int Hr80131450 = -2146233264;
        internal const int Hr80131465 = -2146233243;
        internal const int Hr801314A3 = -2146233181;
        internal const int Hr801314A4 = -2146233180;
        internal const int Hr80131462 = -2146233246;
        internal const int Hr80131461 = -2146233247;
        internal const int Hr80131460 = -2146233248;
        internal const int Hr801314A2 = -2146233182;
        internal const int Hr80131467 = -2146233241;
        internal const int Hr80131469 = -2146233239;
        internal const int Hr80131481 = -2146233215;
        internal const int Hr80131486 = -2146233210;
        internal const int Hr80131485 = -2146233211;
        internal const int Hr80131192 = -2146233966;
        internal const int Hr801311E6 = -2146233882;
        internal const int Hr80131016 = -2146234346;
        /// <summary>
        /// Hr80000013, Hr8000000B and Hr8000000F are int.MinValue plus 19, 11 and 15, that is
        /// -2147483629, -2147483637 and -2147483633.
        /// </summary>
        internal const int Hr80000013 = -2147483629;
        internal const int Hr8000000B = -2147483637;
        internal const int Hr8000000F = -2147483633;
        internal const int Hr80131403 = -2146233341;
        internal const int Hr80131401 = -2146233343;
        internal const int Hr80131402 = -2146233342;
        internal const int Hr80030003 = -2147287037;

        /// <summary>
        /// These are marked public, but the enclosing class is internal, so they stay visible only
        /// inside the assembly like the rest. Hr80070003Alt repeats Hr80070003 and Hr80070002Alt
        /// repeats Hr80070002, so those pairs also can't share one switch as separate cases.
        /// </summary>
        public const int Hr80070003Alt = -2147024893;
        public const int Hr80070026 = -2147024858;
        public const int Hr80131621 = -2146232799;
        public const int Hr80070002Alt = -2147024894;
        public const int Hr80131620 = -2146232800;
        public const int Hr800700CE = -2147024690;
    }
}
