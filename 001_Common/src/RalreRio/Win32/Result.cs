/*
 * Shared IntPtr values 1 and 0, named TRUE and FALSE, for Win32 interop results.
 */
using System;

namespace RalreRio.Win32
{
	internal static class Result
	{
		public static readonly IntPtr TRUE = new IntPtr(1);
		public static readonly IntPtr FALSE = new IntPtr(0);
	}

}
