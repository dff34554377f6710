/*
 * Opaque 24-byte value type with sequential layout, marked as a native C++ class.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
unsafe struct MAXScriptException
{ 
	/// <summary>
	/// Holds 8 bytes; StructLayout's Size pads the struct to 24.
	/// </summary>
	private long mData;
};
