/*
 * Holds an immutable size and pack pair, each an F# option, and gives it structural comparison,
 * equality and hashing over those two fields. Two instances with the same values therefore compare
 * as zero, are equal and hash alike. The parameterless GetHashCode and Equals route through the
 * overloads that take a comparer, passing F# generic comparers.
 */
using Microsoft.FSharp.Core;

namespace ProviderImplementation.ProvidedTypes.AssemblyReader
{
    using System;
    using System.Collections;
    using System.Diagnostics;

    /// <summary>
    /// The payload of the Sequential and Explicit layouts: a type's ClassLayout row (ECMA-335,
    /// partition II), with the class size and the packing size, each None where not given.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class ILTypeDefLayoutInfo : IStructuralEquatable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<int> size;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly FSharpOption<ushort> pack;

        public ILTypeDefLayoutInfo(FSharpOption<int> size, FSharpOption<ushort> pack)
        {
            this.size = size;
            this.pack = pack;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public FSharpOption<int> Size { get { return this.size; } }

        [CompilationMapping(SourceConstructFlags.Field, 1)]
        public FSharpOption<ushort> Pack { get { return this.pack; } }

        public int CompareTo(object obj, IComparer comp)
        {
            // Size orders first; Pack only breaks a tie. None sorts before any Some.
            var objTyped = (ILTypeDefLayoutInfo)obj;
            if (this == null)
            {
                return ((objTyped == null) ? (0) : (-1));
            }
            else
            {
                // A null argument stays null through the cast and makes this instance the greater
                // one, so null sorts first.
                if (objTyped == null)
                {
                    return 1;
                }
                else
                {
                    // The given comparer compares the two options, so None against Some 8 gives a
                    // negative result and Pack is never consulted.
                    int num = LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.size, objTyped.size);
                    if (num != 0)
                    {
                        return num;
                    }
                    else
                    {
                        return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic(comp, this.pack, objTyped.pack);
                    }
                }
            }
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            else
            {
                int num = 0;
                // Mixes the pack hash into a zero seed: the constant is added, and the running
                // value shifted left by 6 and right by 2 is folded in. Because of this folding,
                // swapping the field order would change the result.
                num = (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.pack) + ((num << 6) + (num >> 2))));
                // Repeats the step for size over the pack-based value, so equal size and pack
                // always give equal hashes, matching Equals.
                return (-1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic(comp, this.size) + ((num << 6) + (num >> 2))));
            }
        }

        public sealed override int GetHashCode()
        {
            // The generic equality comparer hashes option contents structurally, so two separately
            // built Some 8 values hash alike.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return (obj == null);
            }
            else
            {
                var objTyped = obj as ILTypeDefLayoutInfo;
                // A null argument, or one of another type, is never equal.
                if (null != objTyped)
                {
                    // Both fields must match; once the sizes differ, && skips the pack check.
                    return LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.size, objTyped.size)
                        && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic(comp, this.pack, objTyped.pack);
                }
                else
                {
                    return false;
                }
            }
        }

        public sealed override bool Equals(object obj)
        {
            // Structural equality of both fields, the same that GetHashCode() hashes.
            return this.Equals(obj, LanguagePrimitives.GenericEqualityERComparer);
        }
    }
}
