/*
 * Exercises the runtime module behind the evaluator: sets, string and number helpers, console
 * reading and writing. Program.Run comes first so that nfi, the IO system and the text variables
 * exist. The last test calls __FinalizeModule__ after its writes.
 */
using System;
using System.IO;
using ExpressionEvaluation;
using PABCSystem;
using Xunit;
using static PABCSystem.PABCSystem;

public class RuntimeTests
{
    public RuntimeTests()
    {
        Program.Run();
    }

    [Fact]
    public void SetsHoldRangesAndPrintSorted()
    {
        Assert.True(InSet('b', CreateSet(CreateObjDiapason('a', 'c'))));
        Assert.False(InSet('d', CreateSet(CreateObjDiapason('a', 'c'))));
        Assert.True(InSet(2, CreateSet(CreateDiapason(1, 3))));
        // A byte 1 is found in a set of int 1 because convert_elem widens narrow integers to int.
        Assert.True(InSet((byte)1, CreateSet(1)));
        Assert.False(InSet(null, CreateSet(1)));
        Assert.Equal("[1,2,3]", CreateSet(3, 1, 2).ToString());
        // Sets print sorted, and duplicates merge even across integer types: (short)1 and 1 are
        // one element.
        Assert.Equal("[1,2,3]", CreateSet(3, (short)1, 2, 3).ToString());
    }

    [Fact]
    public void SetOperationsAndComparisons()
    {
        TypedSet s12 = CreateSet(1, 2), s23 = CreateSet(2, 3), s1 = CreateSet(1);
        Assert.Equal("[1,2,3]", Union(s12, s23).ToString());
        Assert.Equal("[2]", Intersect(s12, s23).ToString());
        Assert.Equal("[1]", Subtract(s12, s23).ToString());
        Assert.True(CompareSetGreater(s12, s1));
        Assert.False(CompareSetGreater(s1, s1));
        Assert.True(CompareSetGreaterEqual(s1, CreateSet()));
        Assert.True(CompareSetLess(s1, s12));
        Assert.False(CompareSetLessEqual(s12, s1));
        Assert.True(CompareSetEquals(CreateSet(2, 1), s12));
        Assert.True(CompareSetInEquals(s12, s23));
        // Only elements in the range 2..3 are kept.
        Assert.Equal("[2,3]", ClipSetFunc(CreateSet(1, 2, 3, 4), 2, 3).ToString());
        TypedSet words = CreateSet();
        // With len 2, string elements are cut to two characters on assignment, so "abc" and "abd"
        // both become "ab" and merge.
        words.len = 2;
        words.AssignSetFrom(CreateSet("abc", "abd", "x"));
        Assert.Equal("[ab,x]", words.ToString());
    }

    [Fact]
    public void StringAndNumberFunctionsUseThePoint()
    {
        Assert.Equal("перем", LowerCase("Перем"));
        Assert.Equal("-5", IntToStr(-5));
        // Parsing uses nfi, so "1.5" reads with '.' whatever the culture.
        Assert.Equal(1.5, StrToFloat("1.5"));
        double value = 7;
        Assert.False(TryStrToFloat("abc", ref value));
        // A failed TryStrToFloat sets the value to 0 and does not leave the old 7.
        Assert.Equal(0, value);
        Assert.True(TryStrToFloat("2.25", ref value));
        Assert.Equal(2.25, value);
        Assert.Equal("0.035", FloatToStr(0.035));
        Assert.Equal(-2, Trunc(-2.7));
        Assert.Equal(8, Power(2, 3));
        Assert.Equal(2.5, Abs(-2.5));
        Assert.Equal(0, Length(null));
        Assert.Equal('Q', UpCase('q'));
        // Copy counts from 1 and clips to the end: from the fifth character of "abcdef" only "ef"
        // remains, and a start past the end gives "".
        Assert.Equal("ef", Copy("abcdef", 5, 10));
        Assert.Equal("", Copy("abc", 4, 1));
    }

    [Fact]
    public void ConsoleReadsWordsAndLines()
    {
        var io = (IOStandardSystem)CurrentIOSystem;
        TextReader stdin = Console.In;
        try
        {
            // Words are separated by blanks, while readln skips the rest of the line. read into a
            // string then takes the whole next line, "x y".
            Console.SetIn(new StringReader("12 3.5 TRUE\nx y\nmaybe\n"));
            int i = 0; double d = 0; bool b = false; string s = null;
            io.read(ref i);
            io.read(ref d);
            io.read(ref b);
            io.readln();
            io.read(ref s);
            io.readln();
            Assert.Equal(12, i);
            Assert.Equal(3.5, d);
            Assert.True(b);
            Assert.Equal("x y", s);
            // "maybe" is neither TRUE nor FALSE, so reading a bool fails.
            Assert.Throws<FormatException>(() => io.read(ref b));
        }
        finally
        {
            Console.SetIn(stdin);
        }
    }

    [Fact]
    public void ConsoleWritesValueText()
    {
        var io = (IOStandardSystem)CurrentIOSystem;
        TextWriter stdout = Console.Out;
        var written = new StringWriter();
        try
        {
            Console.SetOut(written);
            io.write(2.5);
            io.write((object)null);
            io.write(new[] { 1, 2 });
            io.write(CreateSet(3, 1, 2));
            // This value writes as "[]" in the expected output. Kinds 2, 4 and 9 below give "", a
            // Text and null.
            io.write(RuntimeInitialize(3, null));
            io.writeln();
        }
        finally
        {
            Console.SetOut(stdout);
        }
        // StructuredObjectToString writes 2.5 with '.', null as nil and arrays in brackets, and
        // the set prints sorted.
        Assert.Equal("2.5nil[1,2][1,2,3][]" + Environment.NewLine, written.ToString());
        Assert.Equal("", RuntimeInitialize(2, null));
        Assert.IsType<Text>(RuntimeInitialize(4, null));
        Assert.Null(RuntimeInitialize(9, null));
        __FinalizeModule__();
    }
}
