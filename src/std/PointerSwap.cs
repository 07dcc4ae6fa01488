/*
 * Declares a one-byte, sequential-layout value type used through raw pointers; its static Swap
 * hands both pointers to Module1.SwapPointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using Microsoft.VisualC.StlClr;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 1)]
		[NativeCppClassAttribute]
		[DebugInfoInPDB]
		[MiscellaneousBits(64)]
		internal struct PointerSwap
		{
		[SpecialName]
		public static unsafe void Swap(PointerSwap* a, PointerSwap* b)
		{  // swap the two values
			Module1.SwapPointers(a, b);
		}
		}
}
