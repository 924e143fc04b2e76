/*
 * Tests the expression evaluator and its lexer through their public entry points. Calc evaluates
 * text with one declared variable, and Lex returns the lexemes that ExtractLexemes put in a queue.
 * Theories pair each input with the value or error text it must give, and the facts check how
 * lexemes are split, typed and positioned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExpressionEvaluation;
using SyntaxLexicalAnalyzers;
using Xunit;

public class AnalyzerTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so Program.Run is called before each one.
    /// </summary>
    public AnalyzerTests()
    {
        Program.Run();
    }

    static double Calc(string text)
    {
        // Only x is declared. "X*2" must give 5, so names match regardless of case, and "y+1" must
        // fail as undeclared.
        var vars = new SortedDictionary<string, double> { { "x", 2.5 } };
        return new TSyntaxAnalyzer().Calc(text, vars);
    }

    /// <summary>
    /// Precedence and associativity follow from the values: "2^3^2" = 2^9 = 512, "-2^2" = -4 (power
    /// before minus), "1 or 2 and 3" = 1 or 2 = 3, and "3&gt;2&gt;1" = (1&gt;1) = 0. "7.9 div 2.5"
    /// gives 3 and "0.1+0.2=0.3" gives 1 despite binary rounding.
    /// </summary>
    [Theory]
    [InlineData("X*2", 5)]
    [InlineData("1,5+1.5", 3)]
    [InlineData("3,5E-2", 0.035)]
    [InlineData("1/4", 0.25)]
    [InlineData("2^3^2", 512)]
    [InlineData("-2^2", -4)]
    [InlineData("7.9 div 2.5", 3)]
    [InlineData("7 mod 3", 1)]
    [InlineData("1 or 2 and 3", 3)]
    [InlineData("5 xor 1", 4)]
    [InlineData("binnot 0", -1)]
    [InlineData("NOT 0", 1)]
    [InlineData("3>2>1", 0)]
    [InlineData("0.1+0.2=0.3", 1)]
    [InlineData("1<>2", 1)]
    [InlineData("2<=2", 1)]
    [InlineData("1>=2", 0)]
    [InlineData("(1+2)*3", 9)]
    public void OperatorsFollowTheirRules(string text, double expected)
    {
        // The values are compared to 10 decimal places.
        Assert.Equal(expected, Calc(text), 10);
    }

    /// <summary>
    /// Positions count characters from 1. "(1+2" reports position 5, one past the last character.
    /// </summary>
    [Theory]
    [InlineData("y+1", "Необъявленная переменная \"y\" в позиции 1")]
    [InlineData("(1+2", "Ожидается \")\" в позиции 5")]
    [InlineData("2 3", "Недопустимая лексема в позиции 3")]
    [InlineData("1 # 2", "Некорректный символ в позиции 3")]
    [InlineData("1 + )", "Некорректный символ в позиции 5")]
    public void FaultsGiveTheirErrorText(string text, string message)
    {
        // Any exception type passes; only its message is compared.
        Assert.Equal(message, Assert.ThrowsAny<Exception>(() => Calc(text)).Message);
    }

    [Fact]
    public void DivisionByZeroInDivOrModThrows()
    {
        Assert.Throws<DivideByZeroException>(() => Calc("1 div 0"));
        Assert.Throws<DivideByZeroException>(() => Calc("1 mod 0"));
    }

    static TLexeme[] Lex(string text)
    {
        var queue = new Queue<TLexeme>();
        new TLexicalAnalyzer().ExtractLexemes(text, queue);
        return queue.ToArray();
    }

    [Fact]
    public void LexemesHaveTypesTextsAndPositions()
    {
        var lexemes = Lex("a+1");
        // The ltEnd lexeme at position 4 lies just past the text.
        Assert.Equal(new[] { TLexemeType.ltIdentifier, TLexemeType.ltPlus, TLexemeType.ltNumber, TLexemeType.ltEnd }, lexemes.Select(l => l.LexemeType).ToArray());
        // Operators and the end marker carry empty text; only identifiers and numbers keep theirs.
        Assert.Equal(new[] { "a", "", "1", "" }, lexemes.Select(l => l.Lexeme).ToArray());
        Assert.Equal(new[] { 1, 2, 3, 4 }, lexemes.Select(l => l.Pos).ToArray());
    }

    [Fact]
    public void TwoCharacterOperatorsAndKeywordsAreOneLexeme()
    {
        // "<>", "<=" and ">=" become one lexeme each, keywords match regardless of case, and
        // Cyrillic letters such as Ё form identifiers.
        Assert.Equal(new[] { TLexemeType.ltIdentifier, TLexemeType.ltNotEqual, TLexemeType.ltIdentifier, TLexemeType.ltLessOrEqual,
            TLexemeType.ltGreaterOrEqual, TLexemeType.ltMod, TLexemeType.ltBinNot, TLexemeType.ltAsterisk, TLexemeType.ltEnd },
            Lex("a<>Ёж<= >= MOD binnot*").Select(l => l.LexemeType).ToArray());
    }

    [Fact]
    public void NumbersTakeSeparatorAndExponentOnlyWithDigitsAfter()
    {
        Assert.Equal(new[] { "3,5E-2", "" }, Lex("3,5E-2").Select(l => l.Lexeme).ToArray());
        // With no digit after it, "e" is not an exponent and becomes an identifier of its own.
        Assert.Equal(new[] { "2", "e", "" }, Lex("2e").Select(l => l.Lexeme).ToArray());
        // A separator with no digit after it is rejected at its own position.
        Assert.Equal("Некорректный символ в позиции 3", Assert.ThrowsAny<Exception>(() => Lex("12.")).Message);
    }
}
