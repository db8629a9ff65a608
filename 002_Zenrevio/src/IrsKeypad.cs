/*
 * Builds an IRS keypad element from twelve push switches, one for each digit plus ENT and CLR, and
 * two green cue lamps. Each switch has two states, Off and Pushed, and gets its handler from
 * CreateKeyHandler for one key character. ENT and CLR use 'E' and 'C' as their characters. The
 * lamps read their state through GetEntCue and GetClrCue, and the class also holds a positions
 * array, two cue flags and a check on the navigation display.
 */
using ObdeTro;
using System.Runtime.CompilerServices;
using AlteLin;

internal partial class IrsKeypad : Element {
  /// <summary>
  /// Has no initializer, so it stays null until assigned, and HasPositions reports whether that has
  /// happened.
  /// </summary>
  private string[] positions;
  /// <summary>
  /// Both cue flags start false, since no step in the constructor sets them.
  /// </summary>
  private bool entCue;
  private bool clrCue;

  /// <summary>
  /// Passes the element name to the base constructor, then builds the controls, and none of the
  /// created switches or lamps is stored in a field.
  /// </summary>
  public IrsKeypad():
      base("IRS Keypad") {
    new MultiStateSwitch(
        "IRS Keypad 0", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_0),
        ElementCategory.Empty2,
        this.CreateKeyHandler('0'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 1", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_1),
        ElementCategory.Empty2,
        this.CreateKeyHandler('1'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 2", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_2),
        ElementCategory.Empty2,
        this.CreateKeyHandler('2'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 3", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_3),
        ElementCategory.Empty2,
        this.CreateKeyHandler('3'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 4", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_4),
        ElementCategory.Empty2,
        this.CreateKeyHandler('4'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 5", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_5),
        ElementCategory.Empty2,
        this.CreateKeyHandler('5'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 6", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_6),
        ElementCategory.Empty2,
        this.CreateKeyHandler('6'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 7", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_7),
        ElementCategory.Empty2,
        this.CreateKeyHandler('7'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 8", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_8),
        ElementCategory.Empty2,
        this.CreateKeyHandler('8'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad 9", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_9),
        ElementCategory.Empty2,
        this.CreateKeyHandler('9'),
        new[]{"Off", "Pushed"});
    // ENT and CLR get the letters 'E' and 'C' rather than digits, so every key is still identified
    // by a single character.
    new MultiStateSwitch(
        "IRS Keypad ENT", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_ENT),
        ElementCategory.Empty2,
        this.CreateKeyHandler('E'),
        new[]{"Off", "Pushed"});
    new MultiStateSwitch(
        "IRS Keypad CLR", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.S_OH_IRS_KEY_CLR),
        ElementCategory.Empty2,
        this.CreateKeyHandler('C'),
        new[]{"Off", "Pushed"});
    // The lamps are given GetEntCue and GetClrCue as delegates, not as current values, and both
    // lamps show green.
    new IndicatorLamp(
        "IRS Keypad ENT cue", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.I_OH_IRS_ENT_KEY),
        ElementCategory.Empty2,
        GetEntCue, 
        BeldaLor.IndicatorColor
            .GREEN);
    new IndicatorLamp(
        "IRS Keypad CLR cue", 
        EntityResolver.ToEntityId(
            GlobalEntityEnum.I_OH_IRS_CLR_KEY),
        ElementCategory.Empty2,
        GetClrCue, 
        BeldaLor.IndicatorColor
            .GREEN);
  }
  
  public bool HasPositions {
    // NoInlining keeps the JIT from inlining this getter, and the result is true as soon as any
    // array, even an empty one, is assigned.
    [MethodImpl(MethodImplOptions.NoInlining)]
    get {
      return this.positions != null;
    }
  }

  private bool IsDisplayActive {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
        // Reads the active flag from the shared Aircraft instance's navigation display status on
        // every call, and nothing is cached here.
        return
            Aircraft.Instance.NavDisplay.Status
                .IsActive;
    }
  }
}
