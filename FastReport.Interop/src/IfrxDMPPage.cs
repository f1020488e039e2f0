/*
 * Declares a dual COM interface imported from a type library, whose only member reads and writes a
 * font style through dispatch ID 201.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FastReport
{
	[Guid("BBD84809-7570-4A27-B4B0-68AE7A18A8A3")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IfrxDMPPage
	{
		[DispId(201)]
		frxFontStyle FontStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] [param: In] set; }
	}
}
