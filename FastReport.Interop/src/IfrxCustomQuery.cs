/*
 * Declares a dual COM interface imported from an existing type library, whose two string
 * properties are marshaled as BSTRs across the COM boundary.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FastReport
{
	[Guid("0D11B03F-17F2-4B2B-8B4B-9F3EB81FEAA3")]
	[TypeLibType(TypeLibTypeFlags.FOleAutomation | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IfrxCustomQuery
	{
		/// <summary>
		/// Getter and setter share dispatch ID 201, so late-bound callers use one ID for both.
		/// </summary>
		[DispId(201)]
		string SQL { [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(201)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Dispatch ID 202 must stay distinct from 201.
		/// </summary>
		[DispId(202)]
		string SQLSchema { [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(202)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
	}
}
