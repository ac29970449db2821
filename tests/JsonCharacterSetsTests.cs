/*
 * Checks that number characters are the union of digit and exponent-and-sign characters, fifteen
 * in all, that separators match the listed order, and that the token counter starts at zero.
 */
using JsonParsing;
using Microsoft.FSharp.Collections;
using Xunit;

public class JsonCharacterSetsTests
{
    [Fact]
    public void NumberCharactersAreDigitsAndExponentCharacters()
    {
        Assert.Equal(SetModule.Union(JsonCharacterSets.DigitCharacters, JsonCharacterSets.ExponentAndSignCharacters), JsonCharacterSets.NumberCharacters);
        Assert.Equal(15, JsonCharacterSets.NumberCharacters.Count);
        Assert.Equal(new[] { '\t', '\n', '\r', ' ', ',', ':' }, JsonCharacterSets.SeparatorCharacters);
        Assert.Equal(0, JsonCharacterSets.TokenCounter);
    }
}
