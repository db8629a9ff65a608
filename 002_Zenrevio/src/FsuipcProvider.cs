/*
 * Builds the base of an abstract, generic aircraft-state provider whose fields form a large table
 * of FsuipcOffset objects, each tied to the shared InvokeBridge.Bridge and a fixed hexadecimal
 * address. Field initializers create every offset and helper object during construction, before
 * the constructor body runs. The constructor then stores the controller, wraps it in a new
 * SessionState, and posts PollAsyncVoid onto the same bridge only when startPolling is true.
 * Protected offsets can be reached directly by derived classes; private ones stay inside the
 * class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

public abstract partial class FsuipcProvider<T> : IDisposable, IAircraftState
    where T : IDrawTarget {
  /// <summary>
  /// Readonly and set by its initializer, so each instance carries the same "FSUIPC" label for its
  /// whole life.
  /// </summary>
  private readonly string ProviderName = "FSUIPC";
  /// <summary>
  /// Four constructor shapes appear below: (bridge, address), (bridge, address, flag), (bridge,
  /// label, address, flag) and (bridge, label, address, size, flag). The size argument is 0 for
  /// every fixed-width type and nonzero only for string and byte[] offsets. Most arrays hold two
  /// entries, read at indexes 0 and 1.
  /// </summary>
  private FsuipcOffset<byte>[] PrimaryByteOffsetsA = new[]{
    new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0c4b, 0, false),
    new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0c5b, 0, false)};
  /// <summary>
  /// The first entries of PrimaryByteOffsetsA, B and C sit on consecutive bytes (0x0c4b, 0x0c4c,
  /// 0x0c4d), but their second entries do not (0x0c5b, 0x0c6f, 0x0c70). Code that walks the arrays
  /// in parallel cannot assume a fixed stride between them.
  /// </summary>
  private FsuipcOffset<byte>[] PrimaryByteOffsetsB = new[]{
    new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0c4c, 0, false),
    new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0c6f, 0, false)};
  private FsuipcOffset<byte>[] PrimaryByteOffsetsC = new[]{
    new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0c4d, 0, false),
    new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0c70, 0, false)};
  /// <summary>
  /// A single signed 16-bit value under the "slow" label, declared on its own rather than in an
  /// array.
  /// </summary>
  private FsuipcOffset<short> ShortOffsetA = new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x3300, 0, false);
  /// <summary>
  /// Four entries. The last address, 0x02d8, lies outside the 0x0c50–0x0c6a run of the first three,
  /// so the index order here is set by the declaration and not by address.
  /// </summary>
  private FsuipcOffset<ushort>[] UnsignedOffsetsA = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0c50, 0, false),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0c60, 0, false),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0c6a, 0, false),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x02d8, 0, false)};
  /// <summary>
  /// FloatOffsetsA and FloatOffsetsB interleave across four consecutive 4-byte floats: A takes
  /// 0x2aac and 0x2ab4, B takes 0x2ab0 and 0x2ab8. For example, 0x2aac + 4 = 0x2ab0 is B[0].
  /// </summary>
  private FsuipcOffset<float>[] FloatOffsetsA = new[]{
    new FsuipcOffset<float>(InvokeBridge.Bridge, 0x2aac),
    new FsuipcOffset<float>(InvokeBridge.Bridge, 0x2ab4)};
  /// <summary>
  /// Protected, unlike its partner array above, so derived classes can use these two float
  /// addresses directly.
  /// </summary>
  protected FsuipcOffset<float>[] FloatOffsetsB = new[]{
    new FsuipcOffset<float>(InvokeBridge.Bridge, 0x2ab0),
    new FsuipcOffset<float>(InvokeBridge.Bridge, 0x2ab8)};
  /// <summary>
  /// Both entries use the "slow" label. The addresses 0x0300 and 0x0306 are 6 bytes apart, leaving
  /// a gap that no field in this class covers.
  /// </summary>
  private FsuipcOffset<ushort>[] UnsignedOffsetsB = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0300, 0, false),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0306, 0, false)
  };
  private FsuipcOffset<ushort>[] UnsignedOffsetsC = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0870, 0, false),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0844, 0, false)
  };
  /// <summary>
  /// Each string offset is given a size of 0x06 (6). The first three addresses step by 0x1f (31):
  /// 0x3000, 0x301f, 0x303e. The fourth, 0x02dc, breaks that pattern.
  /// </summary>
  private FsuipcOffset<string>[] StringOffsets = new[]{
    new FsuipcOffset<string>(InvokeBridge.Bridge, "slow", 0x3000, 0x06, false),
    new FsuipcOffset<string>(InvokeBridge.Bridge, "slow", 0x301f, 0x06, false),
    new FsuipcOffset<string>(InvokeBridge.Bridge, "slow", 0x303e, 0x06, false),
    new FsuipcOffset<string>(InvokeBridge.Bridge, "slow", 0x02dc, 0x06, false)
  };
  /// <summary>
  /// UnsignedOffsetsD, E, F and UnsignedOffset0354 together cover six consecutive 16-bit words,
  /// 0x034c through 0x0356. They are spread across four protected fields, so a change to one word's
  /// handling may need matching edits in the others.
  /// </summary>
  protected FsuipcOffset<ushort>[] UnsignedOffsetsD = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0350),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0352),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x311e),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x3120)
  };
  protected FsuipcOffset<ushort>[] UnsignedOffsetsE = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x034e),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x3118),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x311a),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x311c)
  };
  protected FsuipcOffset<ushort>[] UnsignedOffsetsF = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x034c),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0356),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x02d4),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x02d6)
  };
  /// <summary>
  /// Holds 0x0354 on its own. It is the one word in the 0x034c–0x0356 run that none of the three
  /// arrays above includes.
  /// </summary>
  protected FsuipcOffset<ushort> UnsignedOffset0354 = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0354);
  /// <summary>
  /// ByteOffsetA–E and ShortOffsetB–C together cover 0x0238 through 0x0241 without gaps: bytes at
  /// 0x0238–0x023c, then 16-bit values at 0x023e and 0x0240. ByteOffsetE (0x023b) is declared after
  /// the shorts even though its address comes earlier.
  /// </summary>
  private FsuipcOffset<byte> ByteOffsetA = new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0238, 0, false);
  private FsuipcOffset<byte> ByteOffsetB = new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x0239, 0, false);
  private FsuipcOffset<byte> ByteOffsetC = new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x023a, 0, false);
  private FsuipcOffset<byte> ByteOffsetD = new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x023c, 0, false);
  private FsuipcOffset<short> ShortOffsetB = new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0240, 0, false);
  private FsuipcOffset<short> ShortOffsetC = new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x023e, 0, false);
  private FsuipcOffset<byte> ByteOffsetE = new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x023b, 0, false);
  /// <summary>
  /// IntOffsetA (0x0574) directly follows UIntOffsetA (0x0570), one signed and one unsigned 4-byte
  /// value side by side.
  /// </summary>
  private FsuipcOffset<int> IntOffsetA = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0574);
  private FsuipcOffset<uint> UIntOffsetA = new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x0570);
  private FsuipcOffset<double> DoubleOffsetA = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x34a0);
  private FsuipcOffset<ushort> UnsignedOffsetH = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0330);
  private FsuipcOffset<int> IntOffsetB = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x31e4);
  private FsuipcOffset<double> DoubleOffsetB = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x2ed8);
  /// <summary>
  /// Unlike the neighbouring doubles, this one uses the labelled "slow" form with size 0.
  /// </summary>
  private FsuipcOffset<double> DoubleOffsetC = new FsuipcOffset<double>(InvokeBridge.Bridge, "slow", 0x2ef8, 0, false);
  /// <summary>
  /// IntOffsetsA–E each pair two "slow" 4-byte values. The gap between index 0 and index 1 is not
  /// constant: 0x28 for A and B, but 4 for C, D and E.
  /// </summary>
  private FsuipcOffset<int>[] IntOffsetsA = new[]{
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x0874, 0, false),
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x084c, 0, false)
  };
  private FsuipcOffset<int>[] IntOffsetsB = new[]{
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x0878, 0, false),
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x0850, 0, false)
  };
  private FsuipcOffset<int>[] IntOffsetsC = new[]{
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x085c, 0, false),
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x0858, 0, false)
  };
  private FsuipcOffset<int>[] IntOffsetsD = new[]{
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x0864, 0, false),
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x0860, 0, false)
  };
  private FsuipcOffset<int>[] IntOffsetsE = new[]{
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x086c, 0, false),
    new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x0868, 0, false)
  };
  /// <summary>
  /// Within each pair, the 16-bit entry sits 2 bytes below the matching IntOffsetsA entry: 0x0872
  /// below 0x0874, and 0x0846 below 0x0848 (0x084c − 4).
  /// </summary>
  private FsuipcOffset<short>[] ShortOffsetsA = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0872, 0, false),
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0846, 0, false)
  };
  /// <summary>
  /// Uses the three-argument form with the flag set to true. UnsignedOffsetJ next to it uses the
  /// two-argument form instead.
  /// </summary>
  private FsuipcOffset<ushort> UnsignedOffsetI = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0262, true);
  private FsuipcOffset<ushort> UnsignedOffsetJ = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0264);
  private FsuipcOffset<ushort> UnsignedOffsetK = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0b20);
  private FsuipcOffset<byte> ByteOffsetF = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x3365);
  private FsuipcOffset<uint> UIntOffsetB = new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x3402, 0, false);
  /// <summary>
  /// Each UIntOffsetsB entry lies exactly 4 bytes after the UIntOffsetsA entry at the same index,
  /// for example 0x0b7c + 4 = 0x0b80. The two arrays are therefore meant to be read with matching
  /// indexes.
  /// </summary>
  private FsuipcOffset<uint>[] UIntOffsetsA = new[]{
    new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x0b7c),
    new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x0b74),
    new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x0b94)};
  private FsuipcOffset<uint>[] UIntOffsetsB = new[]{
    new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x0b80, 0, false),
    new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x0b78, 0, false),
    new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x0b98, 0, false)
  };
  /// <summary>
  /// In this array and in ShortOffsetsB–F, UIntOffsetsC–D, ShortOffsetsG, UnsignedOffsetsG, J and
  /// K, index 1 is always 0x98 (152) bytes past index 0. For example, 0x0918 + 0x98 = 0x09b0.
  /// Adding a third entry would need to follow the same stride to stay consistent.
  /// </summary>
  private FsuipcOffset<double>[] DoubleOffsetsA = new[]{
    new FsuipcOffset<double>(InvokeBridge.Bridge, 0x0918),
    new FsuipcOffset<double>(InvokeBridge.Bridge, 0x09b0)};
  private FsuipcOffset<short>[] ShortOffsetsB = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0898),
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0930)};
  private FsuipcOffset<short>[] ShortOffsetsC = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0896),
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x092e)};
  private FsuipcOffset<short>[] ShortOffsetsD = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x08be),
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0956)};
  /// <summary>
  /// ShortOffsetsE and F carry the "slow" label, unlike ShortOffsetsB–D just above, but they keep
  /// the same 0x98 spacing between their two entries.
  /// </summary>
  private FsuipcOffset<short>[] ShortOffsetsE = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x08ba, 0, false),
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0952, 0, false)};
  private FsuipcOffset<short>[] ShortOffsetsF = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x08b8, 0, false),
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0950, 0, false)};
  private FsuipcOffset<uint>[] UIntOffsetsC = new[]{
    new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x08d0, 0, false),
    new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x0968, 0, false)};
  private FsuipcOffset<uint>[] UIntOffsetsD = new[]{
    new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x08d4, 0, false),
    new FsuipcOffset<uint>(InvokeBridge.Bridge, "slow", 0x096c, 0, false)};
  /// <summary>
  /// Here the second entry is 0x100 (256) bytes past the first, not 0x98. IntOffsetK and IntOffsetL
  /// (0x2054, 0x2154) use the same 0x100 spacing.
  /// </summary>
  private FsuipcOffset<double>[] DoubleOffsetsB = new[]{
    new FsuipcOffset<double>(InvokeBridge.Bridge, 0x204c),
    new FsuipcOffset<double>(InvokeBridge.Bridge, 0x214c)};
  protected FsuipcOffset<short>[] ShortOffsetsG = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x088c),
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0924)};
  /// <summary>
  /// Protected and labelled "slow". It shares the 0x0bxx region with the unlabelled 16-bit fields
  /// that follow.
  /// </summary>
  protected FsuipcOffset<short> ShortOffsetH = new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0b00, 0, false);
  private FsuipcOffset<short> ShortOffsetI = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0bb2);
  private FsuipcOffset<double> DoubleOffsetD = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x2e98);
  private FsuipcOffset<short> ShortOffsetJ = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0bb6);
  private FsuipcOffset<double> DoubleOffsetE = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x2ea8);
  private FsuipcOffset<short> ShortOffsetK = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0c0a);
  protected FsuipcOffset<short> ShortOffsetL = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0bba);
  /// <summary>
  /// These two protected offsets are the only fields labelled "flightControls".
  /// </summary>
  protected FsuipcOffset<short> FlightControlsOffsetA = new FsuipcOffset<short>(InvokeBridge.Bridge, "flightControls", 0x0c08, 0, false);
  protected FsuipcOffset<short> FlightControlsOffsetB = new FsuipcOffset<short>(InvokeBridge.Bridge, "flightControls", 0x3bc4, 0, false);
  protected FsuipcOffset<short> ShortOffsetM = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0bc0);
  private FsuipcOffset<double> DoubleOffsetF = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x2eb0);
  private FsuipcOffset<double> DoubleOffsetG = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x2ec0);
  /// <summary>
  /// Protected, while the 4-byte neighbours IntOffsetC and IntOffsetD at 0x0bd0 and 0x0bcc stay
  /// private.
  /// </summary>
  protected FsuipcOffset<uint> UIntOffsetE = new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x0bdc);
  private FsuipcOffset<int> IntOffsetC = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0bd0);
  private FsuipcOffset<int> IntOffsetD = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0bcc);
  /// <summary>
  /// FsCommandOffsetA and B are the only fields labelled "fsCommand". They sit on adjacent 4-byte
  /// addresses, 0x3110 and 0x3114.
  /// </summary>
  protected FsuipcOffset<int> FsCommandOffsetA = new FsuipcOffset<int>(InvokeBridge.Bridge, "fsCommand", 0x3110, 0, false);
  protected FsuipcOffset<int> FsCommandOffsetB = new FsuipcOffset<int>(InvokeBridge.Bridge, "fsCommand", 0x3114, 0, false);
  private FsuipcOffset<short> ShortOffsetN = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x11d0);
  private FsuipcOffset<ushort> UnsignedOffsetL = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0366);
  private FsuipcOffset<ushort>[] UnsignedOffsetsG = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0894),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x092c)};
  private FsuipcOffset<short> ShortOffsetO = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0e8c);
  private FsuipcOffset<int> IntOffsetE = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0578);
  private FsuipcOffset<int> IntOffsetF = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x057c);
  private FsuipcOffset<double> DoubleOffsetH = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x31b8);
  private FsuipcOffset<double> DoubleOffsetI = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x31a8);
  private FsuipcOffset<double> DoubleOffsetJ = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x31b0);
  private FsuipcOffset<double> DoubleOffsetK = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x2ed0);
  /// <summary>
  /// Two 16-bit words at 0x0bc4 and 0x0bc6, followed by UnsignedOffsetM at 0x0bc8, giving three
  /// consecutive words.
  /// </summary>
  private FsuipcOffset<ushort>[] UnsignedOffsetsH = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0bc4),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0bc6)};
  private FsuipcOffset<short>[] ShortOffsetsH = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x3416),
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x3418)};
  private FsuipcOffset<ushort> UnsignedOffsetM = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0bc8);
  private FsuipcOffset<int> IntOffsetG = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x02c8);
  /// <summary>
  /// Four-argument form: it has a "slow" label and a true flag but no size. IntOffsetM below uses
  /// the same shape.
  /// </summary>
  private FsuipcOffset<byte> ByteOffsetG = new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x029c, true);
  private FsuipcOffset<int> IntOffsetH = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0be8, true);
  /// <summary>
  /// Three adjacent 4-byte values, 0x0bec–0x0bf4, that continue on from IntOffsetH at 0x0be8.
  /// </summary>
  private FsuipcOffset<int>[] IntOffsetsF = new[]{
    new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0bec),
    new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0bf0),
    new FsuipcOffset<int>(InvokeBridge.Bridge, 0x0bf4)};
  /// <summary>
  /// LongOffsetA–B, UIntOffsetA, IntOffsetA, IntOffsetE–F and UIntOffsetF cover 0x0560 through
  /// 0x0583 without gaps: two 8-byte values, then five 4-byte values.
  /// </summary>
  private FsuipcOffset<long> LongOffsetA = new FsuipcOffset<long>(InvokeBridge.Bridge, 0x0560);
  private FsuipcOffset<long> LongOffsetB = new FsuipcOffset<long>(InvokeBridge.Bridge, 0x0568);
  private FsuipcOffset<uint> UIntOffsetF = new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x0580);
  private FsuipcOffset<short> ShortOffsetP = new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x02a0, 0, false);
  private FsuipcOffset<double> DoubleOffsetL = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x28c8);
  private FsuipcOffset<double> DoubleOffsetM = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x28d0);
  private FsuipcOffset<ushort> UnsignedOffsetN = new FsuipcOffset<ushort>(InvokeBridge.Bridge, "slow", 0x0ef4, 0, false);
  private FsuipcOffset<uint> UIntOffsetG = new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x02b4);
  private FsuipcOffset<uint> UIntOffsetH = new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x02b8);
  private FsuipcOffset<int> IntOffsetI = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x02bc);
  private FsuipcOffset<ushort> UnsignedOffsetO = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x11c6);
  private FsuipcOffset<ushort> UnsignedOffsetP = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0e90);
  private FsuipcOffset<double> DoubleOffsetN = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x3490);
  protected FsuipcOffset<byte> ByteOffsetH = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x310a);
  protected FsuipcOffset<byte> ByteOffsetI = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x341a);
  /// <summary>
  /// The three-argument form with an explicit false, as with ShortOffsetQ.
  /// </summary>
  private FsuipcOffset<byte> ByteOffsetJ = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x3366, false);
  private FsuipcOffset<short> ShortOffsetQ = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0506, false);
  private FsuipcOffset<ushort> UnsignedOffsetQ = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0f8c);
  private FsuipcOffset<double> DoubleOffsetO = new FsuipcOffset<double>(InvokeBridge.Bridge, 0x3070);
  private FsuipcOffset<byte> ByteOffsetK = new FsuipcOffset<byte>(InvokeBridge.Bridge, "slow", 0x3122, 0, false);
  /// <summary>
  /// StringOffsetA and StringOffsetB are both sized 0x18 (24).
  /// </summary>
  private FsuipcOffset<string> StringOffsetA = new FsuipcOffset<string>(InvokeBridge.Bridge, "slow", 0x3148, 0x18, false);
  private FsuipcOffset<string> StringOffsetB = new FsuipcOffset<string>(InvokeBridge.Bridge, "slow", 0x3500, 0x18, false);
  /// <summary>
  /// Three consecutive doubles, 0x3190–0x31a0, 8 bytes apart.
  /// </summary>
  private FsuipcOffset<double>[] DoubleOffsetsC = new[]{
    new FsuipcOffset<double>(InvokeBridge.Bridge, 0x3190),
    new FsuipcOffset<double>(InvokeBridge.Bridge, 0x3198),
    new FsuipcOffset<double>(InvokeBridge.Bridge, 0x31a0)};
  private FsuipcOffset<int>[] IntOffsetsG = new[]{
    new FsuipcOffset<int>(InvokeBridge.Bridge, 0x3590),
    new FsuipcOffset<int>(InvokeBridge.Bridge, 0x3594)};
  protected FsuipcOffset<short> ShortOffsetR = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x11ba);
  private FsuipcOffset<double> DoubleOffsetP = new FsuipcOffset<double>(InvokeBridge.Bridge, "slow", 0x1330, 0, false);
  private FsuipcOffset<double> DoubleOffsetQ = new FsuipcOffset<double>(InvokeBridge.Bridge, "slow", 0x30c0, 0, false);
  /// <summary>
  /// IntOffsetJ occupies the 4 bytes just before the array below (0x13fc + 4 = 0x1400).
  /// </summary>
  private FsuipcOffset<int> IntOffsetJ = new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x13fc, 0, false);
  /// <summary>
  /// The byte block is 0x0960 (2400) bytes long, so it spans 0x1400 through 0x1d5f.
  /// </summary>
  private FsuipcOffset<byte[]> ByteArrayOffsetA = new FsuipcOffset<byte[]>(InvokeBridge.Bridge, "slow", 0x1400, 0x0960, false);
  private FsuipcOffset<byte> ByteOffsetL = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x3364);
  private FsuipcOffset<ushort> UnsignedOffsetR = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0c1a);
  private FsuipcOffset<byte> ByteOffsetM = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x3367);
  protected FsuipcOffset<ushort> UnsignedOffsetS = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0d0c, true);
  private FsuipcOffset<int> IntOffsetK = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x2054, true);
  private FsuipcOffset<int> IntOffsetL = new FsuipcOffset<int>(InvokeBridge.Bridge, 0x2154, true);
  private FsuipcOffset<int> IntOffsetM = new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x31f4, true);
  private FsuipcOffset<int> IntOffsetN = new FsuipcOffset<int>(InvokeBridge.Bridge, "slow", 0x31f0, 0, false);
  private FsuipcOffset<ushort> UnsignedOffsetT = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0bd4);
  private FsuipcOffset<ushort> UnsignedOffsetU = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0bd8);
  /// <summary>
  /// Three "slow" 16-bit values listed in descending address order, 0x0bb0, 0x0bae, 0x0bac. Index 0
  /// therefore holds the highest address.
  /// </summary>
  private FsuipcOffset<short>[] ShortOffsetsI = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0bb0, 0, false),
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0bae, 0, false),
    new FsuipcOffset<short>(InvokeBridge.Bridge, "slow", 0x0bac, 0, false)
  };
  private FsuipcOffset<ushort>[] UnsignedOffsetsJ = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0892, true),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x092a, true)
  };
  private FsuipcOffset<ushort>[] UnsignedOffsetsK = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0890, true),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0928, true)
  };
  /// <summary>
  /// From here on, the labels "signs", "engine failure", "tcas", "squawk", "flightModel" and
  /// "repositioning" each appear only in this short run of fields.
  /// </summary>
  private FsuipcOffset<ushort> SignsOffset = new FsuipcOffset<ushort>(InvokeBridge.Bridge, "signs", 0x04f4, true);
  private FsuipcOffset<byte> EngineFailureOffset = new FsuipcOffset<byte>(InvokeBridge.Bridge, "engine failure", 0x0b6b, true);
  /// <summary>
  /// Sized 0x0fff (4095) bytes from 0xf000, so the block ends at 0xfffe, one byte short of 0xffff.
  /// </summary>
  private FsuipcOffset<byte[]> TcasOffset = new FsuipcOffset<byte[]>(InvokeBridge.Bridge, "tcas", 0xf000, 0x0fff, false);
  /// <summary>
  /// The two "squawk" bytes are 2 apart (0x7b91, 0x7b93), and the byte between them is not read by
  /// any field.
  /// </summary>
  private FsuipcOffset<byte> SquawkOffsetA = new FsuipcOffset<byte>(InvokeBridge.Bridge, "squawk", 0x7b91, true);
  private FsuipcOffset<byte> SquawkOffsetB = new FsuipcOffset<byte>(InvokeBridge.Bridge, "squawk", 0x7b93, true);
  /// <summary>
  /// The two "flightModel" blocks are 256 bytes each, at 0x3e00 and 0x3c00. StringOffsetC, also 256
  /// bytes, sits at 0x3d00 between them, so 0x3c00–0x3eff is covered under two different labels.
  /// </summary>
  private FsuipcOffset<byte[]> FlightModelOffsetA = new FsuipcOffset<byte[]>(InvokeBridge.Bridge, "flightModel", 0x3e00, 0x0100, false);
  private FsuipcOffset<byte[]> FlightModelOffsetB = new FsuipcOffset<byte[]>(InvokeBridge.Bridge, "flightModel", 0x3c00, 0x0100, false);
  private FsuipcOffset<ushort> UnsignedOffsetV = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x32fc);
  private FsuipcOffset<short> ShortOffsetS = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x05dc);
  /// <summary>
  /// UnsignedOffsetY, Z and X below are separate FsuipcOffset instances at these same three
  /// addresses (0x05e4, 0x05e6, 0x05ee). Each object is constructed on its own, so they are not the
  /// same references as these array entries.
  /// </summary>
  private FsuipcOffset<ushort>[] UnsignedOffsetsL = new[]{
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x05e4),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x05e6),
    new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x05ee)};
  private FsuipcOffset<short> ShortOffsetT = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x05de, true);
  private FsuipcOffset<byte> ByteOffsetN = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x310b, true);
  /// <summary>
  /// Together with UnsignedOffsetW (0x05e8) and ByteOffsetP (0x05ed), this fills in the
  /// 0x05e4–0x05ef area around the array above.
  /// </summary>
  private FsuipcOffset<byte> ByteOffsetO = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x05eb);
  private FsuipcOffset<ushort> UnsignedOffsetW = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x05e8);
  private FsuipcOffset<byte> ByteOffsetP = new FsuipcOffset<byte>(InvokeBridge.Bridge, 0x05ed);
  private FsuipcOffset<ushort> UnsignedOffsetX = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x05ee);
  private FsuipcOffset<ushort> UnsignedOffsetY = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x05e4);
  private FsuipcOffset<ushort> UnsignedOffsetZ = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x05e6);
  /// <summary>
  /// Sized 0x2c (44) bytes from 0x0558, so it ends at 0x0583. It overlaps the whole 0x0560–0x0583
  /// run covered by the 8-byte and 4-byte fields listed earlier.
  /// </summary>
  private FsuipcOffset<byte[]> RepositioningOffset = new FsuipcOffset<byte[]>(InvokeBridge.Bridge, "repositioning", 0x0558, 0x2c, true);
  private FsuipcOffset<short>[] ShortOffsetsJ = new[]{
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0c4e),
    new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0c5e)};
  private FsuipcOffset<uint> UIntOffsetI = new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x0020);
  private FsuipcOffset<string> StringOffsetC = new FsuipcOffset<string>(InvokeBridge.Bridge, "slow", 0x3d00, 0x0100, false);
  private FsuipcOffset<ushort> UnsignedOffsetAa = new FsuipcOffset<ushort>(InvokeBridge.Bridge, 0x0274);
  private FsuipcOffset<uint> UIntOffsetK = new FsuipcOffset<uint>(InvokeBridge.Bridge, 0x2df8);
  private FsuipcOffset<short> ShortOffsetU = new FsuipcOffset<short>(InvokeBridge.Bridge, 0x0e8a);
  /// <summary>
  /// Starts empty; a HashSet keeps at most one copy of each name added to it.
  /// </summary>
  private HashSet<string> SeenNames = new HashSet<string>();
  /// <summary>
  /// A new Stopwatch starts stopped with zero elapsed time, and the same holds for WriteTimer and
  /// ConnectTimer below.
  /// </summary>
  private Stopwatch ReadTimer = new Stopwatch();
  /// <summary>
  /// Both slots start as null, a third state that is distinct from true and false.
  /// </summary>
  private bool?[] LastStatuses = new bool?[2];
  /// <summary>
  /// Both entries start at 2.
  /// </summary>
  private ushort[] ReadLengths = new ushort[]{2, 2};
  private Stopwatch WriteTimer = new Stopwatch();
  private Stopwatch ConnectTimer = new Stopwatch();

  /// <summary>
  /// Protected because the class is abstract. By the time this body runs, every field initializer
  /// above, and those of any derived class, has already run.
  /// </summary>
  protected FsuipcProvider(AircraftController controller, bool startPolling) {
    connectionLock = controller;
    // Built from the same controller stored in the line above, so both fields refer to one
    // controller.
    updateTimer = new SessionState(controller);

    // When startPolling is false, the constructor ends here and nothing is posted to the bridge.
    if (!startPolling)
      return;

    // This runs inside the base constructor, so a derived class's own constructor body has not yet
    // executed at this point. PollAsyncVoid is wrapped in an Action and posted to the same
    // InvokeBridge.Bridge that every offset above was created with.
    InvokeBridge.Bridge
      .Post(new Action(PollAsyncVoid));
  }
}
