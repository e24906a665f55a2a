/*
 * Static helpers come in four overload sets, for Number, double, float and int, and the argument
 * types choose the overload. Pythagoras returns the square root of the sum of the squared sides.
 * Distance subtracts the coordinates and passes the differences to Pythagoras. SmallerThanMax
 * subtracts from the type's maximum, and LargerThanMin adds the type's minimum. IsEven is an
 * extension method, so it can be called as 8d.IsEven().
 */
using System;

namespace ExampleUsage
{
    internal static class MathStuff
    {
        public static Number Pythagoras(Number side1, Number side2)
        {
            // The products and sum stay Number, and the implicit conversion to double feeds
            // Math.Sqrt; the explicit cast converts the root back.
            double x = Math.Sqrt((side1 * side1) + (side2 * side2));
            return (Number)x;
        }

        public static Number Distance(Number x0, Number y0, Number x1, Number y1)
        {
            Number ydiff = y1 - y0;
            Number xdiff = x1 - x0;
            return Pythagoras(xdiff, ydiff);
        }

        public static Number SmallerThanMax(Number n)
        {
            return Number.MaxValue - n;
        }

        public static Number LargerThanMin(Number n)
        {
            return n + Number.MinValue;
        }

        public static bool IsEven(this Number num)
        {
            // % is applied to the converted double value.
            return ((double)num % 2) == 0;
        }

        // The next couple of functions are the same logic for double, float and int values, translated.
        public static double Pythagoras(double side1, double side2)
        {
            double x = Math.Sqrt((side1 * side1) + (side2 * side2));
            return x;
        }

        /// <summary>
        /// The points can be given in either order because the differences are squared; for
        /// example, (0,0) and (3,4) give 5.
        /// </summary>
        public static double Distance(double x0, double y0, double x1, double y1)
        {
            double ydiff = y1 - y0;
            double xdiff = x1 - x0;
            return Pythagoras(xdiff, ydiff);
        }

        public static double SmallerThanMax(double n)
        {
            // double precision cannot show small changes near MaxValue; for example, n = 1 returns
            // double.MaxValue unchanged.
            return double.MaxValue - n;
        }

        public static double LargerThanMin(double n)
        {
            return n + double.MinValue;
        }

        public static bool IsEven(this double num)
        {
            // Fractions and signs survive %: 2.5 gives false, while -4 gives -0, which equals 0,
            // so it gives true.
            return num % 2 == 0;
        }



        public static float Pythagoras(float side1, float side2)
        {
            // The squares are computed in float and widened for Math.Sqrt; for example, 5 and 5
            // give sqrt(50), about 7.0710678, returned as a float.
            double x = Math.Sqrt((side1 * side1) + (side2 * side2));
            return (float)x;
        }

        public static float Distance(float x0, float y0, float x1, float y1)
        {
            float ydiff = y1 - y0;
            float xdiff = x1 - x0;
            return Pythagoras(xdiff, ydiff);
        }

        public static float SmallerThanMax(float n)
        {
            return float.MaxValue - n;
        }

        public static float LargerThanMin(float n)
        {
            return n + float.MinValue;
        }

        public static bool IsEven(this float num)
        {
            return num % 2 == 0;
        }



        public static int Pythagoras(int side1, int side2)
        {
            // The squares are summed in long, so they cannot overflow before the root.
            double x = Math.Sqrt(((long)side1 * side1) + ((long)side2 * side2));
            // The cast truncates, so Distance from (0,0) to (5,5) returns 7 rather than 7.07.
            return (int)x;
        }

        public static int Distance(int x0, int y0, int x1, int y1)
        {
            int ydiff = y1 - y0;
            int xdiff = x1 - x0;
            return Pythagoras(xdiff, ydiff);
        }

        public static int SmallerThanMax(int n)
        {
            // For example, 2000000000 gives 147483647.
            return int.MaxValue - n;
        }

        public static int LargerThanMin(int n)
        {
            // For example, 0 gives -2147483648 and int.MaxValue gives -1.
            return n + int.MinValue;
        }

        public static bool IsEven(this int num)
        {
            // A negative odd number leaves -1, not 1, which still compares unequal to 0; for
            // example, -3 is odd and -4 is even.
            return num % 2 == 0;
        }
    }
}
