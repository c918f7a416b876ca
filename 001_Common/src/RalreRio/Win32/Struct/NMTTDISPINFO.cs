/*
 * Managed mirror of the Win32 tooltip display-info notification, laid out field by field with ANSI
 * text. Its IntPtr fields take 4 or 8 bytes depending on process bitness.
 */
using System;
using System.Runtime.InteropServices;

namespace RalreRio.Win32.Struct
{
	//  member alignment = 1
	
	//  Memory Align = 32 & 64
	[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
	internal struct NMTTDISPINFO
	{
		// member alignment = 1
		
		//  Memory Align = 32 & 64
		internal NMHDR hdr;
		internal IntPtr lpszText;	// 64bit = 8byte
		internal IntPtr szText;
		internal IntPtr hinst;
		internal int uFlags;
		internal IntPtr lParam;


		internal NMTTDISPINFO(int flags)
		{
			hdr = new NMHDR(0);
			lpszText = IntPtr.Zero;
			szText = IntPtr.Zero;
			hinst = IntPtr.Zero;
			uFlags = 0;
			lParam = IntPtr.Zero;
		}
	}
}
