/*
 * Fieldless structs that give only byte sizes; the real runtime, stream library and Windows types
 * declare named fields, and these declare none.
 */
using System.Runtime.InteropServices;

// Stand-in structs for the C runtime, the MSVC C++ stream library and the Windows API that the program names.
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct ios { }
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct ostream { }
[StructLayout(LayoutKind.Sequential, Size = 92)] internal struct istream { }
[StructLayout(LayoutKind.Sequential, Size = 88)] internal struct ofstream { }
[StructLayout(LayoutKind.Sequential, Size = 92)] internal struct ifstream { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _CRT_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct tm { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct stat { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size = 68)] internal struct _STARTUPINFOA { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _PROCESS_INFORMATION { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _s__ThrowInfo { }
