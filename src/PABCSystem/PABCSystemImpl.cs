/*
 * Supplies Pascal-style runtime helpers: 1-based substring copying, conversions between text and
 * doubles through the shared nfi format settings, closing of the standard text streams at module
 * end, and initialization of variables by kind code.
 */
using System;
using System.Reflection;

namespace PABCSystem
{
    public partial class PABCSystem
    {
        public static Text output;
        public static Text input;
        public static IOSystem CurrentIOSystem;
        public static bool IsConsoleApplication;

        public static string LowerCase(string s)
        {
            // ToLower uses the casing rules of the current culture.
            return s.ToLower();
        }

        public static string IntToStr(int a)
        {
            return a.ToString();
        }

        public static double StrToFloat(string s)
        {
            return Convert.ToDouble(s, PABCSystem_implementation______.PABCSystem_implementation______.nfi);
        }

        public static int Trunc(double x)
        {
            // Truncation moves toward zero, so -2.7 gives -2. A value outside the int range makes
            // Convert.ToInt32 throw OverflowException.
            return Convert.ToInt32(Math.Truncate(x));
        }

        public static double Power(double x, double y)
        {
            return Math.Pow(x, y);
        }

        public static double Abs(double x)
        {
            return Math.Abs(x);
        }

        public static int Length(string s)
        {
            int obj;
            // A null string counts as length 0 instead of throwing.
            if (s != null)
            {
                obj = s.Length;
            }
            else
            {
                obj = 0;
            }
            return obj;
        }

        public static char UpCase(char ch)
        {
            return Char.ToUpper(ch);
        }

        public static string Copy(string s, int index, int count)
        {
            string res = "";
            // Positions are 1-based, and an index below 1 is treated as 1.
            if (index < 1)
            {
                index = 1;
            }

            if (index > s.Length || count <= 0)
            {
                res = "";
            }

            else
            {
                // Counts that reach past the end are cut down. Copy("hello", 4, 10) sets count to
                // 5 - 4 + 1 = 2 and returns "lo". Copy("hello", 6, 1) returns "" because the index
                // is past the end.
                if (index + count - 1 > s.Length)
                {
                    count = s.Length - index + 1;
                }

                res = s.Substring(index - 1, count);
            }

            return res;
        }

        public static string FloatToStr(double a)
        {
            return a.ToString(PABCSystem_implementation______.PABCSystem_implementation______.nfi);
        }

        public static bool TryStrToFloat(string s, ref double value)
        {
            bool res;
            // Any conversion failure, including empty text, is caught; value then becomes 0 and
            // the result is false.
            try
            {
                res = true;
                value = Convert.ToDouble(s, PABCSystem_implementation______.PABCSystem_implementation______.nfi);

            }
            catch (Exception)
            {
                value = 0.0;
                res = false;
            }

            return res;
        }

        public static void __FinalizeModule__()
        {
            // Each stream is closed only when its writer or reader still has an underlying stream.
            if (output.sw != null && output.sw.BaseStream != null)
                output.sw.Close();
            if (input.sr != null && input.sr.BaseStream != null)
                input.sr.Close();
        }

        public static object RuntimeInitialize(byte kind, object variable)
        {
            object obj = null;
            switch (kind)
            {
                // Kind 1 calls the public instance method named $Init$ on the object itself and
                // returns that same object. Kinds 2 to 5 return a new empty string, set, text or
                // binary file, and any other kind returns null.
                case 1:
                    variable.GetType().InvokeMember("$Init$", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, null, variable, null);
                    obj = variable;
                    break;
                case 2:
                    obj = "";
                    break;
                case 3:
                    obj = new TypedSet();
                    break;
                case 4:
                    obj = new Text();
                    break;
                case 5:
                    obj = new BinaryFile();
                    break;
                default:
                    break;
            }
            return obj;
        }

        public static unsafe string PointerToString(void* p)
        {
            // The address is written as uppercase hexadecimal.
            return new IntPtr(p).ToString("X");
        }

        public static string _ObjectToString(object o)
        {
            return PABCSystem_implementation______.PABCSystem_implementation______.StructuredObjectToString(o, 0);
        }
    }
}
