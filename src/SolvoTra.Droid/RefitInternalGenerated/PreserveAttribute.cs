/*
 * Declares an internal Preserve attribute with no logic. The Xamarin linker recognises attributes
 * named PreserveAttribute by name and keeps the marked code instead of stripping it. Warning 1591,
 * for missing XML documentation, is off only around this declaration.
 */
#pragma warning disable 1591

namespace SolvoTra.Droid.RefitInternalGenerated
{
    using global::System;
    /// <summary>
    /// Left out of code coverage. It may be placed on any target except assemblies, modules,
    /// parameters, return values and generic parameters.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage (global::System.AttributeTargets.Class | global::System.AttributeTargets.Struct | global::System.AttributeTargets.Enum | global::System.AttributeTargets.Constructor | global::System.AttributeTargets.Method | global::System.AttributeTargets.Property | global::System.AttributeTargets.Field | global::System.AttributeTargets.Event | global::System.AttributeTargets.Interface | global::System.AttributeTargets.Delegate)]
    sealed class PreserveAttribute : global::System.Attribute
    {
        //
        // Summary:
        //     Mark members as preserved
        public bool AllMembers;

        //
        // Summary:
        //     Mark members as preserved if the declaring type is preserved
        public bool Conditional;
    }
}
#pragma warning restore 1591
