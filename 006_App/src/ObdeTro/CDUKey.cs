/*
 * Converts three kinds of input into one immutable CDUKey value that pairs a key kind with a
 * character: a GlobalEntityEnum id, a text token, or a Windows Forms key plus an integer code.
 * Each static factory builds a new CDUKey or returns null when the input has no mapping, so every
 * caller must check for null before using the result. Character keys use CDUKeyEnum.NormalKey with
 * the character in value, and every other kind carries '\0'. All three sources share one
 * CDUKeyEnum, so the same command reaches callers as the same keyType whichever way it arrived.
 */
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace ObdeTro
{
    /// <summary>
    /// Both properties have private setters, so after construction only the constructors and the
    /// DataContractSerializer, which can write private setters, ever assign them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CDUKey
    {
        /// <summary>
        /// Decides how the key is handled. Only NormalKey carries a meaningful character, and every
        /// other member names a command or side key.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CDUKeyEnum keyType { get; private set; }

        /// <summary>
        /// Holds the typed character for NormalKey, such as 'A', '7', '.', '/', ' ' or '-', and
        /// '\0' for every command or side key.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char value
        {
            get; private set;
        }

        public CDUKey(CDUKeyEnum keyType, char value)
        {
            this.keyType = keyType;
            this.value = value;
        }

        /// <summary>
        /// Used for command and side keys, which have no character. It chains to the two-argument
        /// constructor with '\0' so both fields are always assigned.
        /// </summary>
        public CDUKey(CDUKeyEnum keyType) : this(keyType, '\0')
        {

        }

        /// <summary>
        /// Maps a simulator entity id to a key and reports which of the two units it came from.
        /// Both units produce identical keys, so the out flag is the only way for callers to tell
        /// them apart.
        /// </summary>
        public static CDUKey fromGlobalEntity(GlobalEntityEnum id, out bool captain)
        {
            // Set from the enum member's name before the switch, so the out parameter is assigned
            // on every path, including the null return. For example, S_CDU1_KEY_EXEC gives true
            // and S_CDU2_KEY_EXEC gives false. Any id whose name contains "CDU1" anywhere counts
            // as true.
            captain = id.ToString().Contains("CDU1");
            // Every case pairs the CDU1 and CDU2 ids for the same key, so adding a key means
            // listing both ids or one unit will return null for it.
            switch (id)
            {
                case GlobalEntityEnum.S_CDU1_KEY_0:
                case GlobalEntityEnum.S_CDU2_KEY_0:
                    // Letter and digit entities become NormalKey with the matching upper-case
                    // character, e.g. S_CDU2_KEY_Q gives NormalKey 'Q'.
                    return new CDUKey(CDUKeyEnum.NormalKey, '0');
                case GlobalEntityEnum.S_CDU1_KEY_1:
                case GlobalEntityEnum.S_CDU2_KEY_1:
                    return new CDUKey(CDUKeyEnum.NormalKey, '1');
                case GlobalEntityEnum.S_CDU1_KEY_2:
                case GlobalEntityEnum.S_CDU2_KEY_2:
                    return new CDUKey(CDUKeyEnum.NormalKey, '2');
                case GlobalEntityEnum.S_CDU1_KEY_3:
                case GlobalEntityEnum.S_CDU2_KEY_3:
                    return new CDUKey(CDUKeyEnum.NormalKey, '3');
                case GlobalEntityEnum.S_CDU1_KEY_4:
                case GlobalEntityEnum.S_CDU2_KEY_4:
                    return new CDUKey(CDUKeyEnum.NormalKey, '4');
                case GlobalEntityEnum.S_CDU1_KEY_5:
                case GlobalEntityEnum.S_CDU2_KEY_5:
                    return new CDUKey(CDUKeyEnum.NormalKey, '5');
                case GlobalEntityEnum.S_CDU1_KEY_6:
                case GlobalEntityEnum.S_CDU2_KEY_6:
                    return new CDUKey(CDUKeyEnum.NormalKey, '6');
                case GlobalEntityEnum.S_CDU1_KEY_7:
                case GlobalEntityEnum.S_CDU2_KEY_7:
                    return new CDUKey(CDUKeyEnum.NormalKey, '7');
                case GlobalEntityEnum.S_CDU1_KEY_8:
                case GlobalEntityEnum.S_CDU2_KEY_8:
                    return new CDUKey(CDUKeyEnum.NormalKey, '8');
                case GlobalEntityEnum.S_CDU1_KEY_9:
                case GlobalEntityEnum.S_CDU2_KEY_9:
                    return new CDUKey(CDUKeyEnum.NormalKey, '9');
                case GlobalEntityEnum.S_CDU1_KEY_A:
                case GlobalEntityEnum.S_CDU2_KEY_A:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'A');
                case GlobalEntityEnum.S_CDU1_KEY_B:
                case GlobalEntityEnum.S_CDU2_KEY_B:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'B');
                case GlobalEntityEnum.S_CDU1_KEY_C:
                case GlobalEntityEnum.S_CDU2_KEY_C:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'C');
                case GlobalEntityEnum.S_CDU1_KEY_D:
                case GlobalEntityEnum.S_CDU2_KEY_D:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'D');
                case GlobalEntityEnum.S_CDU1_KEY_E:
                case GlobalEntityEnum.S_CDU2_KEY_E:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'E');
                case GlobalEntityEnum.S_CDU1_KEY_F:
                case GlobalEntityEnum.S_CDU2_KEY_F:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'F');
                case GlobalEntityEnum.S_CDU1_KEY_G:
                case GlobalEntityEnum.S_CDU2_KEY_G:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'G');
                case GlobalEntityEnum.S_CDU1_KEY_H:
                case GlobalEntityEnum.S_CDU2_KEY_H:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'H');
                case GlobalEntityEnum.S_CDU1_KEY_I:
                case GlobalEntityEnum.S_CDU2_KEY_I:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'I');
                case GlobalEntityEnum.S_CDU1_KEY_J:
                case GlobalEntityEnum.S_CDU2_KEY_J:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'J');
                case GlobalEntityEnum.S_CDU1_KEY_K:
                case GlobalEntityEnum.S_CDU2_KEY_K:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'K');
                case GlobalEntityEnum.S_CDU1_KEY_L:
                case GlobalEntityEnum.S_CDU2_KEY_L:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'L');
                case GlobalEntityEnum.S_CDU1_KEY_M:
                case GlobalEntityEnum.S_CDU2_KEY_M:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'M');
                case GlobalEntityEnum.S_CDU1_KEY_N:
                case GlobalEntityEnum.S_CDU2_KEY_N:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'N');
                case GlobalEntityEnum.S_CDU1_KEY_O:
                case GlobalEntityEnum.S_CDU2_KEY_O:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'O');
                case GlobalEntityEnum.S_CDU1_KEY_P:
                case GlobalEntityEnum.S_CDU2_KEY_P:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'P');
                case GlobalEntityEnum.S_CDU1_KEY_Q:
                case GlobalEntityEnum.S_CDU2_KEY_Q:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'Q');
                case GlobalEntityEnum.S_CDU1_KEY_R:
                case GlobalEntityEnum.S_CDU2_KEY_R:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'R');
                case GlobalEntityEnum.S_CDU1_KEY_S:
                case GlobalEntityEnum.S_CDU2_KEY_S:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'S');
                case GlobalEntityEnum.S_CDU1_KEY_T:
                case GlobalEntityEnum.S_CDU2_KEY_T:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'T');
                case GlobalEntityEnum.S_CDU1_KEY_U:
                case GlobalEntityEnum.S_CDU2_KEY_U:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'U');
                case GlobalEntityEnum.S_CDU1_KEY_V:
                case GlobalEntityEnum.S_CDU2_KEY_V:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'V');
                case GlobalEntityEnum.S_CDU1_KEY_W:
                case GlobalEntityEnum.S_CDU2_KEY_W:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'W');
                case GlobalEntityEnum.S_CDU1_KEY_X:
                case GlobalEntityEnum.S_CDU2_KEY_X:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'X');
                case GlobalEntityEnum.S_CDU1_KEY_Y:
                case GlobalEntityEnum.S_CDU2_KEY_Y:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'Y');
                case GlobalEntityEnum.S_CDU1_KEY_Z:
                case GlobalEntityEnum.S_CDU2_KEY_Z:
                    return new CDUKey(CDUKeyEnum.NormalKey, 'Z');
                // Left-side entities named LSKnL map to LSK1 through LSK6 with '\0'.
                case GlobalEntityEnum.S_CDU1_KEY_LSK1L:
                case GlobalEntityEnum.S_CDU2_KEY_LSK1L:
                    return new CDUKey(CDUKeyEnum.LSK1);
                case GlobalEntityEnum.S_CDU1_KEY_LSK2L:
                case GlobalEntityEnum.S_CDU2_KEY_LSK2L:
                    return new CDUKey(CDUKeyEnum.LSK2);
                case GlobalEntityEnum.S_CDU1_KEY_LSK3L:
                case GlobalEntityEnum.S_CDU2_KEY_LSK3L:
                    return new CDUKey(CDUKeyEnum.LSK3);
                case GlobalEntityEnum.S_CDU1_KEY_LSK4L:
                case GlobalEntityEnum.S_CDU2_KEY_LSK4L:
                    return new CDUKey(CDUKeyEnum.LSK4);
                case GlobalEntityEnum.S_CDU1_KEY_LSK5L:
                case GlobalEntityEnum.S_CDU2_KEY_LSK5L:
                    return new CDUKey(CDUKeyEnum.LSK5);
                case GlobalEntityEnum.S_CDU1_KEY_LSK6L:
                case GlobalEntityEnum.S_CDU2_KEY_LSK6L:
                    return new CDUKey(CDUKeyEnum.LSK6);
                // Right-side entities are named LSKnR but map to RSKn, e.g. S_CDU1_KEY_LSK3R gives
                // RSK3.
                case GlobalEntityEnum.S_CDU1_KEY_LSK1R:
                case GlobalEntityEnum.S_CDU2_KEY_LSK1R:
                    return new CDUKey(CDUKeyEnum.RSK1);
                case GlobalEntityEnum.S_CDU1_KEY_LSK2R:
                case GlobalEntityEnum.S_CDU2_KEY_LSK2R:
                    return new CDUKey(CDUKeyEnum.RSK2);
                case GlobalEntityEnum.S_CDU1_KEY_LSK3R:
                case GlobalEntityEnum.S_CDU2_KEY_LSK3R:
                    return new CDUKey(CDUKeyEnum.RSK3);
                case GlobalEntityEnum.S_CDU1_KEY_LSK4R:
                case GlobalEntityEnum.S_CDU2_KEY_LSK4R:
                    return new CDUKey(CDUKeyEnum.RSK4);
                case GlobalEntityEnum.S_CDU1_KEY_LSK5R:
                case GlobalEntityEnum.S_CDU2_KEY_LSK5R:
                    return new CDUKey(CDUKeyEnum.RSK5);
                case GlobalEntityEnum.S_CDU1_KEY_LSK6R:
                case GlobalEntityEnum.S_CDU2_KEY_LSK6R:
                    return new CDUKey(CDUKeyEnum.RSK6);
                case GlobalEntityEnum.S_CDU1_KEY_INIT_REF:
                case GlobalEntityEnum.S_CDU2_KEY_INIT_REF:
                    return new CDUKey(CDUKeyEnum.INIT_REF);
                case GlobalEntityEnum.S_CDU1_KEY_RTE:
                case GlobalEntityEnum.S_CDU2_KEY_RTE:
                    return new CDUKey(CDUKeyEnum.RTE);
                case GlobalEntityEnum.S_CDU1_KEY_CLB:
                case GlobalEntityEnum.S_CDU2_KEY_CLB:
                    return new CDUKey(CDUKeyEnum.CLB);
                case GlobalEntityEnum.S_CDU1_KEY_CRZ:
                case GlobalEntityEnum.S_CDU2_KEY_CRZ:
                    return new CDUKey(CDUKeyEnum.CRZ);
                case GlobalEntityEnum.S_CDU1_KEY_DES:
                case GlobalEntityEnum.S_CDU2_KEY_DES:
                    return new CDUKey(CDUKeyEnum.DES);
                case GlobalEntityEnum.S_CDU1_KEY_MENU:
                case GlobalEntityEnum.S_CDU2_KEY_MENU:
                    return new CDUKey(CDUKeyEnum.MENU);
                case GlobalEntityEnum.S_CDU1_KEY_LEGS:
                case GlobalEntityEnum.S_CDU2_KEY_LEGS:
                    return new CDUKey(CDUKeyEnum.LEGS);
                case GlobalEntityEnum.S_CDU1_KEY_DEP_ARR:
                case GlobalEntityEnum.S_CDU2_KEY_DEP_ARR:
                    return new CDUKey(CDUKeyEnum.DEP_ARR);
                case GlobalEntityEnum.S_CDU1_KEY_HOLD:
                case GlobalEntityEnum.S_CDU2_KEY_HOLD:
                    return new CDUKey(CDUKeyEnum.HOLD);
                case GlobalEntityEnum.S_CDU1_KEY_PROG:
                case GlobalEntityEnum.S_CDU2_KEY_PROG:
                    return new CDUKey(CDUKeyEnum.PROG);
                case GlobalEntityEnum.S_CDU1_KEY_EXEC:
                case GlobalEntityEnum.S_CDU2_KEY_EXEC:
                    return new CDUKey(CDUKeyEnum.EXEC);
                // The entity name N1_LIMIT maps to the shorter enum name N1, the same key that
                // fromKeyboard produces from its own code.
                case GlobalEntityEnum.S_CDU1_KEY_N1_LIMIT:
                case GlobalEntityEnum.S_CDU2_KEY_N1_LIMIT:
                    return new CDUKey(CDUKeyEnum.N1);
                case GlobalEntityEnum.S_CDU1_KEY_FIX:
                case GlobalEntityEnum.S_CDU2_KEY_FIX:
                    return new CDUKey(CDUKeyEnum.FIX);
                case GlobalEntityEnum.S_CDU1_KEY_NEXT_PAGE:
                case GlobalEntityEnum.S_CDU2_KEY_NEXT_PAGE:
                    return new CDUKey(CDUKeyEnum.NEXT);
                case GlobalEntityEnum.S_CDU1_KEY_PREV_PAGE:
                case GlobalEntityEnum.S_CDU2_KEY_PREV_PAGE:
                    return new CDUKey(CDUKeyEnum.PREV);
                // Punctuation and space entities are treated like letters: they become NormalKey
                // entries that carry the character itself.
                case GlobalEntityEnum.S_CDU1_KEY_DOT:
                case GlobalEntityEnum.S_CDU2_KEY_DOT:
                    return new CDUKey(CDUKeyEnum.NormalKey, '.');
                case GlobalEntityEnum.S_CDU1_KEY_SLASH:
                case GlobalEntityEnum.S_CDU2_KEY_SLASH:
                    return new CDUKey(CDUKeyEnum.NormalKey, '/');
                case GlobalEntityEnum.S_CDU1_KEY_SPACE:
                case GlobalEntityEnum.S_CDU2_KEY_SPACE:
                    return new CDUKey(CDUKeyEnum.NormalKey, ' ');
                case GlobalEntityEnum.S_CDU1_KEY_MINUS:
                case GlobalEntityEnum.S_CDU2_KEY_MINUS:
                    return new CDUKey(CDUKeyEnum.NormalKey, '-');
                case GlobalEntityEnum.S_CDU1_KEY_CLEAR:
                case GlobalEntityEnum.S_CDU2_KEY_CLEAR:
                    return new CDUKey(CDUKeyEnum.CLEAR);
                case GlobalEntityEnum.S_CDU1_KEY_CLEARLINE:
                case GlobalEntityEnum.S_CDU2_KEY_CLEARLINE:
                    return new CDUKey(CDUKeyEnum.CLEARLINE);
                case GlobalEntityEnum.S_CDU1_KEY_DEL:
                case GlobalEntityEnum.S_CDU2_KEY_DEL:
                    return new CDUKey(CDUKeyEnum.DEL);

                // Any id not listed, including non-key entities, returns null, while captain still
                // reflects the id's name.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Parses a text token. A single character is read as a typed character, and anything
        /// longer or empty is read as a CDUKeyEnum name.
        /// </summary>
        public static CDUKey fromASCII(string input)
        {
            // The input must not be null, because Length is read with no check. A one-character
            // string never reaches the enum parse, so the lengths decide which path runs.
            if (input.Length == 1)
            {
                char c = input[0];
                // Only upper-case letters, digits, '/' and '.' are accepted. "A" gives NormalKey
                // 'A', but "a", " " and "-" fall through to the null at the end, unlike
                // fromKeyboard, which can produce ' ' and '-'.
                if ((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '/' || c == '.')
                {
                    CDUKeyEnum keyType = CDUKeyEnum.NormalKey;
                    char value = c;
                    return new CDUKey(keyType, value);
                }
            }
            else
            {
                try
                {
                    // Enum.Parse ignores case here, so "exec" gives EXEC and "dep_arr" gives
                    // DEP_ARR, both with '\0'. It also accepts numeric strings, so "14" gives EXEC
                    // through the enum's explicit numbers. "normalkey" parses too and yields
                    // NormalKey with '\0'.
                    return new CDUKey((CDUKeyEnum)System.Enum.Parse(typeof(CDUKeyEnum), input, true));
                }
                catch { }
            }
            // Reached when a single character is outside the accepted set or when Enum.Parse
            // throws and the exception is swallowed. An empty string takes the parse path, throws,
            // and ends here as null.
            return null;
        }

        /// <summary>
        /// Maps a keyboard event to a key. The Keys argument is matched first against specific
        /// keys. Only when none of them matches is the separate integer value used to pick a
        /// character or a command.
        /// </summary>
        public static CDUKey fromKeyboard(Keys key, int value)
        {
            CDUKeyEnum keyType;
            // Defaults to '\0' so that every command branch below only needs to set keyType.
            char outValue = '\0';
            switch (key)
            {
                // F1 through F6 become the left side keys LSK1 to LSK6, and F7 through F12 become
                // the right side keys RSK1 to RSK6.
                case Keys.F1:
                    keyType = CDUKeyEnum.LSK1;
                    break;
                case Keys.F2:
                    keyType = CDUKeyEnum.LSK2;
                    break;
                case Keys.F3:
                    keyType = CDUKeyEnum.LSK3;
                    break;
                case Keys.F4:
                    keyType = CDUKeyEnum.LSK4;
                    break;
                case Keys.F5:
                    keyType = CDUKeyEnum.LSK5;
                    break;
                case Keys.F6:
                    keyType = CDUKeyEnum.LSK6;
                    break;
                case Keys.F7:
                    keyType = CDUKeyEnum.RSK1;
                    break;
                case Keys.F8:
                    keyType = CDUKeyEnum.RSK2;
                    break;
                case Keys.F9:
                    keyType = CDUKeyEnum.RSK3;
                    break;
                case Keys.F10:
                    keyType = CDUKeyEnum.RSK4;
                    break;
                case Keys.F11:
                    keyType = CDUKeyEnum.RSK5;
                    break;
                case Keys.F12:
                    keyType = CDUKeyEnum.RSK6;
                    break;
                // Editing and navigation keys map to CDU commands, e.g. Return to EXEC, Back to
                // CLEAR and Prior or Next to PREV or NEXT.
                case Keys.Return:
                    keyType = CDUKeyEnum.EXEC;
                    break;
                case Keys.Back:
                    keyType = CDUKeyEnum.CLEAR;
                    break;
                case Keys.Home:
                    keyType = CDUKeyEnum.MENU;
                    break;
                case Keys.Prior:
                    keyType = CDUKeyEnum.PREV;
                    break;
                case Keys.Next:
                    keyType = CDUKeyEnum.NEXT;
                    break;
                case Keys.Delete:
                    keyType = CDUKeyEnum.DEL;
                    break;
                case Keys.Insert:
                    keyType = CDUKeyEnum.INIT_REF;
                    break;
                // Bracket, quote and numeric-pad keys are used as shortcuts for the page keys CLB,
                // CRZ, DES, LEGS and DEP_ARR.
                case Keys.OemOpenBrackets:
                    keyType = CDUKeyEnum.CLB;
                    break;
                case Keys.OemQuotes:
                    keyType = CDUKeyEnum.CRZ;
                    break;
                case Keys.OemCloseBrackets:
                    keyType = CDUKeyEnum.DES;
                    break;
                case Keys.Add:
                    keyType = CDUKeyEnum.LEGS;
                    break;
                case Keys.Multiply:
                    keyType = CDUKeyEnum.DEP_ARR;
                    break;
                case Keys.End:
                    keyType = CDUKeyEnum.PROG;
                    break;
                // Space and period are taken from key rather than from value, so they work
                // whatever integer the caller passes.
                case Keys.Space:
                    keyType = CDUKeyEnum.NormalKey;
                    outValue = ' ';
                    break;
                case Keys.OemPeriod:
                    keyType = CDUKeyEnum.NormalKey;
                    outValue = '.';
                    break;
                default:
                    // The ranges are the ASCII codes for 'A' to 'Z' and '0' to '9', so the cast
                    // yields the character directly. For example, value 75 gives NormalKey 'K'.
                    // Lower-case codes such as 97 are not in range, go to the inner switch and
                    // return null.
                    if ((value >= 65 && value <= 90) || (value >= 48 && value <= 57))
                    {
                        keyType = CDUKeyEnum.NormalKey;
                        outValue = (char)value;
                    }
                    else
                    {
                        // The remaining codes map either to command keys such as FIX, RTE, N1 and
                        // HOLD or to characters. Both 187 and 189 produce '-'.
                        switch (value)
                        {
                            case 186:
                                keyType = CDUKeyEnum.FIX;
                                break;
                            case 187: // '='
                                keyType = CDUKeyEnum.NormalKey;
                                outValue = '-';
                                break;
                            case 188: // ','
                                keyType = CDUKeyEnum.RTE;
                                break;
                            case 191: // '/'
                                keyType = CDUKeyEnum.NormalKey;
                                outValue = '/';
                                break;
                            case 192: // '@'
                                keyType = CDUKeyEnum.N1;
                                break;
                            case 189: // '_'
                                keyType = CDUKeyEnum.NormalKey;
                                outValue = '-';
                                break;
                            case 220: // '|'
                                keyType = CDUKeyEnum.HOLD;
                                break;
                            default:
                                // Every other code returns null at once. This leaves keyType
                                // assigned on every path that reaches the constructor below.
                                return null;
                        }
                    }
                    break;
            }
            // Command branches reach here with outValue still '\0', and character branches with
            // their character.
            return new CDUKey(keyType, outValue);
        }

        /// <summary>
        /// NormalKey is implicitly 0 and the rest are numbered 1 to 30 explicitly. fromASCII
        /// accepts numeric strings through Enum.Parse, so renumbering would change which key a
        /// token like "14" selects.
        /// </summary>
        public enum CDUKeyEnum
        {
            NormalKey,
            INIT_REF = 1,
            RTE = 2,
            DEL = 3,
            CLEAR = 4,
            CLEARLINE = 5,
            CLB = 6,
            CRZ = 7,
            DES = 8,
            MENU = 9,
            LEGS = 10,
            DEP_ARR = 11,
            HOLD = 12,
            PROG = 13,
            EXEC = 14,
            N1 = 15,
            FIX = 16,
            PREV = 17,
            NEXT = 18,
            LSK1 = 19,
            LSK2 = 20,
            LSK3 = 21,
            LSK4 = 22,
            LSK5 = 23,
            LSK6 = 24,
            RSK1 = 25,
            RSK2 = 26,
            RSK3 = 27,
            RSK4 = 28,
            RSK5 = 29,
            RSK6 = 30
        }

    }
}
