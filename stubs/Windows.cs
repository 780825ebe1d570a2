using System;

// Stand-in for the Windows calls the program makes (named shared memory, events, mutexes, INI settings).

internal unsafe partial class Module
{
    public static partial void* CreateEventA(_SECURITY_ATTRIBUTES* p0, int p1, int p2, sbyte* p3)
    {
        throw new NotImplementedException("CreateEventA");
    }

    public static partial void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4)
    {
        throw new NotImplementedException("MapViewOfFile");
    }

    public static partial void* CreateFileMappingA(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, sbyte* p5)
    {
        throw new NotImplementedException("CreateFileMappingA");
    }

    public static partial void* OpenEventA(uint p0, int p1, sbyte* p2)
    {
        throw new NotImplementedException("OpenEventA");
    }

    public static partial void* OpenMutexA(uint p0, int p1, sbyte* p2)
    {
        throw new NotImplementedException("OpenMutexA");
    }

    public static partial void* OpenFileMappingA(uint p0, int p1, sbyte* p2)
    {
        throw new NotImplementedException("OpenFileMappingA");
    }

    public static partial int UnmapViewOfFile(void* p0)
    {
        throw new NotImplementedException("UnmapViewOfFile");
    }

    public static partial int CloseHandle(void* p0)
    {
        throw new NotImplementedException("CloseHandle");
    }

    public static partial int ReleaseMutex(void* p0)
    {
        throw new NotImplementedException("ReleaseMutex");
    }

    public static partial uint GetLastError()
    {
        throw new NotImplementedException("GetLastError");
    }

    public static partial int SetEvent(void* p0)
    {
        throw new NotImplementedException("SetEvent");
    }

    public static partial int FlushViewOfFile(void* p0, uint p1)
    {
        throw new NotImplementedException("FlushViewOfFile");
    }

    public static partial uint WaitForSingleObject(void* p0, uint p1)
    {
        throw new NotImplementedException("WaitForSingleObject");
    }

    public static partial uint GetPrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5)
    {
        throw new NotImplementedException("GetPrivateProfileStringA");
    }

    public static partial uint GetPrivateProfileIntA(sbyte* p0, sbyte* p1, int p2, sbyte* p3)
    {
        throw new NotImplementedException("GetPrivateProfileIntA");
    }

    public static unsafe partial void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2)
    {
        throw new NotImplementedException("CreateMutexA");
    }

    public static unsafe partial int ResetEvent(void* p0)
    {
        throw new NotImplementedException("ResetEvent");
    }

    public static partial void Sleep(uint p0)
    {
        throw new NotImplementedException("Sleep");
    }
}
