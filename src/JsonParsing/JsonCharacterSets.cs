/*
 * Immutable F# character sets for classifying JSON input: digits plus '+', '-', '.', 'e' and 'E'
 * form the number set, and commas, colons and whitespace form the separator set. A mutable counter
 * is shared alongside them.
 */
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace JsonParsing
{
    internal static class JsonCharacterSets
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpSet<char> NumberCharacters;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpSet<char> DigitCharacters = new FSharpSet<char>(SeqModule.ToList(Operators.CreateSequence(Operators.OperatorIntrinsics.RangeChar('0', '9'))));

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpSet<char> ExponentAndSignCharacters = new FSharpSet<char>(FSharpList<char>.Cons('+', FSharpList<char>.Cons('-', FSharpList<char>.Cons('.', FSharpList<char>.Cons('e', FSharpList<char>.Cons('E', FSharpList<char>.Empty))))));

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly FSharpSet<char> SeparatorCharacters;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static int TokenCounter = 0;

        static JsonCharacterSets()
        {
            // Field initializers run before this body, so both operand sets already exist here;
            // the union has 10 + 5 = 15 characters.
            NumberCharacters = SetModule.Union(DigitCharacters, ExponentAndSignCharacters);
            SeparatorCharacters = new FSharpSet<char>(FSharpList<char>.Cons(',', FSharpList<char>.Cons(':', FSharpList<char>.Cons('\t', FSharpList<char>.Cons('\n', FSharpList<char>.Cons('\r', FSharpList<char>.Cons(' ', FSharpList<char>.Empty)))))));
        }
    }
}
