// Stand-in for the Windows calls the program makes: named shared memory, events and mutexes that processes share
// (CreateFileMappingA, OpenFileMappingA, MapViewOfFile, UnmapViewOfFile, FlushViewOfFile, CreateEventA, OpenEventA,
// SetEvent, ResetEvent, CreateMutexA, OpenMutexA, ReleaseMutex, WaitForSingleObject, CloseHandle, GetLastError,
// Sleep) and the INI settings reader (GetPrivateProfileStringA, GetPrivateProfileIntA).
// A named object is the file /dev/shm/webshop-<name>: a mapping's bytes, or an event's state (+0 signalled,
// +4 manual reset) or a mutex's (+0 owner process<<32|thread, +8 depth). Every handle holds a shared flock on it, so
// a file nobody holds a lock on (its processes ended) counts as absent; the last handle closed removes the file.
// Waits poll every millisecond.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal unsafe sealed class KernelObject
{
    public int Fd = -1, Kind;
    public uint Size;
    public string Path;
    public byte* State;
}

internal unsafe partial class Module
{
    [DllImport("libc", EntryPoint = "open")] private static extern int openFd(string path, int flags, int mode);
    [DllImport("libc", EntryPoint = "close")] private static extern int closeFd(int fd);
    [DllImport("libc")] private static extern int flock(int fd, int operation);
    [DllImport("libc")] private static extern int ftruncate(int fd, long length);
    [DllImport("libc")] private static extern long lseek(int fd, long offset, int whence);

    private const int MappingObject = 0, EventObject = 1, MutexObject = 2;
    private static readonly List<KernelObject> Handles = new List<KernelObject> { null };
    private static readonly Dictionary<nint, uint> Views = new Dictionary<nint, uint>();
    [ThreadStatic] private static uint lastError;

    private static long mutexOwner => ((long)Environment.ProcessId << 32) | (uint)Environment.CurrentManagedThreadId;

    private static KernelObject objectOf(void* handle)
    {
        lock (Handles)
        {
            return (nint)handle > 0 && (nint)handle < Handles.Count ? Handles[(int)handle] : null;
        }
    }

    // Creates (lastError 0, or 183 when a live one was there) or opens (0 when there is none) a named object.
    private static void* namedObject(sbyte* name, int kind, uint size, bool create)
    {
        KernelObject entry = new KernelObject { Kind = kind, Size = size };
        bool fresh = true;
        if (name != null)
        {
            entry.Path = "/dev/shm/webshop-" + new string(name).Replace('/', '_');
            entry.Fd = openFd(entry.Path, create ? 0x42 : 2, 0x1B6);
            fresh = entry.Fd >= 0 && flock(entry.Fd, 6) == 0;
            if (entry.Fd < 0 || (fresh && !create))
            {
                closeFd(entry.Fd);
                lastError = 2;
                return null;
            }

            if (fresh)
            {
                ftruncate(entry.Fd, 0);
                ftruncate(entry.Fd, kind == MappingObject ? size : 16);
            }

            flock(entry.Fd, 1);
            entry.Size = (uint)lseek(entry.Fd, 0, 2);
        }

        entry.State = kind == MappingObject ? null : name == null ? (byte*)malloc(16) : Arena.MapLow(16, entry.Fd);
        lastError = create && !fresh ? 183u : 0u;
        lock (Handles)
        {
            int slot = Handles.IndexOf(null, 1);
            if (slot < 0)
            {
                slot = Handles.Count;
                Handles.Add(entry);
            }

            Handles[slot] = entry;
            return (void*)slot;
        }
    }

    /// <summary>
    /// The file handle p0, the protection p2 and the high size word p3 are ignored, so a mapping
    /// here is always shared memory of p4 bytes and never backed by an open file.
    /// </summary>
    public static partial void* CreateFileMappingA(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4, sbyte* p5) => namedObject(p5, MappingObject, p4, true);

    public static partial void* OpenFileMappingA(uint p0, int p1, sbyte* p2) => namedObject(p2, MappingObject, 0, false);

