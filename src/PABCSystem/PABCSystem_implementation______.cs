using System;
using System.Text;
using System.Globalization;
using PABCSystem;

namespace PABCSystem_implementation______
{
    /// <summary>
    /// Sets up and finalizes the runtime module and holds what its functions share.
    /// </summary>
    public static class PABCSystem_implementation______
    {
        /// <summary>
        /// The number format of StrToFloat, TryStrToFloat, FloatToStr and read: '.' is the
        /// decimal separator whatever the current culture.
        /// </summary>
        public static NumberFormatInfo nfi;

        public static bool console_alloc;

        /// <summary>
        /// Called by Program.Run before the main form is shown.
        /// </summary>
        public static void InitModule()
        {
            nfi = new NumberFormatInfo();
            nfi.NumberDecimalSeparator = ".";
            PABCSystem.PABCSystem.output = new Text();
            PABCSystem.PABCSystem.input = new Text();
            PABCSystem.PABCSystem.CurrentIOSystem = new IOStandardSystem();
        }

        /// <summary>
        /// Called by Program.Main after the main form has closed.
        /// </summary>
        public static void FinalizeModule()
        {
            PABCSystem.PABCSystem.__FinalizeModule__();
        }

        /// <summary>
        /// The process's standard streams are the console, so it only has to be marked as there.
        /// </summary>
        public static void AllocConsole()
        {
            console_alloc = true;
        }

        /// <summary>
        /// No web environment runs here, so input always comes from the console.
        /// </summary>
        public static bool IsWDE()
        {
            return false;
        }

        /// <summary>
        /// The next word of input: spaces and line ends before it are skipped, and reading stops
        /// before the next one or at the end of input.
        /// </summary>
        public static string read_lexem()
        {
            IOSystem io = PABCSystem.PABCSystem.CurrentIOSystem;
            StringBuilder sb = new StringBuilder();
            while (io.peek() != -1 && char.IsWhiteSpace((char)io.peek()))
                io.read_symbol();
            while (io.peek() != -1 && !char.IsWhiteSpace((char)io.peek()))
                sb.Append(io.read_symbol());
            return sb.ToString();
        }

        /// <summary>
        /// Set elements are compared as stored: integers narrower than int become int, so one
        /// number is one element whatever its integer type. Anything else is kept as it is.
        /// </summary>
        public static object convert_elem(object elem)
        {
            if (elem is byte || elem is sbyte || elem is short || elem is ushort)
                return Convert.ToInt32(elem);
            return elem;
        }

        /// <summary>
        /// null gives nil, floating-point numbers are written with nfi, and an array gives its
        /// elements in brackets, each at depth + 1.
        /// </summary>
        public static string StructuredObjectToString(object o, int depth)
        {
            if (o == null)
                return "nil";
            if (o is double)
                return ((double)o).ToString(nfi);
            if (o is float)
                return ((float)o).ToString(nfi);
            Array a = o as Array;
            if (a == null)
                return o.ToString();
            StringBuilder sb = new StringBuilder("[");
            foreach (object elem in a)
            {
                if (sb.Length > 1)
                    sb.Append(",");
                sb.Append(StructuredObjectToString(elem, depth + 1));
            }
            return sb.Append("]").ToString();
        }

        /// <summary>
        /// The text of one element of a set, as write gives it.
        /// </summary>
        public static string FormatStr(object obj)
        {
            return StructuredObjectToString(obj, 0);
        }
    }
}
