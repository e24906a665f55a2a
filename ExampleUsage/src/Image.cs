/*
 * Four image classes each keep a two-dimensional array indexed [x, y], with the first dimension
 * sized by width and the second by height. SetPixel and GetPixel write or read one cell.
 * GetBrightestPixel scans every cell and keeps the largest value seen. The classes differ only in
 * the element type: TPH, byte, int or float. TPH declares comparison, arithmetic and conversion
 * operators, so Image can write its pixel code the same way as the primitive versions.
 */
using System;
using System.Linq;

namespace ExampleUsage
{
    /// <summary>
    /// The operator and conversion overloads let TPH values be written like numbers, as Image does
    /// when it assigns the literal 0 and compares cells with &gt;.
    /// </summary>
    public class TPH : IEquatable<TPH>, IComparable<TPH>
    {
        public static bool operator !=(TPH c1, TPH c2)
        { return new bool(); }
        public static bool operator <(TPH c1, TPH c2)
        { return new bool(); }
        public static bool operator <=(TPH c1, TPH c2)
        { return new bool(); }
        public static bool operator ==(TPH c1, TPH c2)
        { return new bool(); }
        public static bool operator >=(TPH c1, TPH c2)
        { return new bool(); }
        public static bool operator >(TPH c1, TPH c2)
        { return new bool(); }
        public static TPH operator +(TPH c1, TPH c2)
        { return null; }
        public static TPH operator -(TPH c1, TPH c2)
        { return null; }
        public static TPH operator *(TPH c1, TPH c2)
        { return null; }
        public static TPH operator /(TPH c1, TPH c2)
        { return null; }
        public static TPH operator ++(TPH c1)
        { return null; }
        public static TPH operator --(TPH c1)
        { return null; }

        /// <summary>
        /// Only byte and int convert implicitly, so integer literals such as 0 can be assigned
        /// straight to a TPH; short, long, float and double need an explicit cast.
        /// </summary>
        public static implicit operator TPH(byte d)
        { return null; }
        public static explicit operator TPH(short d)
        { return null; }
        public static implicit operator TPH(int d)
        { return null; }
        public static explicit operator TPH(long d)
        { return null; }
        public static explicit operator TPH(float d)
        { return null; }
        public static explicit operator TPH(double d)
        { return null; }

        /// <summary>
        /// As explicit interface implementations, CompareTo and this Equals are reachable only
        /// through an IComparable&lt;TPH&gt; or IEquatable&lt;TPH&gt; reference, not directly on a
        /// TPH variable.
        /// </summary>
        int IComparable<TPH>.CompareTo(TPH other)
        { return new int(); }
        bool IEquatable<TPH>.Equals(TPH other)
        { return new bool(); }
        public override bool Equals(object obj)
        { return base.Equals(obj); }
        public override int GetHashCode()
        { return base.GetHashCode(); }
    }

    public class Image
    {
        /// <summary>
        /// TPH is a class, so every cell starts as null until SetPixel stores a value.
        /// </summary>
        private TPH[,] pixels;

        public Image(int width, int height)
        {
            // A width or height of zero gives an empty array; a negative size throws when the
            // array is allocated.
            pixels = new TPH[width, height];
        }

        /// <summary>
        /// x must lie in 0..width-1 and y in 0..height-1; anything else throws
        /// IndexOutOfRangeException from the array access.
        /// </summary>
        public void SetPixel(int x, int y, TPH val)
        {
            pixels[x, y] = val;
        }

        public TPH GetPixel(int x, int y)
        {
            return pixels[x, y];
        }

        public TPH GetBrightestPixel()
        {
            TPH pixelout = 0;
            TPH pixelvalue;
            // Upper bounds are inclusive, hence <=; for an empty array the upper bound is -1, so
            // the loops never run.
            for (int x = pixels.GetLowerBound(0); x <= pixels.GetUpperBound(0); x++)
            {
                for (int y = pixels.GetLowerBound(1); y <= pixels.GetUpperBound(1); y++)
                {
                    pixelvalue = pixels[x, y];
                    if (pixelvalue > pixelout)
                        pixelout = pixelvalue;
                }
            }
            return pixelout;
        }
    }

    public class Image_Byte
    {
        private byte[,] pixels;

        public Image_Byte(int width, int height)
        {
            pixels = new byte[width, height];
        }

        public void SetPixel(int x, int y, byte val)
        {
            pixels[x, y] = val;
        }

        public byte GetPixel(int x, int y)
        {
            return pixels[x, y];
        }

        public byte GetBrightestPixel()
        {
            // Starting from 0 is the smallest byte, so the result is the true maximum, or 0 for an
            // empty image; for example, cells 0, 255 and 7 give 255.
            byte pixelout = 0;
            byte pixelvalue;
            for (int x = pixels.GetLowerBound(0); x <= pixels.GetUpperBound(0); x++)
            {
                for (int y = pixels.GetLowerBound(1); y <= pixels.GetUpperBound(1); y++)
                {
                    pixelvalue = pixels[x, y];
                    if (pixelvalue > pixelout)
                        pixelout = pixelvalue;
                }
            }
            return pixelout;
        }
    }

    public class Image_Int
    {
        private int[,] pixels;

        public Image_Int(int width, int height)
        {
            pixels = new int[width, height];
        }

        public void SetPixel(int x, int y, int val)
        {
            pixels[x, y] = val;
        }

        public int GetPixel(int x, int y)
        {
            return pixels[x, y];
        }

        public int GetBrightestPixel()
        {
            // Because the scan starts at 0, an image whose cells are all negative returns 0; for
            // example, every cell at -5 still yields 0.
            int pixelout = 0;
            int pixelvalue;
            for (int x = pixels.GetLowerBound(0); x <= pixels.GetUpperBound(0); x++)
            {
                for (int y = pixels.GetLowerBound(1); y <= pixels.GetUpperBound(1); y++)
                {
                    pixelvalue = pixels[x, y];
                    if (pixelvalue > pixelout)
                        pixelout = pixelvalue;
                }
            }
            return pixelout;
        }
    }

    public class Image_Float
    {
        private float[,] pixels;

        public Image_Float(int width, int height)
        {
            pixels = new float[width, height];
        }

        public void SetPixel(int x, int y, float val)
        {
            pixels[x, y] = val;
        }

        public float GetPixel(int x, int y)
        {
            return pixels[x, y];
        }

        public float GetBrightestPixel()
        {
            // Taken from example in http://msdn.microsoft.com/en-us/library/system.array.getupperbound.aspx)
            float pixelout=0.0f;
            // Comparisons with NaN are false, so NaN cells are never chosen, and all-negative or
            // empty images return 0.0f.
            float pixelvalue;
            for (int x = pixels.GetLowerBound(0); x <= pixels.GetUpperBound(0); x++)
            {
                for (int y = pixels.GetLowerBound(1); y <= pixels.GetUpperBound(1); y++)
                {
                    pixelvalue = pixels[x, y];
                    if (pixelvalue > pixelout)
                        pixelout = pixelvalue;
                }
            }
            return pixelout;
        }
    }
}
