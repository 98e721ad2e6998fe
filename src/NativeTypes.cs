using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The native types of the engine as ILSpy shows C++/CLI classes: opaque, only their sizes; their
// fields are read by offset. tagMSG and tagWNDCLASSA have the 64-bit layout of stubs/win32.c.

[StructLayout(LayoutKind.Sequential, Size = 7148)]
[NativeCppClass]
internal struct Cc_industry
{
}

[StructLayout(LayoutKind.Sequential, Size = 9824)]
[NativeCppClass]
internal struct Ce_math
{
}

[StructLayout(LayoutKind.Sequential, Size = 315548)]
[NativeCppClass]
internal struct Ce_industry
{
}

[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
internal struct Cunit
{
}

[StructLayout(LayoutKind.Sequential, Size = 43076)]
[NativeCppClass]
internal struct Cu_industry
{
}

[StructLayout(LayoutKind.Sequential, Size = 2784)]
[NativeCppClass]
internal struct Clib_buffer
{
}

[StructLayout(LayoutKind.Sequential, Size = 3340)]
[NativeCppClass]
internal struct Cs_industry
{
}

[StructLayout(LayoutKind.Sequential, Size = 38480)]
[NativeCppClass]
internal struct Cf_industry
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Cenemypaturn2
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Cflashbrush
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Ck_industry
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Cliblist
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Copwall
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Crecorder
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct Ct_industry
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HDC__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HWND__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HINSTANCE__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HBRUSH__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HPEN__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HMENU__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HFONT__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HBITMAP__
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct tagPOINT
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct tagRECT
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct _BLENDFUNCTION
{
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct tagMSG
{
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct tagWNDCLASSA
{
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct _OVERLAPPED
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _SECURITY_ATTRIBUTES
{
}

[StructLayout(LayoutKind.Sequential, Size = 156)]
[NativeCppClass]
internal struct _devicemodeA
{
}
