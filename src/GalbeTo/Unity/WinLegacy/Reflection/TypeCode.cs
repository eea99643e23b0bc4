/*
 * Members number from 0 in order: Byte is 0, Object 17.
 */
namespace GalbeTo.Unity.WinLegacy.Reflection
{
	public enum TypeCode{
		Byte,
		Int16,
		Int32,
		Int64,
		SByte,
		UInt16,
		UInt32,
		UInt64,
		Single,
		Double,
		Char,
		Boolean,
		String,
		DateTime,
		Decimal,
		Empty,
		DBNull,
		Object
	}
}
