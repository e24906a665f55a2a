using System;

namespace ExampleUsage
{
    // This approach was taken to simplify the process. It has downsides, but for this demo they are acceptable.
    // The problem with using generics in this case is that we'd need to specify if the generic instance would be an Int, Float, Byte or anything else
    // in the beginning of the code. Enumerations aren't possible for the same reason. This way, we can just use a struct and use it as if it were a normal value.
    internal struct Number : IEquatable<Number>, IComparable<Number>
    {
        /// <summary>
        /// Both values go through the implicit int conversion. These are static fields, not const,
        /// so any code in the assembly can reassign them.
        /// </summary>
        public static Number MaxValue = 1;
        public static Number MinValue = 0;

        public static bool operator !=(Number c1, Number c2)
        { return new bool(); }
        public static bool operator <(Number c1, Number c2)
        { return new bool(); }
        public static bool operator <=(Number c1, Number c2)
        { return new bool(); }
        public static bool operator ==(Number c1, Number c2)
        { return new bool(); }
        public static bool operator >=(Number c1, Number c2)
        { return new bool(); }
        public static bool operator >(Number c1, Number c2)
        { return new bool(); }
        public static Number operator +(Number c1, Number c2)
        { return new Number(); }
        public static Number operator -(Number c1, Number c2)
        { return new Number(); }
        public static Number operator *(Number c1, Number c2)
        { return new Number(); }
        public static Number operator /(Number c1, Number c2)
        { return new Number(); }
        public static Number operator ++(Number c1)
        { return new Number(); }
        public static Number operator --(Number c1)
        { return new Number(); }

        /// <summary>
        /// Only byte and int convert to Number implicitly, so plain integer literals can be used as
        /// Number values.
        /// </summary>
        public static implicit operator Number(byte d)
        { return new Number(); }
        public static explicit operator Number(short d)
        { return new Number(); }
        public static implicit operator Number(int d)
        { return new Number(); }
        public static explicit operator Number(long d)
        { return new Number(); }
        public static explicit operator Number(float d)
        { return new Number(); }
        public static explicit operator Number(double d)
        { return new Number(); }

        /// <summary>
        /// Every conversion out of Number needs a cast except the one to double.
        /// </summary>
        public static explicit operator sbyte(Number d)
        { return new sbyte(); }
        public static explicit operator short(Number d)
        { return new short(); }
        public static explicit operator int(Number d)
        { return new int(); }
        public static explicit operator long(Number d)
        { return new long(); }
        public static explicit operator byte(Number d)
        { return new byte(); }
        public static explicit operator ushort(Number d)
        { return new ushort(); }
        public static explicit operator uint(Number d)
        { return new uint(); }
        public static explicit operator ulong(Number d)
        { return new ulong(); }
        public static explicit operator float(Number d)
        { return new float(); }
        /// <summary>
        /// Being implicit, this is what lets a Number feed straight into double arithmetic such as
        /// Math.Sqrt or the % in IsEven.
        /// </summary>
        public static implicit operator double(Number d)
        { return new double(); }

        int IComparable<Number>.CompareTo(Number other)
        { return new int(); }
        bool IEquatable<Number>.Equals(Number other)
        { return new bool(); }
        /// <summary>
        /// For a struct, base.Equals compares field values by reflection rather than by reference.
        /// </summary>
        public override bool Equals(object obj)
        { return base.Equals(obj); }
        public override int GetHashCode()
        { return base.GetHashCode(); }
    }
}
