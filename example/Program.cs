/*
 * Builds four layouts, sorts them and prints each. It then adds two separately built but equal
 * Sequential layouts to a HashSet, where they make one key because equality and hashing compare
 * payloads rather than references.
 */
using System;
using System.Collections.Generic;
using Microsoft.FSharp.Core;
using ProviderImplementation.ProvidedTypes.AssemblyReader;

// A few type layouts, as an assembly reader would describe them.
var layouts = new List<ILTypeDefLayout>
{
    ILTypeDefLayout.NewExplicit(new ILTypeDefLayoutInfo(FSharpOption<int>.Some(16), null)),
    ILTypeDefLayout.NewSequential(new ILTypeDefLayoutInfo(FSharpOption<int>.Some(8), FSharpOption<ushort>.Some(4))),
    ILTypeDefLayout.Auto,
    ILTypeDefLayout.NewSequential(new ILTypeDefLayoutInfo(null, FSharpOption<ushort>.Some(1))),
};

// Auto sorts first, then Sequential, then Explicit; the two Sequential layouts order by size, so
// None comes before Some 8.
layouts.Sort();
Console.WriteLine("Sorted layouts:");
foreach (var layout in layouts)
{
    Console.WriteLine(layout);
}

var keys = new HashSet<ILTypeDefLayout>
{
    ILTypeDefLayout.NewSequential(new ILTypeDefLayoutInfo(FSharpOption<int>.Some(8), FSharpOption<ushort>.Some(4))),
    ILTypeDefLayout.NewSequential(new ILTypeDefLayoutInfo(FSharpOption<int>.Some(8), FSharpOption<ushort>.Some(4))),
};
Console.WriteLine($"Two equal Sequential layouts added to a HashSet give {keys.Count} key.");
