/*
 * Evaluates arithmetic, bitwise and comparison expressions over named double variables, inside a
 * Windows Forms program that also carries runtime support types for sets, ranges, files and
 * console input. Main initializes the runtime once, runs MainForm until it closes, then finalizes
 * the module. TSyntaxAnalyzer.Calc has a lexical analyzer fill a queue of lexemes, then parses it
 * by recursive descent: Expr, MathExpr, Term, Factor and Base each take lexemes from that one
 * shared queue and return their value upward. TypedSet stores its elements as hashtable keys,
 * optionally limited by bounds or a string length, and IOStandardSystem holds one peeked console
 * character between peek and read_symbol.
 */
using System;
using MainFormUnit;
using System.Windows.Forms;
using SyntaxLexicalAnalyzers;
using System.Collections;
using System.Collections.Generic;
using PABCSystem;

namespace ExpressionEvaluation
{
	public class Program
	{
		/// <summary>
		/// Guards Run so that the config keys are added and the module is initialized at most once,
		/// however many times Run is called.
		/// </summary>
		public static bool initialized = false;
		
			
		[STAThread]
		public static void Main()
		{
		
		Run();
		Main1();
		RunMainForm();
		PABCSystem_implementation______.PABCSystem_implementation______.FinalizeModule();
		}
		
		public static void RunMainForm()
		{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		// Returns only after the main form is closed, so anything after RunMainForm runs at
		// shutdown.
		Application.Run(new MainForm());
		}
		
		public static void Run()
		{		if (!initialized)
			{
			initialized = true;
			PABCSystem.PABCSystem.IsConsoleApplication = true;
			PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
			PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
			PABCSystem_implementation______.PABCSystem_implementation______.InitModule();
			}
		
		}
		
		public static void Main1()
		{
		}
	}
}


namespace PABCSystem
{
	public sealed class Text
	{
		protected internal static object[] u;
		
		protected internal static  object[] v;
		
		internal  System.IO.StreamWriter sw;
		
		internal  System.IO.StreamReader sr;
		
		internal  System.IO.FileInfo fi;
		
		
		
		public  void InitFields()
		{
		}
		static Text()
		{
		}
	}
	
	/// <summary>
	/// A value range used by TypedSet.IncludeElement: the int constructor fills low/high and leaves
	/// clow null, the object constructor fills clow/chigh, and IncludeElement uses clow being null
	/// to tell the two forms apart.
	/// </summary>
	public struct Diapason
	{
		
		public  int low;
		
		public  int high;
		
		public  object clow;
		
		public  object chigh;
		
		public void InitFields()
		{
		}

		public void InitDefaults()
		{
		}

		public Diapason(int _low, int _high)
		{
			// Assigning default first lets the constructor call an instance method before all
			// fields are set.
			this = default(Diapason);
			InitFields();
			low = _low;
			high = _high;
		}
		
		public Diapason(object _low, object _high)
		{
			this = default(Diapason);
			InitFields();
			clow = _low;
			chigh = _high;
		}

		static Diapason()
		{
		}
	}
	
	/// <summary>
	/// A set whose elements are the keys of ht, each stored with itself as value.
	/// low_bound/upper_bound, when both are set, restrict which values may enter; len, when
	/// positive, makes Clip cut keys to strings of that length.
	/// </summary>
	public sealed class TypedSet : System.Collections.IEnumerable
	{
		internal  System.Collections.Hashtable ht = new System.Collections.Hashtable();
		
		internal  object low_bound;
		
		internal  object upper_bound;
		
		internal  int len;
		
		public  void InitFields()
		{
		}
		
		
		
		[System.Diagnostics.DebuggerStepThrough()]
		public TypedSet CloneSet()
		{
			TypedSet tp = new TypedSet();
			// Hashtable.Clone is a shallow copy, so both sets share the element objects but have
			// separate tables.
			tp.ht = ht.Clone() as System.Collections.Hashtable;
			tp.low_bound = low_bound;
			tp.upper_bound = upper_bound;
			return tp;
		}
		
