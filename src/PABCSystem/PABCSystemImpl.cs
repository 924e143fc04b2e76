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

        /// <summary>
        /// Uses the current culture's lowercase rules. A null string throws.
        /// </summary>
        public static string LowerCase(string s)
        {
            string obj = "";
            obj = s.ToLower();
            return obj;
        }

        public static string IntToStr(int a)
        {
            string obj = "";
            obj = a.ToString();
            return obj;
        }

        /// <summary>
        /// Parses with nfi, not the current culture. Text that doesn't match throws.
        /// </summary>
        public static double StrToFloat(string s)
        {
            double obj = (double)Convert.ToDouble((string)s, (IFormatProvider)PABCSystem_implementation______.PABCSystem_implementation______.nfi);
            return obj;
        }

        /// <summary>
        /// Cuts toward zero: 2.7 gives 2 and -2.7 gives -2. Values outside the int range make
        /// Convert.ToInt32 throw OverflowException.
        /// </summary>
        public static int Trunc(double x)
        {
            int obj = (int)Convert.ToInt32((double)Math.Truncate((double)x));
            return obj;
        }

        public static double Power(double x, double y)
        {
            double obj = (double)Math.Pow((double)x, (double)y);
            return obj;
        }

        public static double Abs(double x)
        {
            double obj = (double)Math.Abs((double)x);
            return obj;
        }

        /// <summary>
        /// A null string counts as length 0.
        /// </summary>
        public static int Length(string s)
        {
            int obj;
            if (s != (string)null)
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
            char obj = (char)Char.ToUpper((char)ch);
            return obj;
        }

        /// <summary>
        /// The index is 1-based and clamped up to 1, and count is cut at the end of the string.
        /// Copy("abcdef", 5, 10) gives "ef". An index past the end or a count of 0 or less gives
        /// "".
        /// </summary>
        public static string Copy(string s, int index, int count)
        {
            string CS__t0 = "";
            if ((index < 1))
            {
                index = 1;
            }

            if (((index > s.Length) || (count <= 0)))
            {
                CS__t0 = "";
            }

            else
            {
                if (((index + count) - 1) > s.Length)
                {
                    count = (s.Length - index) + 1;
                }

                CS__t0 = s.Substring((int)(index - 1), (int)count);
            }

            return CS__t0;
        }

        public static string FloatToStr(double a)
        {
            string obj = "";
            obj = a.ToString(PABCSystem_implementation______.PABCSystem_implementation______.nfi);
            return obj;
        }

        /// <summary>
        /// Any exception is caught, leaving value = 0 and returning false. The true set before the
        /// parse only stands if the parse succeeds.
        /// </summary>
        public static bool TryStrToFloat(string s, ref double value)
        {
            bool CS__t2;
            try
            {
                CS__t2 = true;
                value = (double)Convert.ToDouble((string)s, (IFormatProvider)PABCSystem_implementation______.PABCSystem_implementation______.nfi);

            }
            catch (Exception e)
            {
                value = 0.0;
                CS__t2 = false;
            }

            return CS__t2;
        }

        /// <summary>
        /// A stream is closed only if its base stream is still present.
        /// </summary>
        public static void __FinalizeModule__()
        {
            if (output.sw != null && output.sw.BaseStream != null)
                output.sw.Close();
            if (input.sr != null && input.sr.BaseStream != null)
                input.sr.Close();
        }

        /// <summary>
        /// kind 1 calls the public "$Init$" method on the given object and returns that object.
        /// Kinds 2 to 5 return a new empty value of their type, and any other kind returns null.
        /// </summary>
        public static object RuntimeInitialize(byte kind, object variable)
        {
            object obj = default(object);
            switch ((int)kind)
            {
                case 1:
                    variable.GetType().InvokeMember("$Init$", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.Public, (Binder)null, variable, (object[])null);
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
            return new IntPtr(p).ToString("X");
        }

        public static string _ObjectToString(object o)
        {
            string obj = "";
            // The formatting starts at depth 0.
            obj = PABCSystem_implementation______.PABCSystem_implementation______.StructuredObjectToString(o, 0);
            return obj;
        }
    }
}
