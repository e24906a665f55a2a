using System;

namespace ExampleUsage
{
    class Program
    {
        static void Main(string[] args)
        {
            // Images and similar datatypes in C++ are primitives, but we cannot directly translate this to C# due to the lack of pointer support.
            // That's why I just look for different types manually in the code

            // One single byte
            Image_Byte image = new Image_Byte(50, 50);
            // The literal 255 is a constant int that fits in byte, so it converts without a cast.
            image.SetPixel(1, 1, 255);
            byte val = image.GetPixel(1, 1);

            // One single floating point value
            Image_Float image_float = new Image_Float(50, 50);
            image_float.SetPixel(1, 1, 0.7f);
            float val_float = image_float.GetPixel(1, 1);

            // Single int, containing 4 bytes
            Image_Int image_int = new Image_Int(50, 50);
            image_int.SetPixel(1, 1, int.MaxValue);
            int val_int = image_int.GetPixel(1, 1);

            // And extension methods, because why not
            if (8d.IsEven()) Console.WriteLine(8d + " is even");

            // And constant limits depending on the size of the value
            int dat = 2000000000;
            // Binds to the int overload: 2147483647 - 2000000000 = 147483647.
            Console.WriteLine(dat + " is " + MathStuff.SmallerThanMax(dat) + " smaller than the maximum size it can be");

            // Pythagoras on floating point numbers
            float fx0 = 0, fy0 = 0, fx1 = 5, fy1 = 5;
            // (0,0) to (5,5) gives sqrt(25 + 25) = sqrt(50), about 7.071068.
            float fdist = MathStuff.Distance(fx0, fy0, fx1, fy1);
            Console.WriteLine(string.Format("Float: Distance between {0},{1} and {2},{3}: {4}", fx0, fy0, fx1, fy1, fdist));

            // Pythagoras on integers
            int ix0 = 0, iy0 = 0, ix1 = 5, iy1 = 5;
            // The int overload truncates sqrt(50) ≈ 7.07 to 7.
            int idist = MathStuff.Distance(ix0, iy0, ix1, iy1);
            Console.WriteLine(string.Format("Int: Distance between {0},{1} and {2},{3}: {4}", ix0, iy0, ix1, iy1, idist));

            // Blocks until a key press so the console output stays visible.
            Console.ReadKey();
        }
    }
}
