/*
 * Defines two attribute types that newer C# compilers require and .NET Framework 4.8.1 lacks, so
 * the project builds.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute(int version) : Attribute
    {
        public readonly int Version = version;
    }
}

namespace Microsoft.CodeAnalysis
{
    using System;

    internal sealed class EmbeddedAttribute : Attribute;
}
