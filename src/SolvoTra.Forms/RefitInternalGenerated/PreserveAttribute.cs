using System;
using System.Diagnostics.CodeAnalysis;

namespace SolvoTra.Forms.RefitInternalGenerated
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class |
                    AttributeTargets.Struct |
                    AttributeTargets.Enum |
                    AttributeTargets.Constructor |
                    AttributeTargets.Method |
                    AttributeTargets.Property |
                    AttributeTargets.Field |
                    AttributeTargets.Event |
                    AttributeTargets.Interface |
                    AttributeTargets.Delegate)]
    sealed class PreserveAttribute : Attribute
    {
        //
        // Summary:
        //     Flag to specify if members should also be preserved
        public bool AllMembers;

        //
        // Summary:
        //     Flag to specify if method should be not removed even if there is no other reference
        //     to it. Methods invoked from native code (like from android Java) need this.
        public bool Conditional;
    }
}
