/*
 * Contract for reading and writing plane state through numbered accessors, on top of
 * ISimulationState. Getters return doubles, floats, ints, bools, bytes, a string and a float
 * array, many of them picked by an integer index. Setters take the matching types, some paired
 * with an index. Members of the same type differ only by their number, so a caller has to pick by
 * the exact member, and each implementation decides what that member reads or writes.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	public interface IPlaneState : ISimulationState
	{
		double ReadDouble1();

		double ReadDouble2();

		double ReadDouble3();

		double ReadDouble4();

		double ReadDouble5();

		double ReadDouble6();

		double ReadDouble7();

		double ReadDouble8();

		double ReadDouble9();

		double ReadDouble10();

		double ReadDouble11();

		bool ReadBool1();

		float ReadFloatAt1(int index);

		short ReadShort();

		double ReadDoubleAt1(int index);

		bool ReadBoolAt1(int index);

		double ReadDoubleAt2(int index);

		float ReadFloatAt2(int index);

		int ReadInt1();

		ulong ReadULong();

		int ReadInt2();

		uint ReadUInt();

		/// <summary>
		/// Returns an int and gives a second result through flag, which every implementation has to
		/// assign before it returns.
		/// </summary>
		int ReadIntWithFlag(out bool flag);

		int ReadInt3();

		double ReadDoubleAt3(int index);

		double ReadDoubleAt4(int index);

		float ReadFloatAt3(int index);

		byte ReadByteAt(int index);

		int ReadIntAt(int index);

		double ReadDouble12();

		double ReadDouble13();

		double ReadDouble14();

		double ScaleDouble(double value);

		bool ReadBoolAt2(int index);

		double ReadDouble15();

		double ReadDouble16();

		double ReadDouble17();

		/// <summary>
		/// Turns a double argument into an int; the interface fixes no rounding or range rule.
		/// </summary>
		int ReadIntFromDouble(double value);

		double ReadDouble18();

		double ReadDouble19();

		double ReadDouble20();

		/// <summary>
		/// Returns an array reference; the interface does not say whether it may be null or empty.
		/// </summary>
		float[] ReadFloatArray();

		bool ReadBoolAt3(int index);

		bool ReadBoolAt4(int index);

		bool ReadBool2();

		string ReadStringAt(int index);

		bool ReadBool3();

		bool ReadBool4();

		double ReadDouble21();

		double ReadDouble22();

		bool ReadBool5();

		double ReadDouble23();

		double ReadDouble24();

		bool ReadBool6();

		int ReadInt4();

		void WriteDouble1(double value);

		void WriteDouble2(double value);

		void WriteDouble3(double value);

		double ReadDouble25();

		void WriteBool1(bool value);

		void WriteBool2(bool value);

		void WriteInt(int value);

		void WriteDouble4(double value);

		void WriteBools(bool first, bool second);

		void WriteUShort(ushort value);

		void WriteIntBool(int index, bool value);

		void WriteShort(short value);

		void WriteIntShort(int index, short value);

		void WriteFloat(float value);

		void WriteFloatAt1(int index, float value);

		void WriteFloatAt2(int index, float value);

		bool ReadBool7();

		void WriteByte(byte value);

		void WriteDouble5(double value);

		float ReadFloatAt4(int index);

		double ReadDouble26();

		double ReadDouble27();

		double ReadDouble28();

		double ReadDouble29();

		void WriteDouble6(double value);

		void WriteDouble7(double value);

		double ReadDouble30();

		double ReadDouble31();

		void WriteDouble8(double value);

		void WriteDouble9(double value);

		void WriteBool3(bool value);

		double ReadDouble32();

		bool ReadBool8();

		bool ReadBool9();

		double ReadDouble33();

		/// <summary>
		/// Takes four doubles and returns one; the order of the arguments is part of the contract.
		/// </summary>
		double Compute4(double first, double second, double third, double fourth);

		int ReadInt5();

		float ReadFloat();

		double ReadDouble34();

		double ReadDouble35();
	}
}
