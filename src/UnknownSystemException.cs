/*
 * Opaque 32-byte value type with sequential layout, marked as a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
unsafe struct UnknownSystemException
{
	/// <summary>
	/// Holds 8 bytes; StructLayout's Size pads the struct to 32.
	/// </summary>
	private long mData;
};
