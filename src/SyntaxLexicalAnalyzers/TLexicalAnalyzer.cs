/*
 * Splits an expression string into a queue of typed lexemes for the syntax analyzer.
 * ExtractLexemes binds the output queue and the input text, then alternates SkipeWhiteSpace and
 * ExtractLexeme until the position passes the end, and finishes with an ltEnd lexeme.
 * ExtractLexeme dispatches on the current character to single-character operators, two-character
 * comparisons, ExtractWord for letters or ExtractNumber for digits. Each of these moves Pos past
 * what it consumed and records the lexeme through PutLexeme. Pos is 1-based, so the current
 * character is read as Str[Pos - 1], and each lexeme records the 1-based position where it starts.
 */
using System;
using System.Collections.Generic;

namespace SyntaxLexicalAnalyzers
{
    /// <summary>
    /// Being a struct, a copy gets its own Pos and Str but still refers to the same Lexemes queue.
    /// </summary>
    public struct TLexicalAnalyzer
    {
        public void _ctor()
        {
            // A null input string is replaced with an empty one.
            if (string.IsNullOrEmpty(Str))
            {
                Str = "";
            }
        }
        public void _dtor()
        {
        }

        internal Queue<TLexeme> Lexemes;     // Очередь лексем
        internal int Pos;                    // Позиция в строке
        internal int StrLength;              // Длина строки
        internal string Str;                 // Исходная строка
        internal void SkipeWhiteSpace()
        {
            // Moves past spaces, line feeds, carriage returns and tabs. It may stop one past the
            // end, which ExtractLexeme treats as nothing left to read.
            while ((Pos <= StrLength) && ((PABCSystem.PABCSystem.InSet(Str[Pos - 1], PABCSystem.PABCSystem.CreateSet(' ', '\n', '\r', '\t')))))
                Pos++;
        }
        
        internal void ExtractLexeme()
        {
            if (Pos > StrLength)
                return;
            switch (Str[Pos - 1])
            {
                case '(': PutLexeme(TLexemeType.ltLeftBracket, Pos, ""); Pos++; break;
                case ')': PutLexeme(TLexemeType.ltRightBracket, Pos, ""); Pos++; break;
                case '*': PutLexeme(TLexemeType.ltAsterisk, Pos, ""); Pos++; break;
                case '+': PutLexeme(TLexemeType.ltPlus, Pos, ""); Pos++; break;
                case '-': PutLexeme(TLexemeType.ltMinus, Pos, ""); Pos++; break;
                case '/': PutLexeme(TLexemeType.ltSlash, Pos, ""); Pos++; break;
                // The lookahead reads Str[Pos], the character after the current one, and only when
                // Pos < StrLength guarantees that it exists. "<=" and "<>" consume two characters;
                // a lone "<" consumes one.
                case '<': if ((Pos < StrLength) && (Str[Pos] == '='))
                    {
                        PutLexeme(TLexemeType.ltLessOrEqual, Pos, "");
                        Pos += 2;
                    }
                else if ((Pos < StrLength) && (Str[Pos] == '>'))
                    {
                        PutLexeme(TLexemeType.ltNotEqual, Pos, "");
                        Pos += 2;
                    }
                else
                    {
                        PutLexeme(TLexemeType.ltLess, Pos, "");
                        Pos++;
                    }
                    break;
                case '=': PutLexeme(TLexemeType.ltEqual, Pos, ""); Pos++; break;
                case '>': if ((Pos < StrLength) && (Str[Pos] == '='))
                    {
                        PutLexeme(TLexemeType.ltGreaterOrEqual, Pos, "");
                        Pos += 2;
                    }
                else
                    {
                        PutLexeme(TLexemeType.ltGreater, Pos, "");
                        Pos++;
                    }
                    break;
                case '^': PutLexeme(TLexemeType.ltCaret, Pos, ""); Pos++; break;
                default:
                    // Letters start a word and digits start a number. Any other character raises
                    // an error that gives its 1-based position.
                    if (PABCSystem.PABCSystem.InSet(Str[Pos - 1], SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Alphabet))
                        ExtractWord();
                    else if (PABCSystem.PABCSystem.InSet(Str[Pos - 1], SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Digits))
                        ExtractNumber();
                    else
                        throw new Exception("Некорректный символ в позиции " + PABCSystem.PABCSystem.IntToStr(Pos));
                    break;
            }
        }
        
        /// <summary>
        /// The Pos parameter hides the field, so the lexeme gets the start position passed by the
        /// caller, not the current scan position.
        /// </summary>
        internal void PutLexeme(TLexemeType LexemeType, int Pos, string Lexeme)
        {
            TLexeme Lex = default(TLexeme);
            Lex.InitFields();
            // Добавляет лексему в очередь
            Lex.LexemeType = LexemeType;
            Lex.Pos = Pos;
            Lex.Lexeme = Lexeme;
            Lexemes.Enqueue(Lex);
        }
        
        #region Методы для выделения конкретной лексемы
        
