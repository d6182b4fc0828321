/*
 * Passes a single path to the shell's SHFileOperation with fixed operation and flag values, and
 * reports success when the call returns zero.
 */
using System;
using System.Runtime.InteropServices;

public sealed class RecycleBinHelper
{
	public static bool DeleteToRecycleBin(string path)
	{
		ShellFileOpStruct fileOp = default(ShellFileOpStruct);
		fileOp.OwnerHandle = IntPtr.Zero;
		fileOp.Operation = 3U;
		fileOp.Flags = 80;
		// The source field is a list of names ended by an empty name, so the single path needs an
		// extra null after its own terminator.
		fileOp.FromPath = path + "\0";
		fileOp.AnyOperationsAborted = 0;
		fileOp.NameMappings = IntPtr.Zero;
		return SHFileOperation(ref fileOp) == 0;
	}

	[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
	private static extern int SHFileOperation(ref ShellFileOpStruct lpFileOp);

	/// <summary>
	/// Field order and types must mirror the native structure SHFileOperation reads, because the
	/// layout is sequential.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	private struct ShellFileOpStruct
	{
		public IntPtr OwnerHandle;

		public uint Operation;

		public string FromPath;

		public string ToPath;

		public ushort Flags;

		public int AnyOperationsAborted;

		public IntPtr NameMappings;

		[MarshalAs(UnmanagedType.LPWStr)]
		public string ProgressTitle;
	}
}
