/*
 * These wrappers keep primitive values and strings in memory only in a masked form: each value is
 * XORed with a key held per type. Assigning a plain value runs a constructor through an implicit
 * conversion, which masks the value and sets mInit. Reading through Value or an implicit
 * conversion unmasks it. Each type's key is chosen once per process, from the clock or at random
 * for strings. An encoded value is therefore only meaningful inside the run that produced it. A
 * default instance has mInit false and reads as zero, false or null. Hashing, equality, ordering
 * and formatting all work on the unmasked value.
 */
using System;
using UnityEngine;

//2020 4 16 增加name类型

//服务器传太多只有一个字节的内存值，这是类型浪费

namespace M2
{
    public struct M2Short : IFormattable, IEquatable<M2Short>, IComparable<M2Short>
    {
        /// <summary>
        /// This key is computed once, when the type initializes, as clock ticks modulo
        /// short.MaxValue. It therefore lies in 0..32766 and changes from run to run.
        /// </summary>
        private static short mEncryptKey = (short)(DateTime.Now.Ticks % short.MaxValue);
        /// <summary>
        /// This flag is false only in a default instance. There mValue is 0 and is returned without
        /// unmasking.
        /// </summary>
        private bool mInit;
        private short mValue;

        private M2Short(int value)
        {
            // The int argument is masked first and then cut to 16 bits, so only the low half
            // survives. For example, 70000 later reads back as 4464.
            mValue = (short)(value ^ mEncryptKey);
            mInit = true;
        }

        public short Value { get { return GetDecryptValue(); } }
        private short GetDecryptValue()
        {
            if (mInit)
            {
                return (short)(mValue ^ mEncryptKey);
            }
            return mValue;
        }
        /// <summary>
        /// Both the int and short conversions go through the int constructor.
        /// </summary>
        public static implicit operator M2Short(int value)
        {
            return new M2Short(value);
        }
        public static implicit operator M2Short(short value)
        {
            return new M2Short(value);
        }
        /// <summary>
        /// The value is unmasked here. M2Int's int conversion then re-masks it under M2Int's own
        /// key.
        /// </summary>
        public static implicit operator M2Int(M2Short value)
        {
            return value.GetDecryptValue();
        }
        public static implicit operator short(M2Short value)
        {
            return value.GetDecryptValue();
        }

        public static M2Short operator ++(M2Short value)
        {
            // Since + binds tighter than ^, this computes (decoded + 1) XOR key. The result is
            // written into the copy that was passed in, and the caller gets it by assignment. For
            // example, 32767 becomes 32768 as an int, and the short cast turns that into -32768.
            value.mValue = (short)(value.GetDecryptValue() + 1 ^ mEncryptKey);
            value.mInit = true;
            return value;
        }
        public static M2Short operator --(M2Short value)
        {
            value.mValue = (short)(value.GetDecryptValue() - 1 ^ mEncryptKey);
            value.mInit = true;
            return value;
        }

        public override string ToString()
        {
            return GetDecryptValue().ToString();
        }
        public string ToString(IFormatProvider provider)
        {
            return GetDecryptValue().ToString(provider);
        }
        public string ToString(string format)
        {
            return GetDecryptValue().ToString(format);
        }
        public string ToString(string format, IFormatProvider provider)
        {
            return GetDecryptValue().ToString(format, provider);
        }


        /// <summary>
        /// Hashing the unmasked value keeps the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return GetDecryptValue().GetHashCode();
        }
        /// <summary>
        /// Compares the decoded values, so a default instance equals one assigned zero.
        /// </summary>
        public bool Equals(M2Short other)
        {
            return GetDecryptValue() == other.GetDecryptValue();
        }

