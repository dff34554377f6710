/*
 * Opaque 64-byte value type with sequential layout, marked as a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
unsafe struct EHExceptionRecord
{ 
	/// <summary>
	/// Holds 8 bytes; StructLayout's Size pads the struct to 64.
	/// </summary>
	private long mData;
};
