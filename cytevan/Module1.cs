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
    /// Copies the native vector at A_1 into A_0 through the native assignment; both pointers must
    /// be valid.
    /// </summary>
    public static unsafe void CopyVector(VmVect* A_0, VmVect* A_1)
    {
        NativeModule.AssignVector(A_0, A_1);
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
    /// Copies the rotation at A_1 into A_0 natively; both pointers must be valid.
    /// </summary>
    public static unsafe void CopyRotation(VmRot* A_0, VmRot* A_1)
    {
        NativeModule.AssignRotation(A_0, A_1);
    }
}