        public int CompareTo(M2Short other)
        {
            return GetDecryptValue().CompareTo(other.GetDecryptValue());
        }
    }




    public struct M2Int : IFormattable, IEquatable<M2Int>, IComparable<M2Int>
    {
        /// <summary>
        /// Computed once per run as ticks modulo int.MaxValue, separately from the other types'
        /// keys.
        /// </summary>
        private static int mEncryptKey = (int)(DateTime.Now.Ticks % int.MaxValue);
        private int mValue;
        private bool mInit;

        /// <summary>
        /// Masking and unmasking are the same XOR. With a key of 5, the value 3 is stored as 6, and
        /// 6 ^ 5 gives 3 again.
        /// </summary>
        public M2Int(int value)
        {
            mValue = value ^ mEncryptKey;
            mInit = true;
        }

        public int Value { get { return GetDecryptValue(); } }
        private int GetDecryptValue()
        {
            // A default instance returns its raw 0, so it compares equal to an instance assigned
            // 0.
            if (mInit)
            {
                return mValue ^ mEncryptKey;
            }
            return mValue;
        }
        public static implicit operator M2Int(int value)
        {
            return new M2Int(value);
        }

        /// <summary>
        /// The unmasked int is widened to long and then re-masked under M2Int64's key by its
        /// constructor.
        /// </summary>
        public static implicit operator M2Int64(M2Int value)
        {
            return value.GetDecryptValue();
        }
        public static implicit operator int(M2Int value)
        {
            return value.GetDecryptValue();
        }

        public static M2Int operator ++(M2Int value)
        {
            // The arithmetic is done on the unmasked value. Only the new sum is masked before it
            // is stored.
            value.mValue = value.GetDecryptValue() + 1 ^ mEncryptKey;
            value.mInit = true;
            return value;
        }
        public static M2Int operator --(M2Int value)
        {
            value.mValue = value.GetDecryptValue() - 1 ^ mEncryptKey;
            value.mInit = true;
            return value;
        }

        public override string ToString()
        {
            return GetDecryptValue().ToString();
        }
        public string ToString(IFormatProvider provider)
        {
            return GetDecryptValue().ToString(provider);
        }
        public string ToString(string format)
        {
            return GetDecryptValue().ToString(format);
        }
        public string ToString(string format, IFormatProvider provider)
        {
            return GetDecryptValue().ToString(format, provider);
        }


        public override int GetHashCode()
        {
            return GetDecryptValue().GetHashCode();
        }
        public bool Equals(M2Int other)
        {
            return GetDecryptValue() == other.GetDecryptValue();
        }

        public int CompareTo(M2Int other)
        {
            return GetDecryptValue().CompareTo(other.GetDecryptValue());
        }
    }




    public struct M2Int64 : IFormattable, IEquatable<M2Int64>, IComparable<M2Int64>
    {
        /// <summary>
        /// This is the remainder of ticks divided by int.MaxValue, so the key lies in
        /// 0..int.MaxValue-1 even though the stored value is 64 bits wide.
        /// </summary>
        private static long mEncryptKey = DateTime.Now.Ticks % int.MaxValue;
        private long mValue;
        private bool mInit;

        public M2Int64(long value)
        {
            mValue = value ^ mEncryptKey;
            mInit = true;
        }

        public long Value { get { return GetDecryptValue(); } }
        private long GetDecryptValue()
        {
            if (mInit)
            {
                return mValue ^ mEncryptKey;
            }
            return mValue;
        }
        public static implicit operator M2Int64(long value)
        {
            return new M2Int64(value);
        }
        public static implicit operator long(M2Int64 value)
        {
            return value.GetDecryptValue();
        }

        public static M2Int64 operator ++(M2Int64 value)
        {
            // This is (decoded + 1) XOR key, the same order as in the other integer wrappers.
            value.mValue = value.GetDecryptValue() + 1 ^ mEncryptKey;
            value.mInit = true;
            return value;
        }
        public static M2Int64 operator --(M2Int64 value)
        {
            value.mValue = value.GetDecryptValue() - 1 ^ mEncryptKey;
            value.mInit = true;
            return value;
        }

        public override string ToString()
        {
            return GetDecryptValue().ToString();
        }
        public string ToString(IFormatProvider provider)
        {
            return GetDecryptValue().ToString(provider);
        }
        public string ToString(string format)
        {
            return GetDecryptValue().ToString(format);
        }
        public string ToString(string format, IFormatProvider provider)
        {
            return GetDecryptValue().ToString(format, provider);
        }


        public override int GetHashCode()
        {
            return GetDecryptValue().GetHashCode();
        }
        public bool Equals(M2Int64 other)
        {
            return GetDecryptValue() == other.GetDecryptValue();
        }

        public int CompareTo(M2Int64 other)
        {
            return GetDecryptValue().CompareTo(other.GetDecryptValue());
        }
    }




    public struct M2Float : IFormattable, IEquatable<M2Float>, IComparable<M2Float>
    {
        /// <summary>
        /// The key is an int because the mask is applied to the float's bit pattern, not to its
        /// numeric value.
        /// </summary>
        private static int mEncryptKey = (int)(DateTime.Now.Ticks % int.MaxValue);

        private int mValue;
        private bool mInit;

        /// <summary>
        /// Both fields sit at offset 0. Writing f and reading i therefore gives the raw IEEE 754
        /// bits without any numeric conversion; for example, 1.0f reads as 0x3F800000.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
        private struct UnionFloatInt
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            public float f;
            [System.Runtime.InteropServices.FieldOffset(0)]
            public int i;
        }

        private M2Float(float value)
        {
            var union = new UnionFloatInt();
            union.f = value;
            // The float is turned into its bit pattern, and then the integer key is XORed in.
            mValue = union.i ^ mEncryptKey;
            mInit = true;
        }

        private float GetDecryptValue()
        {
            if (mInit)
            {
                var union = new UnionFloatInt();
                union.i = mValue ^ mEncryptKey;
                return union.f;
            }
            // Unlike the integer wrappers, an unset instance returns a literal 0 instead of its
            // raw field. Both still read as zero.
            return 0;
        }
        public static implicit operator M2Float(float value)
        {
            return new M2Float(value);
        }
        public static implicit operator float(M2Float value)
        {
            return value.GetDecryptValue();
        }

        public static M2Float operator ++(M2Float value)
        {
            UnionFloatInt union = new UnionFloatInt();
            // The step is done in float precision, so a large value may not change. For example,
            // 16777216f + 1 is still 16777216f.
            union.f = value.GetDecryptValue() + 1;
            value.mValue = union.i ^ mEncryptKey;
            value.mInit = true;
            return value;
        }
        public static M2Float operator --(M2Float value)
        {
            UnionFloatInt union = new UnionFloatInt();
            union.f = value.GetDecryptValue() - 1;
            value.mValue = union.i ^ mEncryptKey;
            value.mInit = true;
            return value;
        }

        public override string ToString()
        {
            return GetDecryptValue().ToString();
        }
        public string ToString(IFormatProvider provider)
        {
            return GetDecryptValue().ToString(provider);
        }
        public string ToString(string format)
        {
            return GetDecryptValue().ToString(format);
        }
        public string ToString(string format, IFormatProvider provider)
        {
            return GetDecryptValue().ToString(format, provider);
        }


        public override int GetHashCode()
        {
            return GetDecryptValue().GetHashCode();
        }
        /// <summary>
        /// Compares the decoded values, so a default instance equals one assigned 0f.
        /// </summary>
        public bool Equals(M2Float other)
        {
            // float.Equals treats NaN as equal to NaN, unlike ==, so two NaN instances count as
            // equal.
            return GetDecryptValue().Equals(other.GetDecryptValue());
        }

        public int CompareTo(M2Float other)
        {
            return GetDecryptValue().CompareTo(other.GetDecryptValue());
        }


    }




    public struct M2Bool : IEquatable<M2Bool>, IComparable<M2Bool>
    {
        /// <summary>
        /// Ticks modulo byte.MaxValue, so the key lies in 0..254.
        /// </summary>
        private static byte mEncryptKey = (byte)(DateTime.Now.Ticks % byte.MaxValue);

        private byte mValue;
        private bool mInit;

        private M2Bool(bool value)
        {
            // True and false are stored as two distinct marker bytes, each masked with the key,
            // rather than as 1 and 0.
            mValue = (byte)((value ? 0xAE : 0xB6) ^ mEncryptKey);
            mInit = true;
        }

        private bool GetDecryptValue()
        {
            if (mInit == false) return false;
            // Only the false marker decodes to false. Any other byte that unmasks to something
            // else reads as true.
            return ((mValue ^ mEncryptKey) == 0xB6) ? false : true;
        }
        public static implicit operator M2Bool(bool value)
        {
            return new M2Bool(value);
        }
        public static implicit operator bool(M2Bool value)
        {
            return value.GetDecryptValue();
        }


        public override string ToString()
        {
            return GetDecryptValue().ToString();
        }

        public override int GetHashCode()
        {
            return GetDecryptValue().GetHashCode();
        }
        public bool Equals(M2Bool other)
        {
            return GetDecryptValue() == other.GetDecryptValue();
        }
        /// <summary>
        /// bool.CompareTo orders false before true.
        /// </summary>
        public int CompareTo(M2Bool other)
        {
            return GetDecryptValue().CompareTo(other.GetDecryptValue());
        }
    }




    public struct M2Byte : IFormattable, IComparable<M2Byte>
    {
        private static byte mEncryptKey = (byte)(DateTime.Now.Ticks % byte.MaxValue);
        private bool mInit;
        private byte mValue;

        private M2Byte(int value)
        {
            // The int is masked and then cut to 8 bits, so only the low byte survives. For
            // example, 300 later reads back as 44.
            mValue = (byte)(value ^ mEncryptKey);
            mInit = true;
        }

        public byte Value { get { return GetDecryptValue(); } }
        private byte GetDecryptValue()
        {
            if (mInit)
            {
                return (byte)(mValue ^ mEncryptKey);
            }
            return mValue;
        }
        public static implicit operator M2Byte(byte value)
        {
            return new M2Byte(value);
        }
        /// <summary>
        /// This lets int expressions be assigned directly, and they are truncated as described
        /// above.
        /// </summary>
        public static implicit operator M2Byte(int value)
        {
            return new M2Byte(value);
        }
        public static implicit operator byte(M2Byte value)
        {
            return value.GetDecryptValue();
        }

        public static M2Byte operator ++(M2Byte value)
        {
            // byte + 1 is computed as an int. For example, 255 becomes 256, and the byte cast
            // leaves only the low byte, so the result reads back as 0.
            value.mValue = (byte)(value.GetDecryptValue() + 1 ^ mEncryptKey);
            value.mInit = true;
            return value;
        }
        public static M2Byte operator --(M2Byte value)
        {
            value.mValue = (byte)(value.GetDecryptValue() - 1 ^ mEncryptKey);
            value.mInit = true;
            return value;
        }

        public override string ToString()
        {
            return GetDecryptValue().ToString();
        }
        public string ToString(IFormatProvider provider)
        {
            return GetDecryptValue().ToString(provider);
        }
        public string ToString(string format)
        {
            return GetDecryptValue().ToString(format);
        }
        public string ToString(string format, IFormatProvider provider)
        {
            return GetDecryptValue().ToString(format, provider);
        }

        public override int GetHashCode()
        {
            return GetDecryptValue().GetHashCode();
        }

        public int CompareTo(M2Byte other)
        {
            return GetDecryptValue().CompareTo(other.GetDecryptValue());
        }
    }

    public struct M2String : IComparable<M2String>
    {
        /// <summary>
        /// This key is a sequence of characters, applied cyclically by position.
        /// </summary>
        private static char[] mEncryptKey;
        private bool mInit;
        private string mValue;

        /// <summary>
        /// A single builder is shared by every encode and decode. It is cleared with Length = 0
        /// before each use, and its text is copied out with ToString before it is reused.
        /// </summary>
        private static System.Text.StringBuilder sb = new System.Text.StringBuilder(2000);

        static M2String()
        {
            // Random.Range with int bounds excludes the upper bound. The key is therefore 3 to 6
            // characters long, and each character is between 1 and 65534.
            mEncryptKey = new char[UnityEngine.Random.Range(3, 7)];
            for (int i = 0; i < mEncryptKey.Length; ++i)
            {
                mEncryptKey[i] = (char)UnityEngine.Random.Range(1, char.MaxValue);
            }
        }


        //传入
        private M2String(string value)
        {
            // A null input is kept as null but still marked initialized, so null round-trips
            // unchanged.
            if (value == null)
            {
                mValue = null;
                mInit = true;
                return;
            }
            sb.Length = 0;
            for (int i = 0; i < value.Length; ++i)
            {
                // The key repeats by index modulo its length. With a 4-character key, position 5
                // uses key[1]. The string's length is preserved.
                sb.Append((char)(value[i] ^ mEncryptKey[i % mEncryptKey.Length]));
            }
            mValue = sb.ToString();
            mInit = true;
        }
        //输出
        private string GetDecryptValue()
        {
            // A default instance and a stored null both decode to null.
            if (mInit == false || mValue == null)
            {
                return null;
            }
            sb.Length = 0;
            for (int i = 0; i < mValue.Length; ++i)
            {
                sb.Append((char)(mValue[i] ^ mEncryptKey[i % mEncryptKey.Length]));
            }
            return sb.ToString();
        }

        public static implicit operator M2String(string value)
        {
            return new M2String(value);
        }
        public static implicit operator string(M2String value)
        {
            return value.GetDecryptValue();
        }

        public override string ToString()
        {
            // A null value prints as the text "Null" instead of throwing.
            if (mValue == null)
                return "Null";
            return GetDecryptValue().ToString();
        }
        public string ToString(IFormatProvider provider)
        {
            if (mValue == null)
                return "Null";
            // string.ToString(provider) ignores the provider and returns the decoded string
            // itself.
            return GetDecryptValue().ToString(provider);
        }


        public override int GetHashCode()
        {
            return GetDecryptValue().GetHashCode();
        }

        public int CompareTo(M2String other)
        {
            // string.CompareTo compares the decoded texts using the current culture's rules, not
            // by ordinal.
            return GetDecryptValue().CompareTo(other.GetDecryptValue());
        }
    }


}
