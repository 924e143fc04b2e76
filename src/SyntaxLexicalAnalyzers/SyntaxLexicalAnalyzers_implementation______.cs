using SyntaxLexicalAnalyzers;
using static PABCSystem.PABCSystem;

namespace SyntaxLexicalAnalyzers
{
    public static class SyntaxLexicalAnalyzers
    {
        /// <summary>
        /// The decimal separator that StrToFloat reads, so a number whose '.' or ',' is rewritten
        /// to it always parses.
        /// </summary>
        public static char GetDecimalSeparator()
        {
            return PABCSystem_implementation______.PABCSystem_implementation______.nfi.NumberDecimalSeparator[0];
        }
    }
}

namespace SyntaxLexicalAnalyzers_implementation______
{
    /// <summary>
    /// The character sets of the lexer and the operator sets of the parse loops.
    /// </summary>
    public static class SyntaxLexicalAnalyzers_implementation______
    {
        public static char DecimalSeparator;

        public static PABCSystem.TypedSet Alphabet = CreateSet(CreateObjDiapason('a', 'z'), CreateObjDiapason('A', 'Z'),
            CreateObjDiapason('а', 'я'), CreateObjDiapason('А', 'Я'), 'ё', 'Ё');

        public static PABCSystem.TypedSet Digits = CreateSet(CreateObjDiapason('0', '9'));

        public static PABCSystem.TypedSet Operator1 = CreateSet(TLexemeType.ltPlus, TLexemeType.ltMinus, TLexemeType.ltOr, TLexemeType.ltXor);

        public static PABCSystem.TypedSet Operator2 = CreateSet(TLexemeType.ltAsterisk, TLexemeType.ltSlash, TLexemeType.ltDiv, TLexemeType.ltMod, TLexemeType.ltAnd);

        public static PABCSystem.TypedSet Comparison = CreateSet(TLexemeType.ltEqual, TLexemeType.ltNotEqual, TLexemeType.ltLess,
            TLexemeType.ltGreater, TLexemeType.ltLessOrEqual, TLexemeType.ltGreaterOrEqual);
    }
}
