/*
 * Models a type's layout as one of three cases (automatic, sequential or explicit), where the
 * automatic case is a shared instance and the other two each wrap an ILTypeDefLayoutInfo. Callers
 * build values through Auto, NewSequential and NewExplicit. They read the case through Tag or the
 * Is properties, then cast to Sequential or Explicit to reach the payload through Item. Equality,
 * ordering and hashing all first compare the case numbers from Tag and only look at the wrapped
 * layout info when those match, using either a comparer passed in or the F# generic default. Text
 * output for ToString and the debugger goes through F# structured printf formatting.
 */
using Microsoft.FSharp.Core;

namespace ProviderImplementation.ProvidedTypes.AssemblyReader
{
    using System;
    using System.Collections;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents layout information for a type: automatic, sequential or explicit.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class ILTypeDefLayout : IEquatable<ILTypeDefLayout>, IStructuralEquatable, IComparable<ILTypeDefLayout>, IComparable, IStructuralComparable
    {

        /// <summary>
        /// The automatic-case value that Auto hands out; the case carries no data, so one shared
        /// instance is enough.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly ILTypeDefLayout _unique_Auto = new _Auto();

        /// <summary>
        /// Internal, so code outside this assembly cannot add cases; the nested _Auto, Sequential
        /// and Explicit classes below are the cases the members of this class test for.
        /// </summary>
        [DebuggerNonUserCode]
        internal ILTypeDefLayout()
        { }

        /// <summary>
        /// Every read returns the same _unique_Auto instance rather than allocating a new one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public static ILTypeDefLayout Auto
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get { return _unique_Auto; }
        }
        /// <summary>
        /// Tests the runtime type, so it holds for any _Auto instance, not only the shared one.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsAuto { [DebuggerNonUserCode] get { return this is _Auto; } }
        /// <summary>
        /// Stores the given info as is, with no check on it; the Sequential constructor is
        /// internal, so outside code builds this case here.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static ILTypeDefLayout NewSequential(ILTypeDefLayoutInfo item) { return new Sequential(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsSequential { [DebuggerNonUserCode] get { return this is Sequential; } }
        [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
        public static ILTypeDefLayout NewExplicit(ILTypeDefLayoutInfo item) { return new Explicit(item); }
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public bool IsExplicit { [DebuggerNonUserCode] get { return this is Explicit; } }
        /// <summary>
        /// Case number used by ordering and equality: 0 for automatic, 1 for sequential, 2 for
        /// explicit. Anything that is neither Explicit nor Sequential falls to 0.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never), DebuggerNonUserCode]
        public int Tag { [DebuggerNonUserCode] get { return this is Explicit ? 2 : this is Sequential ? 1 : 0; } }
        /// <summary>
        /// Backs the DebuggerDisplay attributes on this class and its cases, rendering the value
        /// with the F# "%+0.8A" structured format.
        /// </summary>
        [SpecialName, DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ILTypeDefLayout, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the F# "%+A" structured format, so the text shows the case name and any wrapped
        /// layout info.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new PrintfFormat<FSharpFunc<ILTypeDefLayout, string>, Unit, string, string, ILTypeDefLayout>("%+A")).Invoke(this);
        }



        /// <summary>
        /// Orders first by Tag, so Auto sorts before Sequential and Sequential before Explicit;
        /// only within the same case is the payload compared, with the F# generic comparer.
        /// </summary>
        public int CompareTo(ILTypeDefLayout obj)
        {
            if (this == null)
            {
                return ((obj == null) ? (0) : (-1));
            }
            else
            {
                if (obj == null)
                {
                    return 1;
                }
                else
                {
                    int num = this.Tag;
                    int num2 = obj.Tag;
                    if (num == num2)
                    {
                        // Tags are equal here, so casting obj to the same case as this cannot
                        // fail.
                        if (this is Sequential)
                        {
                            return ((Sequential)this).item.CompareTo(((Sequential)obj).item, LanguagePrimitives.GenericComparer);
                        }
                        else
                        {
                            if (this is Explicit)
                            {
                                return ((Explicit)this).item.CompareTo(((Explicit)obj).item, LanguagePrimitives.GenericComparer);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        // Tags lie in 0 to 2, so the difference cannot overflow; for example
                        // Explicit against Auto gives 2 - 0 = 2, a positive result meaning this
                        // sorts after obj.
                        return num - num2;
                    }
                }
            }
        }
        /// <summary>
        /// A null argument stays null through the cast and this value compares as greater (1); a
        /// non-null argument of another type makes the cast throw InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.CompareTo((ILTypeDefLayout)obj);
        }
        /// <summary>
        /// Same ordering as the typed overload, except the supplied comparer, not the generic
        /// default, is handed down to ILTypeDefLayoutInfo.CompareTo for same-case payloads.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var objTyped = (ILTypeDefLayout)obj;
            if (this == null)
            {
                return ((objTyped == null) ? (0) : (-1));
            }
            else
            {
                if (objTyped == null)
                {
                    return 1;
                }
                else
                {
                    int num = this.Tag;
                    int num2 = objTyped.Tag;
                    if (num == num2)
                    {
                        if (this is Sequential)
                        {
                            return ((Sequential)this).item.CompareTo(((Sequential)objTyped).item, comp);
                        }
                        else
                        {
                            if (this is Explicit)
                            {
                                return ((Explicit)this).item.CompareTo(((Explicit)objTyped).item, comp);
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    }
                    else
                    {
                        return num - num2;
                    }
                }
            }
        }
        /// <summary>
        /// Mixes a per-case seed into the payload's hash so that Sequential and Explicit values
        /// wrapping equal info still tend to hash differently.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this == null)
            {
                return 0;
            }
            else
            {
                int num = 0;
                if (this is Sequential)
                {
                    num = 1;
                    // With num = 1, (1 << 6) + (1 >> 2) is 64 + 0 = 64, so the result is
                    // -1640531527 + itemHash + 64; the Explicit branch uses num = 2, adding 128
                    // instead.
                    num = (-1640531527 + (((Sequential)this).item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                    return num;
                }
                else
                {
                    if (this is Explicit)
                    {
                        num = 2;
                        num = (-1640531527 + (((Explicit)this).item.GetHashCode(comp) + ((num << 6) + (num >> 2))));
                        return num;
                    }
                    else
                    {
                        // Only the automatic case reaches here, and its Tag is 0, so every Auto
                        // value hashes to 0.
                        return this.Tag;
                    }
                }
            }
        }

        /// <summary>
        /// Sealed so every case hashes through the comparer overload with the F# generic equality
        /// comparer, keeping GetHashCode in step with the equality overloads.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }
        /// <summary>
        /// Returns false for null or for an object that is not a layout. For two values of the same
        /// case, the payload check uses the comparer passed in.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return (obj == null);
            }
            else
            {
                var objTyped = obj as ILTypeDefLayout;
                if (null != objTyped)
                {
                    int num = this.Tag;
                    int num2 = objTyped.Tag;
                    if (num == num2)
                    {
                        if (this is Sequential)
                        {
                            return ((Sequential)this).item.Equals(((Sequential)objTyped).item, comp);
                        }
                        else
                        {
                            if (this is Explicit)
                            {
                                return ((Explicit)this).item.Equals(((Explicit)objTyped).item, comp);
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Unlike the comparer overload, this compares payloads with ILTypeDefLayoutInfo's own
        /// one-argument Equals. Two automatic values are equal even when they are different
        /// instances.
        /// </summary>
        public bool Equals(ILTypeDefLayout obj)
        {
            if (this == null)
            {
                return (obj == null);
            }
            else
            {
                if (obj != null)
                {
                    int num = this.Tag;
                    int num2 = obj.Tag;
                    if (num == num2)
                    {
                        if (this is Sequential)
                        {
                            return ((Sequential)this).item.Equals(((Sequential)obj).item);
                        }
                        else
                        {
                            if (this is Explicit)
                            {
                                return ((Explicit)this).item.Equals(((Explicit)obj).item);
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Sealed override that sends any layout argument to the typed Equals; null and other types
        /// give false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var layout = obj as ILTypeDefLayout;
            if (null != layout)
            {
                return this.Equals(layout);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Data-free automatic case; its constructor is internal, so outside code obtains it only
        /// through the Auto property.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(AutoDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        internal class _Auto : ILTypeDefLayout
        {
            [DebuggerNonUserCode]
            internal _Auto() { }
        }

        /// <summary>
        /// Sequential case holding one layout info, created through NewSequential and read through
        /// Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(SequentialDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Sequential : ILTypeDefLayout
        {
            /// <summary>
            /// Payload read directly by the equality, ordering and hashing members of the base
            /// class. It is hidden from the debugger, which shows it through the debug view's Item
            /// instead.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ILTypeDefLayoutInfo item;

            [DebuggerNonUserCode]
            internal Sequential(ILTypeDefLayoutInfo item)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
            public ILTypeDefLayoutInfo Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Explicit case holding one layout info, created through NewExplicit and read through
        /// Item.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(ExplicitDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Explicit : ILTypeDefLayout
        {

            /// <summary>
            /// Payload used the same way as in Sequential, hidden from the debugger in favour of
            /// the debug view's Item.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly ILTypeDefLayoutInfo item;

            [DebuggerNonUserCode]
            internal Explicit(ILTypeDefLayoutInfo item)
            {
                this.item = item;
            }
            [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
            public ILTypeDefLayoutInfo Item { [DebuggerNonUserCode] get { return this.item; } }
        }

        /// <summary>
        /// Proxy the debugger shows for _Auto; it exposes no members because the case has no data.
        /// </summary>
        [SpecialName]
        internal class AutoDebugView { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal _Auto _obj; [DebuggerNonUserCode] public AutoDebugView(_Auto obj) { this._obj = obj; } }

        /// <summary>
        /// Proxy the debugger shows for Sequential, exposing the wrapped info as Item.
        /// </summary>
        [SpecialName]
        internal class SequentialDebugView { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Sequential _obj; [DebuggerNonUserCode] public SequentialDebugView(Sequential obj) { this._obj = obj; } [CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode] public ILTypeDefLayoutInfo Item { [DebuggerNonUserCode] get { return this._obj.item; } } }

        /// <summary>
        /// Proxy the debugger shows for Explicit, exposing the wrapped info as Item.
        /// </summary>
        [SpecialName]
        internal class ExplicitDebugView { [DebuggerBrowsable(DebuggerBrowsableState.Never)] internal Explicit _obj; [DebuggerNonUserCode] public ExplicitDebugView(Explicit obj) { this._obj = obj; } [CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode] public ILTypeDefLayoutInfo Item { [DebuggerNonUserCode] get { return this._obj.item; } } }

    }
}