		public bool Contains(object elem)
		{
			bool b;
			// Enum values are looked up as they are; every other value is first normalized by
			// convert_elem, so it matches the form IncludeElement stored.
			if (elem.GetType().IsEnum)
				b = ht[elem] != null;
			else
			{
				
				elem = PABCSystem_implementation______.PABCSystem_implementation______.convert_elem(elem);
				
				b = ht.ContainsKey(elem);
				// A char also matches a one-character string key, e.g. 'a' is found when only "a"
				// was stored.
				if (!b && elem is char)
					b = ht.ContainsKey(System.Convert.ToString(elem));
				
			}
			return b;
		}
		
		public bool IsInDiapason(object elem)
		{
			bool b;
			// Without both bounds, or for a value that is not IComparable, every value counts as
			// in range; the bounds are inclusive, so with bounds 1 and 10 the value 10 is in and
			// 11 is out.
			if (low_bound != null && upper_bound != null && elem is System.IComparable)
			{
				System.IComparable scomp = elem as System.IComparable;
				
				// Each case converts the bounds to the element's own type so CompareTo compares
				// like with like.
				switch (System.Type.GetTypeCode(elem.GetType()))
				{
					case System.TypeCode.Char: 
						if ((scomp.CompareTo(System.Convert.ToChar(low_bound)) < 0) || scomp.CompareTo(System.Convert.ToChar(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.Int32: 
						// Type.GetTypeCode reports an int-backed enum as Int32, so such a value
						// reaches this case and is converted to a plain Int32 first.
						if (!(elem is System.Int32))
						{
							elem = System.Convert.ToInt32(elem);
							scomp = elem as System.IComparable;
						}
						if (scomp.CompareTo(System.Convert.ToInt32(low_bound)) < 0 || scomp.CompareTo(System.Convert.ToInt32(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.Byte: 
						if ((scomp.CompareTo(System.Convert.ToByte(low_bound)) < 0) || scomp.CompareTo(System.Convert.ToByte(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.SByte: 
						if (scomp.CompareTo(System.Convert.ToSByte(low_bound)) < 0 || scomp.CompareTo(System.Convert.ToSByte(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.Int16: 
						if ((scomp.CompareTo(System.Convert.ToInt16(low_bound)) < 0) || scomp.CompareTo(System.Convert.ToInt16(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.UInt16: 
						if ((scomp.CompareTo(System.Convert.ToUInt16(low_bound)) < 0) || scomp.CompareTo(System.Convert.ToUInt16(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.UInt32: 
						if (scomp.CompareTo(System.Convert.ToUInt32(low_bound)) < 0 || scomp.CompareTo(System.Convert.ToUInt32(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.Int64: 
						if (scomp.CompareTo(System.Convert.ToInt64(low_bound)) < 0 || scomp.CompareTo(System.Convert.ToInt64(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					case System.TypeCode.UInt64: 
						if (scomp.CompareTo(System.Convert.ToUInt64(low_bound)) < 0 || scomp.CompareTo(System.Convert.ToUInt64(upper_bound)) > 0)
							b = false;
						else
							b = true;
						break;
					
					// Types not listed above, such as strings or doubles, are only range-checked
					// when they are enums; all others pass.
					default: 
						if (elem.GetType().IsEnum)
						{
							int iElem = System.Convert.ToInt32(elem);
							if ((iElem.CompareTo(System.Convert.ToInt32(low_bound)) < 0) || System.Convert.ToInt32(elem).CompareTo(System.Convert.ToInt32(upper_bound)) > 0)
							{
								b = false;
							}
							else
								b = true;
						}
						else
							b = true;
						break;
					
				}
			}
			else
				b = true;
			return b;
		}
		
		public void IncludeElement(object elem)
		{
			// Null is ignored and an out-of-range value is dropped without error.
			if (elem == null)
				return ;
			
			elem = PABCSystem_implementation______.PABCSystem_implementation______.convert_elem(elem);
			
			if (!IsInDiapason(elem))
				return ;
			if (elem.GetType().IsEnum)
			{
				ht[elem] = elem;
				return ;
			}
			// A Diapason value is not IComparable, so it always passes the range check above; the
			// values it expands to are not checked against the bounds here, only later by Clip().
			if (!(elem is Diapason))
			{
				ht[elem] = elem;
				return ;
			}
			else
			{
				Diapason di = (Diapason) elem;
				if (di.clow == null)
				{
					int l = di.high;
					// The explicit break at the upper end stops the loop before i++ could wrap,
					// e.g. when high is int.MaxValue the condition i <= l would otherwise never
					// become false.
					for (int i = di.low; i <= l; i++)
					{
						ht[i] = i;
						if (i == l) break;
					}
				}
				else if (di.clow is System.Char)
				{
					char l = (char)di.chigh;
					for (char i = (char)di.clow; i <= l; i++)
					{
						ht[i] = i;
						if (i == l) break;
					}
				}
				else if (di.clow is System.Boolean)
				{
					bool l = (bool)di.chigh;
					// The loop toggles i: false..true adds false and then true, true..true adds
					// only true, and true..false adds nothing because 1 <= 0 fails.
					for (bool i = (bool)di.clow; System.Convert.ToByte(i) <= System.Convert.ToByte(l); i = !i)
					{
						ht[i] = i;
						if (i == l) break;
					}
				}
				else if (di.clow.GetType().IsEnum)
				{
					int l = (int)di.chigh;
					for (int i = (int)di.clow; i <= l; i++)
					{
						// Each integer in the range is turned back into a value of the enum type,
						// so enum keys are stored, not ints.
						object ob = System.Enum.ToObject(di.clow.GetType(), i);
						ht[ob] = ob;
						if (i == l) break;
					}
				}
			}
		}
		
		public void Clip(int len)
		{
			// Every key becomes a string, not only string keys, e.g. the integer 5 becomes "5".
			System.Collections.Hashtable h = new System.Collections.Hashtable();
			
			foreach (object ob in ht.Keys)
			{
				string s = ob.ToString();
				
				// Keys are cut to at most len characters. Keys that cut to the same string, e.g.
				// "abc" and "abd" with len 2, become one element.
				if (s.Length > len)
				{
					string ss = s.Substring(0, len);
					h[ss] = ss;
				}
				else
				{
					h[s] = s;
				}
			}
			ht = h;
		}
		
		public void Clip()
		{
			// A positive len selects string clipping; otherwise the set is filtered by the bounds,
			// and elements are normalized again through convert_elem when low_bound is set.
			if (len > 0)
			{
				Clip(this.len);
			}
			else
			{
				
				System.Collections.Hashtable h = new System.Collections.Hashtable();
				
				foreach (object elem in ht.Keys)
				{
					if (IsInDiapason(elem))
					{
						if (low_bound != null)
						{
							object x = PABCSystem_implementation______.PABCSystem_implementation______.convert_elem(elem);
							h.Add(x, x);
						}
						else
							h.Add(elem, elem);
					}
				}
				ht = h;
			}
			
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		public void AssignSetFrom(TypedSet s)
		{
			// Only the source's elements are taken; this set keeps its own bounds and len, and
			// Clip then applies them, e.g. bounds 1..5 and a source {3,7} give {3}.
			ht = s.ht.Clone() as System.Collections.Hashtable;
			Clip();
		}
		
		public System.Collections.IEnumerator GetEnumerator()
		{
			// Enumeration follows hashtable order, which is unspecified, so ToString sorts before
			// printing.
			return ht.Keys.GetEnumerator();
		}
		
		/// <summary>
		/// Builds "[...]" text: non-comparable elements, and comparable ones whose type differs
		/// from the first comparable type found, are printed at once in enumeration order, while
		/// the rest are collected, sorted and appended. For {3,1,2} the result is "[1,2,3]"; an
		/// empty set gives "[]".
		/// </summary>
		public override string ToString()
		{
			bool sorted = true;
			string s = "";
			System.Collections.IEnumerator enmr = this.GetEnumerator();
			System.Collections.ArrayList litems = new System.Collections.ArrayList();
			System.Type tp = typeof( System.Object);
			bool notfirst = false;
			if (enmr.MoveNext())
			{
				if (!(enmr.Current is System.IComparable))
				{
					s = s + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enmr.Current);
					notfirst = true;
				}
				else
				{
					litems.Add(enmr.Current);
					tp = enmr.Current.GetType();
				}
			}
			while (enmr.MoveNext())
			{
				if (!(enmr.Current is System.IComparable))
				{
					s = s + (notfirst?",":"") + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enmr.Current);
					notfirst = true;
					continue;
				}
				
				// Holding back elements of another type keeps litems to a single type, so Sort
				// only compares values of the same type.
				if (tp != typeof(System.Object) && sorted && tp != enmr.Current.GetType())
				{
					s = s + (notfirst?",":"") + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(enmr.Current);
					notfirst = true;
					continue;
				}
				
				tp = enmr.Current.GetType();
				
				litems.Add(enmr.Current);
			}
			if (litems.Count > 0)
			{
				litems.Sort();
				
				// If nothing was printed yet, the first sorted item goes out without a leading
				// comma and the loop starts at 1; otherwise every sorted item gets a comma.
				int k = 1;
				
				if (!notfirst)
				{
					s = s + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(litems[0]);
				}
				else
					k = 0;
				
				for (int i = k; i <= litems.Count - 1; i++)
				{
					s = s + "," + PABCSystem_implementation______.PABCSystem_implementation______.FormatStr(litems[i]);
				}
			}
			
			s = "[" + s + "]";
			return s;
		}
		
	}
	
	public class AbstractBinaryFile
	{
		protected internal static object[] ac;
		
		internal  System.IO.FileInfo fi;
		
		internal  System.IO.FileStream fs;
		
		internal  System.IO.BinaryReader br;
		
		internal  System.IO.BinaryWriter bw;
		
		
		
		public  void InitFields()
		{
		}
		static AbstractBinaryFile()
		{
		}
	}
	
	public sealed class BinaryFile : AbstractBinaryFile
	{
		
		public  void InitBinaryFileFields()
		{
		}
		
		
		
		public BinaryFile()
		{
			InitBinaryFileFields();
		}
		
		public override string ToString()
		{
			return "file";
		}
		static BinaryFile()
		{
		}
	}
	
	/// <summary>
	/// The console input that PABCSystem.CurrentIOSystem reads through.
	/// </summary>
	public interface IOSystem
	{
		int peek();
		
		char read_symbol();
	}
	
	/// <summary>
	/// Console input with one character of lookahead: state 1 means sym holds a character read by
	/// peek that read_symbol has not yet consumed.
	/// </summary>
	public class IOStandardSystem : IOSystem
	{
		internal  int state;
		
		internal  int sym;
		
		public  void InitFields()
		{
			state = 0;
		}
		
		public virtual int peek()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			{
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			}
			int ii;
			// Repeated peeks return the same buffered value without reading again; Console.Read
			// gives -1 at end of input.
			if (state == 1)
			{
				ii = this.sym;
			}
			else
			{
				state = 1;
				sym = System.Console.Read();
				ii = this.sym;
			}
			return ii;
		}
		
		public virtual char read_symbol()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			{
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			}
			char cc;
			// Hands out the buffered character and clears the buffer, so the next call reads from
			// the console again.
			if (this.state == 1)
			{
				state = 0;
				cc = (char) sym;
				sym = -1;
			}
			else
			{
				cc = (char) System.Console.Read();
			}
			return cc;
		}
		
		/// <summary>
		/// 
		/// <br>Ввод значения типа integer</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref int x)
		{
			x = System.Convert.ToInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref double x)
		{
			
			x = System.Convert.ToDouble(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
		}
		
		public virtual void read(ref char x)
		{
			// Reads through PABCSystem.CurrentIOSystem rather than this object, so it uses
			// whichever input system is installed there.
			x = PABCSystem.CurrentIOSystem.read_symbol();
		}
		
		public virtual void read(ref string x)
		{
			// The two branches end a line differently: this one consumes the first character
			// before testing it, so a leading line end is consumed and yields an empty string,
			// while the other branch only peeks it and leaves it unread.
			if (PABCSystem_implementation______.PABCSystem_implementation______.IsWDE())
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				char cc = read_symbol();
				if (cc != '\r' && cc != '\n')
				{
					sb.Append(cc);
				}
				while (!(cc == '\r' || cc == '\n'))
				{
					cc = read_symbol();
					sb.Append(cc);
					cc = (char) peek();
				}
				x = sb.ToString();
			}
			else
			{
				// Reads characters until the next one is CR or LF and keeps the line end buffered,
				// e.g. input "ab\r\n" gives "ab" and leaves '\r' waiting.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				char cc = (char) peek();
				while (!(cc == '\r' || cc == '\n'))
				{
					cc = read_symbol();
					if (cc != '\r' && cc != '\n')
					{
						sb.Append(cc);
					}
					cc = (char) peek();
				}
				x = sb.ToString();
			}
		}
		
		/// <summary>
		/// 
		/// <br>Ввод значения типа Byte</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref byte x)
		{
			x = System.Convert.ToByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		/// <summary>
		/// 
		/// <br>Ввод значения типа Shortint</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref sbyte x)
		{
			x = System.Convert.ToSByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		/// <summary>
		/// 
		/// <br>Ввод значения типа Smallint</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref short x)
		{
			x = System.Convert.ToInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		/// <summary>
		/// 
		/// <br>Ввод значения типа Word</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref ushort x)
		{
			x = System.Convert.ToUInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		/// <summary>
		/// 
		/// <br>Ввод значения типа LongWord</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref uint x)
		{
			x = System.Convert.ToUInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref long x)
		{
			x = System.Convert.ToInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		public virtual void read(ref ulong x)
		{
			x = System.Convert.ToUInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		}
		
		/// <summary>
		/// 
		/// <br>Ввод значения типа Single</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref float x)
		{
			x = System.Convert.ToSingle(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
		}
		
		/// <summary>
		/// 
		/// <br>Ввод логического значения</br>
		/// 
		/// </summary>
		/// <param name="x">ссылка на переменную</param>
		public virtual void read(ref bool x)
		{
			string ss;
			// The word is matched case-insensitively, so "TRUE" and "True" both work; any other
			// word throws a FormatException.
			ss = PABCSystem_implementation______.PABCSystem_implementation______.read_lexem().ToLower();
			if (ss == "true")
			{
				x = true;
			}
			else if (ss == "false")
			{
				x = false;
			}
			else
				throw new System.FormatException("Входная строка имела неверный формат");
		}
		
		public virtual void readln()
		{
			while (PABCSystem.CurrentIOSystem.read_symbol() != '\n');
		}
		
		public virtual void write(object obj)
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			{
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			}
			System.Console.Write(PABCSystem._ObjectToString(obj));
		}
		
		public virtual unsafe void write(void * p)
		{
			// Pointers are turned into text first and then written like any other object.
			write(PABCSystem.PointerToString(p));
		}
		
		public virtual void writeln()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			{
				PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			}
			System.Console.WriteLine();
			// Also sends an empty line to the debug output.
			System.Diagnostics.Debug.WriteLine("");
		}
		
		static IOStandardSystem()
		{
		}
	}
}

namespace SyntaxLexicalAnalyzers
{
	public enum TLexemeType
	{
		ltLeftBracket, ltRightBracket, ltAsterisk, ltPlus, ltMinus, ltSlash,
		ltLessOrEqual, ltNotEqual, ltLess, ltEqual, ltGreaterOrEqual, ltGreater, ltCaret,
		/// <summary>
		/// ltEnd marks the end of the lexeme queue; Calc requires it after a full expression.
		/// </summary>
		ltNumber, ltOr, ltXor, ltDiv, ltMod, ltAnd, ltNot, ltBinNot, ltIdentifier, ltEnd
	}
	
	public struct TLexeme
	{
		public TLexemeType LexemeType;
		public int Pos;
		public string Lexeme;
		public void InitFields()
		{
			if ( Lexeme == null) Lexeme = "";
		}
		
		public void InitDefaults()
		{
		}

		/// <summary>
		/// Two lexemes are equal only if type, position and text all match; the string comparison
		/// is by value.
		/// </summary>
		public static bool operator ==(TLexeme a, TLexeme b)
		{
			if (a.LexemeType != b.LexemeType) return false;
			if (a.Pos != b.Pos) return false;
			if (a.Lexeme != b.Lexeme) return false;
			return true;
		}

		public static bool operator !=(TLexeme a, TLexeme b)
		{
			
			if (a.LexemeType != b.LexemeType) return true;
			
			if (a.Pos != b.Pos) return true;
			
			if (a.Lexeme != b.Lexeme) return true;
			return false;
		}
		
		static TLexeme()
		{
		}
	}
	
	/// <summary>
	/// Recursive-descent evaluator: Expr handles comparisons, MathExpr + - or xor, Term * / div mod
	/// and, Factor unary operators and ^, and Base brackets, names and numbers, so each level binds
	/// tighter than the one above it. Each method peeks at the shared queue after every operand, so
	/// parsing depends on a final lexeme such as ltEnd to stop the loops.
	/// </summary>
	public struct TSyntaxAnalyzer
	{
		internal  System.Collections.Generic.Queue<TLexeme> Lexemes;
		
		internal  System.Collections.Generic.SortedDictionary<string, double> Indentifiers;
		
		public  void InitFields()
		{
		}

		public  void InitDefaults()
		{
		}
		
		
		internal double GetVarValue()
		{
			double res;
			double Value;
			// The name is passed through LowerCase before lookup, so keys in Indentifiers must be
			// stored in that form to match; the lexeme is only peeked here and Base dequeues it.
			if (this.Indentifiers.TryGetValue(PABCSystem.PABCSystem.LowerCase(Lexemes.Peek().Lexeme), out Value))
			{
				res = Value;
			}
			else
				throw new System.Exception("Необъявленная переменная \"" + this.Lexemes.Peek().Lexeme +"\" в позиции " + this.Lexemes.Peek().Pos.ToString());
			return res;
		}
		
		
		internal double Base()
		{
			double Result;
			TLexeme lex = Lexemes.Peek();
			switch (lex.LexemeType)
			{
				case TLexemeType.ltLeftBracket: 
					Lexemes.Dequeue();
					Result = this.Expr();
					// After the inner Expr, the closing bracket must be next; otherwise the
					// position of the offending lexeme is reported.
					if (Lexemes.Peek().LexemeType != TLexemeType.ltRightBracket)
					{
						throw new System.Exception("Ожидается \")\" в позиции " + Lexemes.Peek().Pos.ToString());
					}
					Lexemes.Dequeue();
					break;
				
				case TLexemeType.ltIdentifier: 
					Result = this.GetVarValue();
					Lexemes.Dequeue();
					break;
				
				case TLexemeType.ltNumber: 
					string s = Lexemes.Dequeue().Lexeme;
					// Both separators are rewritten to the configured one, so "3,5" and "3.5"
					// parse alike, e.g. with '.' configured "3,5" becomes "3.5".
					if (SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.DecimalSeparator == '.')
						s = s.Replace(',','.');
					else
						s = s.Replace('.',',');
					Result = PABCSystem.PABCSystem.StrToFloat(s);
					break;
				
				default: 
					throw new System.Exception("Некорректный символ в позиции " + PABCSystem.PABCSystem.IntToStr(Lexemes.Peek().Pos));
				
			}
			return Result;
		}
		
		internal double Factor()
		{
			double Result;
			TLexeme lex = Lexemes.Peek();
			switch (lex.LexemeType)
			{
				case TLexemeType.ltPlus: 
					Lexemes.Dequeue();
					// Unary signs recurse into Factor, so they bind looser than ^: -2^2 reads 2^2
					// first and gives -4.
					Result =  + Factor();
					break;
				
				case TLexemeType.ltMinus: 
					Lexemes.Dequeue();
					Result =  - Factor();
					break;

				case TLexemeType.ltNot: 
					Lexemes.Dequeue();
					// Logical not: a value whose truncation is zero gives 1, anything else 0, so
					// not 0.5 is 1.
					Result = PABCSystem.PABCSystem.Trunc(Factor())==0 ? 1 : 0;
					break;

				case TLexemeType.ltBinNot: 
					Lexemes.Dequeue();
					// Bitwise operators apply to Trunc's result, so Trunc must return an integer
					// type; this gives the bitwise complement of the truncated value, e.g. ~5 is
					// -6.
					Result =  ~PABCSystem.PABCSystem.Trunc(Factor());
					break;
				
				default: 
					Result = Base();
					if (Lexemes.Peek().LexemeType == TLexemeType.ltCaret)
					{
						Lexemes.Dequeue();
						
						// Recursing into Factor for the exponent makes ^ right-associative: 2^3^2
						// is 2^9, i.e. 512.
						Result = PABCSystem.PABCSystem.Power(Result, Factor());
					}
					break;
				
			}
			return Result;
		}
		
		internal double Term()
		{
			double Result;
			Result = this.Factor();
			// The loop makes these operators left-associative, e.g. 8/2*2 is 8.
			while (PABCSystem.PABCSystem.InSet(Lexemes.Peek().LexemeType, SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Operator2))
			{
					switch (Lexemes.Dequeue().LexemeType)
					{
						case TLexemeType.ltAsterisk: 
							Result = Result * this.Factor();
							break;
						
						case TLexemeType.ltSlash: 
							// Plain division works on doubles, so dividing by zero gives infinity
							// or NaN rather than an exception.
							Result = Result / this.Factor();
							break;

						case TLexemeType.ltDiv: 
							// Both operands are truncated to integers first, so this is integer
							// division: 7.9 div 2 is 7/2, i.e. 3, and div or mod by a value that
							// truncates to zero throws DivideByZeroException.
							Result = PABCSystem.PABCSystem.Trunc(Result) / PABCSystem.PABCSystem.Trunc(Factor());
							break;
						
						case TLexemeType.ltMod: 
							// The remainder takes the sign of the left operand, e.g. -7 mod 2 is
							// -1.
							Result = PABCSystem.PABCSystem.Trunc(Result) % PABCSystem.PABCSystem.Trunc(Factor());
							break;
						
						case TLexemeType.ltAnd: 
							Result = PABCSystem.PABCSystem.Trunc(Result) & PABCSystem.PABCSystem.Trunc(Factor());
							break;
					}
				
			}
			return Result;
		}
		
		internal double MathExpr()
		{
			double Result;
			Result = this.Term();
			// Left-associative like Term: 10-3-2 is 5.
			while (PABCSystem.PABCSystem.InSet(Lexemes.Peek().LexemeType, SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Operator1))
			{
					switch (Lexemes.Dequeue().LexemeType)
					{
						
						case TLexemeType.ltPlus: 
							Result = Result + this.Term();
							break;
						
						case TLexemeType.ltMinus: 
							Result = Result - this.Term();
							break;
						
						case TLexemeType.ltOr: 
							Result = PABCSystem.PABCSystem.Trunc(Result) | PABCSystem.PABCSystem.Trunc(Term());
							break;
						
						case TLexemeType.ltXor: 
							Result = PABCSystem.PABCSystem.Trunc(Result) ^ PABCSystem.PABCSystem.Trunc(Term());
							break;
					}
				
			}
			return Result;
		}
		
		internal double Expr()
		{
			double Result;
			Result = this.MathExpr();
			// Each comparison yields 1 or 0 and feeds the next one, so 1<2<3 is 1<3, i.e. 1, while
			// 3>2>1 is 1>1, i.e. 0.
			while (PABCSystem.PABCSystem.InSet(Lexemes.Peek().LexemeType, SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Comparison))
			{
					switch (Lexemes.Dequeue().LexemeType)
					{
						case TLexemeType.ltEqual : 
							// Equality allows a difference below 1e-7, so 0.1+0.2=0.3 gives 1
							// despite double rounding.
							Result = System.Math.Abs(Result - this.MathExpr())<0.0000001 ? 1 : 0;
							break;
						case TLexemeType.ltLess : 
							Result = Result < this.MathExpr() ? 1 : 0;
							break;
						case TLexemeType.ltGreater : 
							Result = Result > this.MathExpr() ? 1 : 0;
							break;
						case TLexemeType.ltLessOrEqual : 
							// <= and >= are written as the negation of > and <, so a NaN operand
							// makes them yield 1.
							Result = !(Result > this.MathExpr()) ? 1 : 0;
							break;
						case TLexemeType.ltGreaterOrEqual : 
							Result = !(Result < this.MathExpr()) ? 1 : 0;
							break;
						case TLexemeType.ltNotEqual : 
							Result = !(System.Math.Abs(Result - this.MathExpr())<0.0000001) ? 1 : 0;
							break;
					}
				
			}
			return Result;
		}
		
		/// <summary>
		/// Stores the identifier table, fills a fresh lexeme queue from the input, evaluates it,
		/// and requires the next lexeme to be ltEnd; "2 3" stops after 2 and throws at the position
		/// of 3.
		/// </summary>
		public double Calc(string InputString, System.Collections.Generic.SortedDictionary<string, double> InputIndentifiers)
		{
			double res;
			TLexicalAnalyzer LexicalAnalyzer = new TLexicalAnalyzer();
			LexicalAnalyzer._ctor();
			
			this.Indentifiers = InputIndentifiers;
			this.Lexemes = new System.Collections.Generic.Queue<TLexeme>();
			LexicalAnalyzer.ExtractLexemes(InputString, this.Lexemes);
			
			res = this.Expr();
			
			if (Lexemes.Peek().LexemeType != TLexemeType.ltEnd)
			{
				throw new System.Exception("Недопустимая лексема в позиции " + PABCSystem.PABCSystem.IntToStr(Lexemes.Peek().Pos));
			}
			return res;
		}

		/// <summary>
		/// Compares the queue and the dictionary by reference, since neither type overloads ==, so
		/// two analyzers are equal only when they share the same objects.
		/// </summary>
		public static bool operator ==(TSyntaxAnalyzer a, TSyntaxAnalyzer b)
		{
			if (a.Lexemes != b.Lexemes) return false;
			if (a.Indentifiers != b.Indentifiers) return false;
			return true;
		}

		public static bool operator !=(TSyntaxAnalyzer a, TSyntaxAnalyzer b)
		{
			
			if (a.Lexemes != b.Lexemes) return true;
			
			if (a.Indentifiers != b.Indentifiers) return true;
			return false;
		}
		
		static TSyntaxAnalyzer()
		{
		}
	}
}