    public static partial void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4)
    {
        KernelObject mapping = objectOf(p0);
        if (mapping == null)
        {
            return null;
        }

        uint length = p4 != 0 ? p4 : mapping.Size;
        // An unnamed mapping keeps Fd -1, so each view is fresh private anonymous memory, while on
        // Windows every view of one mapping shares its pages; the access in p1 and the offset in
        // p2 and p3 are ignored.
        byte* view = Arena.MapLow(length, mapping.Fd);
        lock (Views)
        {
            Views[(nint)view] = length;
        }

        return view;
    }

    public static partial int UnmapViewOfFile(void* p0)
    {
        lock (Views)
        {
            if (!Views.Remove((nint)p0, out uint length))
            {
                return 0;
            }

            Arena.Unmap(p0, length);
            return 1;
        }
    }

    public static partial void* CreateEventA(_SECURITY_ATTRIBUTES* p0, int p1, int p2, sbyte* p3)
    {
        void* handle = namedObject(p3, EventObject, 0, true);
        if (lastError == 0)
        {
            *(int*)objectOf(handle).State = p2 != 0 ? 1 : 0;
            *(int*)(objectOf(handle).State + 4) = p1;
        }

        return handle;
    }

    public static partial void* OpenEventA(uint p0, int p1, sbyte* p2) => namedObject(p2, EventObject, 0, false);

    public static partial int SetEvent(void* p0)
    {
        Volatile.Write(ref *(int*)objectOf(p0).State, 1);
        return 1;
    }

    public static unsafe partial void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2)
    {
        void* handle = namedObject(p2, MutexObject, 0, true);
        if (lastError == 0 && p1 != 0)
        {
            WaitForSingleObject(handle, 0);
        }

        return handle;
    }

    public static partial void* OpenMutexA(uint p0, int p1, sbyte* p2) => namedObject(p2, MutexObject, 0, false);

    public static partial int ReleaseMutex(void* p0)
    {
        byte* state = objectOf(p0).State;
        if (*(long*)state != mutexOwner)
        {
            // Release by a non-owner gives 0 without setting lastError, where Windows sets
            // ERROR_NOT_OWNER.
            return 0;
        }

        *(int*)(state + 8) -= 1;
        if (*(int*)(state + 8) == 0)
        {
            Volatile.Write(ref *(long*)state, 0);
        }

        return 1;
    }

    // Takes a signalled event (an auto-reset one resets) or a mutex that is free, ours, or left by an ended process.
    private static bool takeObject(KernelObject entry)
    {
        int* state = (int*)entry.State;
        if (entry.Kind == EventObject)
        {
            return state[1] != 0 ? Volatile.Read(ref state[0]) != 0 : Interlocked.CompareExchange(ref state[0], 0, 1) == 1;
        }

        long me = mutexOwner;
        long owner = Interlocked.CompareExchange(ref *(long*)state, me, 0);
        // A mutex left by an ended process is taken over and the wait returns 0, where Windows
        // returns WAIT_ABANDONED.
        if (owner != 0 && owner != me && !Directory.Exists("/proc/" + (owner >> 32)))
        {
            owner = Interlocked.CompareExchange(ref *(long*)state, me, owner) == owner ? 0 : owner;
        }

        if (owner != 0 && owner != me)
        {
            return false;
        }

        state[2] = owner == 0 ? 1 : state[2] + 1;
        return true;
    }

    public static partial uint WaitForSingleObject(void* p0, uint p1)
    {
        KernelObject entry = objectOf(p0);
        long start = Environment.TickCount64;
        while (!takeObject(entry))
        {
            if (p1 != 0xFFFFFFFFu && Environment.TickCount64 - start >= p1)
            {
                return 258;
            }

            Thread.Sleep(1);
        }

        return 0;
    }

    public static partial int CloseHandle(void* p0)
    {
        KernelObject entry = objectOf(p0);
        if (entry == null)
        {
            return 0;
        }

        if (entry.Fd < 0)
        {
            free(entry.State);
        }
        else
        {
            if (entry.State != null)
            {
                Arena.Unmap(entry.State, 16);
            }

            if (flock(entry.Fd, 6) == 0)
            {
                File.Delete(entry.Path);
            }

            closeFd(entry.Fd);
        }

        lock (Handles)
        {
            Handles[(int)p0] = null;
        }

        return 1;
    }

    public static partial uint GetLastError() => lastError;

    public static partial uint GetPrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5)
    {
        string value = p2 != null ? new string(p2) : "", path = new string(p5), section = null;
        // A null section or key becomes an empty string, so nothing is enumerated, unlike Windows,
        // which then returns the names; a relative path is opened from the working directory, not
        // the Windows directory, and quotation marks around a value are kept, where Windows drops
        // them.
        string wantedSection = new string(p0), wantedKey = new string(p1);
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path, Encoding.Latin1))
            {
                string text = line.Trim();
                int equals = text.IndexOf('=');
                if (text.StartsWith('[') && text.EndsWith(']'))
                {
                    section = text.Substring(1, text.Length - 2).Trim();
                }
                else if (equals > 0 && !text.StartsWith(';') && string.Equals(section, wantedSection, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(text.Substring(0, equals).Trim(), wantedKey, StringComparison.OrdinalIgnoreCase))
                {
                    value = text.Substring(equals + 1).Trim();
                    break;
                }
            }
        }

        int length = Math.Min(value.Length, (int)p4 - 1);
        Encoding.Latin1.GetBytes(value.AsSpan(0, length), new Span<byte>(p3, length));
        p3[length] = 0;
        return (uint)length;
    }

    public static partial uint GetPrivateProfileIntA(sbyte* p0, sbyte* p1, int p2, sbyte* p3)
    {
        sbyte* text = stackalloc sbyte[32];
        return GetPrivateProfileStringA(p0, p1, null, text, 32, p3) > 0 ? (uint)atoi(text) : (uint)p2;
    }
}
