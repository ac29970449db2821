/*
 * Checks the tagged layout cases through xunit: tags and case tests, ordering by case then size
 * then pack, CompareTo on a foreign type and on null, structural equality with matching hashes,
 * and the text form. Every test builds its payloads with the Info helper.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using ProviderImplementation.ProvidedTypes.AssemblyReader;
using Xunit;

public class ILTypeDefLayoutTests
{
    /// <summary>
    /// A missing nullable becomes null, which is how an F# option holds None, so Info(null, 8) has
    /// no size and a pack of 8.
    /// </summary>
    static ILTypeDefLayoutInfo Info(int? size, ushort? pack) =>
        new ILTypeDefLayoutInfo(size.HasValue ? FSharpOption<int>.Some(size.Value) : null,
                                pack.HasValue ? FSharpOption<ushort>.Some(pack.Value) : null);

    [Fact]
    public void CasesCarryTheirTagAndPayload()
    {
        var info = Info(8, 4);
        var sequential = ILTypeDefLayout.NewSequential(info);
        var @explicit = ILTypeDefLayout.NewExplicit(info);

        Assert.True(ILTypeDefLayout.Auto.IsAuto);
        Assert.Equal(0, ILTypeDefLayout.Auto.Tag);
        Assert.True(sequential.IsSequential);
        Assert.False(sequential.IsExplicit);
        Assert.Equal(1, sequential.Tag);
        Assert.True(@explicit.IsExplicit);
        Assert.Equal(2, @explicit.Tag);
        // Same checks that the case keeps the exact payload reference.
        Assert.Same(info, ((ILTypeDefLayout.Sequential)sequential).Item);
        Assert.Equal(8, ((ILTypeDefLayout.Explicit)@explicit).Item.Size.Value);
    }

    [Fact]
    public void OrdersByCaseThenSizeThenPack()
    {
        // Listed in ascending order: by case first, then by size with None lowest, then by pack,
        // so Info(4, null) precedes Info(4, 2).
        var expected = new[]
        {
            ILTypeDefLayout.Auto,
            ILTypeDefLayout.NewSequential(Info(null, 8)),
            ILTypeDefLayout.NewSequential(Info(4, null)),
            ILTypeDefLayout.NewSequential(Info(4, 2)),
            ILTypeDefLayout.NewSequential(Info(16, 1)),
            ILTypeDefLayout.NewExplicit(Info(null, null)),
        };
        var sorted = new List<ILTypeDefLayout>(expected);
        // Reversing first gives Sort an unordered list to work on.
        sorted.Reverse();
        sorted.Sort();
        Assert.Equal(expected, sorted);

        var comparer = LanguagePrimitives.GenericComparer;
        // 16 against 4 decides on size alone; pack 1 against 2 is never compared.
        Assert.True(expected[4].CompareTo((object)expected[3], comparer) > 0);
        Assert.True(expected[2].CompareTo((object)expected[3]) < 0);
        Assert.Equal(0, expected[3].CompareTo(ILTypeDefLayout.NewSequential(Info(4, 2))));
    }

    [Fact]
    public void CompareToRejectsOtherTypesAndSortsNullFirst()
    {
        var layout = ILTypeDefLayout.NewExplicit(Info(8, 4));
        // A string cannot be cast to a layout, so the comparison throws instead of returning a
        // result.
        Assert.Throws<InvalidCastException>(() => layout.CompareTo((object)"Explicit"));
        Assert.Equal(1, layout.CompareTo((object)null));
        // Auto compared with null also gives 1 through the overload that takes a comparer.
        Assert.Equal(1, ILTypeDefLayout.Auto.CompareTo(null, LanguagePrimitives.GenericComparer));
    }

    [Fact]
    public void EqualLayoutsAreEqualAndHashTheSame()
    {
        var a = ILTypeDefLayout.NewSequential(Info(8, 4));
        var b = ILTypeDefLayout.NewSequential(Info(8, 4));
        Assert.True(a.Equals(b));
        Assert.True(a.Equals((object)b));
        Assert.True(a.Equals(b, LanguagePrimitives.GenericEqualityComparer));
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        Assert.Equal(a.GetHashCode(LanguagePrimitives.GenericEqualityComparer), b.GetHashCode());

        Assert.False(a.Equals(ILTypeDefLayout.NewSequential(Info(8, 2))));
        Assert.False(a.Equals(ILTypeDefLayout.NewExplicit(Info(8, 4))));
        Assert.False(a.Equals(ILTypeDefLayout.Auto, LanguagePrimitives.GenericEqualityComparer));
        Assert.False(a.Equals((object)null));
        Assert.False(a.Equals("Sequential"));

        var keys = new HashSet<ILTypeDefLayout> { a, b, ILTypeDefLayout.Auto, ILTypeDefLayout.NewExplicit(Info(8, 4)) };
        // a and b collapse into one key, while Explicit with the same payload stays apart from
        // Sequential, giving three.
        Assert.Equal(3, keys.Count);
    }

    [Fact]
    public void TextFormShowsCaseAndFields()
    {
        var layout = ILTypeDefLayout.NewExplicit(Info(8, null));
        Assert.Equal("Auto", ILTypeDefLayout.Auto.ToString());
        // \s+ accepts whatever separator the record printer puts between fields, including a line
        // break.
        Assert.Matches(@"^Explicit \{ Size = Some 8\s+Pack = None \}$", layout.ToString());
        // us is the F# literal suffix for a ushort pack value.
        Assert.Matches(@"^Sequential \{ Size = None\s+Pack = Some 4us \}$", (string)ILTypeDefLayout.NewSequential(Info(null, 4)).__DebugDisplay());
    }
}