        internal void ExtractNumber()
        {
            int oldPos = Pos;
            // The first character is already known to be a digit, so the loop steps past it and
            // then past any further digits.
            do
            {
                Pos++;
            } while (!((Pos > StrLength) || (!(PABCSystem.PABCSystem.InSet((Str[Pos - 1]), SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Digits)))));
            // A '.' or ',' belongs to the number only if a digit follows it. For "5." Pos steps
            // back, so the number is "5" and the separator is left for the next lexeme.
            if ((Pos <= StrLength) && ((Str[Pos - 1] == '.') || (Str[Pos - 1] == ',')))
            {
                Pos++;
                if ((Pos > StrLength) || (!(PABCSystem.PABCSystem.InSet((Str[Pos - 1]), SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Digits))))
                {
                    Pos--;
                }
                else
                {
                    do
                    {
                        Pos++;
                    } while (!((Pos > StrLength) || (!(PABCSystem.PABCSystem.InSet((Str[Pos - 1]), SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Digits)))));
                }
            }
            // An exponent needs E or e, an optional sign and at least one digit; otherwise Pos
            // returns to the E. "1.5e-3" becomes one lexeme, while "2e" gives the number "2" and
            // leaves "e" to start a word.
            if ((Pos <= StrLength) && ((PABCSystem.PABCSystem.UpCase(Str[Pos - 1]) == 'E')))
            {
                int pe = Pos;
                Pos++;
                if (Pos > StrLength)
                {
                    Pos = pe;
                }
                else
                {
                    if (PABCSystem.PABCSystem.InSet((Str[Pos - 1]), PABCSystem.PABCSystem.CreateSet('+', '-')))
                    {
                        Pos++;
                    }
                    if ((Pos > StrLength) || (!(PABCSystem.PABCSystem.InSet((Str[Pos - 1]), SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Digits))))
                    {
                        Pos = pe;
                    }
                    else
                    {
                        do
                        {
                            Pos++;
                        } while (!((Pos > StrLength) || (!(PABCSystem.PABCSystem.InSet((Str[Pos - 1]), SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Digits)))));
                    }
                }
            }
            // The lexeme text is the exact slice of the source, separator as written, from oldPos
            // through the last consumed character.
            PutLexeme(TLexemeType.ltNumber, oldPos, PABCSystem.PABCSystem.Copy(Str, oldPos, Pos - oldPos));
        }
        
        internal void ExtractWord()
        {
            bool WordWithDigit = false;
            int oldPos;
            string Name = "";
            string LowerName = "";
            oldPos = Pos;
            // ExtractLexeme has already checked that the first character is a letter. Later
            // characters may be letters or digits, so "x1" is one identifier.
            Pos++;
            while (true)
            {
                if (!((Pos <= StrLength) && ((PABCSystem.PABCSystem.InSet((Str[Pos - 1]), SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Digits)) || (WordWithDigit) || (PABCSystem.PABCSystem.InSet((Str[Pos - 1]), SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.Alphabet)))))
                    break;
                Pos++;
            }
            Name = PABCSystem.PABCSystem.Copy(Str, oldPos, Pos - oldPos);
            LowerName = PABCSystem.PABCSystem.LowerCase(Name);
            // Keywords are matched without regard to case, so "AND" and "and" both give ltAnd.
            // Keyword lexemes carry no text, while identifiers keep Name in its original case.
            if (LowerName == "or")
            {
                PutLexeme(TLexemeType.ltOr, oldPos, "");
            }
            else if (LowerName == "xor")
            {
                PutLexeme(TLexemeType.ltXor, oldPos, "");
            }
            else if (LowerName == "div")
            {
                PutLexeme(TLexemeType.ltDiv, oldPos, "");
            }
            else if (LowerName == "mod")
            {
                PutLexeme(TLexemeType.ltMod, oldPos, "");
            }
            else if (LowerName == "and")
            {
                PutLexeme(TLexemeType.ltAnd, oldPos, "");
            }
            else if (LowerName == "not")
            {
                PutLexeme(TLexemeType.ltNot, oldPos, "");
            }
            else if (LowerName == "binnot")
            {
                PutLexeme(TLexemeType.ltBinNot, oldPos, "");
            }
            else
            {
                PutLexeme(TLexemeType.ltIdentifier, oldPos, Name);
            }
        }
        
        #endregion

        /// <summary>
        /// Sets the module's decimal separator before scanning. OutLexemes is filled in place, so
        /// lexemes already in it stay ahead of the new ones. For "a &lt;= 2" the queue gets an
        /// identifier at 1, ltLessOrEqual at 3, a number at 6 and ltEnd at 7.
        /// </summary>
        public void ExtractLexemes(string InputString, Queue<TLexeme> OutLexemes)
        {
            // Входная строка
            // Лексемы, полученные на выходе
            SyntaxLexicalAnalyzers_implementation______.SyntaxLexicalAnalyzers_implementation______.DecimalSeparator = SyntaxLexicalAnalyzers.GetDecimalSeparator();
            Lexemes = OutLexemes;
            Str = InputString;
            StrLength = PABCSystem.PABCSystem.Length(Str);
            Pos = 1;
            while (true)
            {
                if (Pos > StrLength)
                    break;
                SkipeWhiteSpace(); // Пропускаем пробелы
                ExtractLexeme(); // Выбираем лексему
            }
            PutLexeme(TLexemeType.ltEnd, Pos, ""); // Добавляем лексему "конец" в очередь
        }
        public static bool operator==(TLexicalAnalyzer a,TLexicalAnalyzer b)
        {
            // Queues are compared by reference, so two analyzers with equal contents but different
            // queue objects are unequal; Str is compared by string value.
            if (!(a.Lexemes == b.Lexemes)) return false;
            if (a.Pos != b.Pos) return false;
            if (a.StrLength != b.StrLength) return false;
            if (a.Str != b.Str) return false;
            return true;
        }
        
        public static bool operator!=(TLexicalAnalyzer a,TLexicalAnalyzer b)
        {
            // Negation of operator==, checking the same fields in the same order.
            if (!(a.Lexemes == b.Lexemes)) return true;
            if (a.Pos != b.Pos) return true;
            if (a.StrLength != b.StrLength) return true;
            if (a.Str != b.Str) return true;
            return false;
        }
    }
}
