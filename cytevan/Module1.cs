using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using XLAND;

/// <summary>
/// Twelve-byte native vector whose layout is owned by the native side; only the size is fixed here,
/// so do not add managed fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct VmVect
{
    private float m_value;

    /// <summary>
    /// Copies the native vector at source into target through the native assignment; both
    /// pointers must be valid.
    /// </summary>
    public static unsafe void CopyVector(VmVect* target, VmVect* source)
    {
        NativeModule.AssignVector(target, source);
    }
}

/// <summary>
/// Twelve-byte native rotation, laid out by the native side like VmVect.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct VmRot
{
    private float m_value;

    /// <summary>
    /// Copies the rotation at source into target natively; both pointers must be valid.
    /// </summary>
    public static unsafe void CopyRotation(VmRot* target, VmRot* source)
    {
        NativeModule.AssignRotation(target, source);
    }
}
