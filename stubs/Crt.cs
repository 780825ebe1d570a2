// Stand-in for the C runtime's heap and FILE calls (malloc, realloc, free, new, delete, strdup,
// fopen, fclose, fgetc, fread, fwrite, stdin, stdout). The program keeps every pointer in a 32-bit int, so all
// of its memory comes from one arena mapped at a fixed address below 2^31; freed blocks are reused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

internal static unsafe class Arena
{
    [DllImport("libc")] private static extern void* mmap(void* addr, nuint length, int prot, int flags, int fd, nint offset);
    [DllImport("libc")] private static extern int munmap(void* addr, nuint length);

    private const int ProtReadWrite = 3, MapPrivateAnonymous = 0x22, MapShared = 0x01, MapNoReserve = 0x4000, MapFixedNoReplace = 0x100000;
    private const uint Size = 0x20000000;
    private static readonly object Lock = new object();
    private static readonly uint[] FreeLists = new uint[32];
    private static uint next, end;
    private static uint viewNext = 0x50000000;

    // Maps length bytes at a free address below 2^31: anonymous memory, or the file fd shares.
    public static byte* MapLow(uint length, int fd)
    {
        lock (Lock)
        {
            length = (length + 0xFFFFu) & ~0xFFFFu;
            for (; viewNext + length < 0x7F000000u; viewNext += 0x10000)
            {
                void* want = (void*)viewNext;
                void* got = fd < 0
                    ? mmap(want, length, ProtReadWrite, MapPrivateAnonymous | MapNoReserve | MapFixedNoReplace, -1, 0)
                    : mmap(want, length, ProtReadWrite, MapShared | MapFixedNoReplace, fd, 0);
                if (got == want)
                {
                    viewNext += length;
                    return (byte*)got;
                }

                if ((nint)got != -1)
                {
                    munmap(got, length);
                }
            }

            return null;
        }
    }

    public static void Unmap(void* address, uint length) => munmap(address, (length + 0xFFFFu) & ~0xFFFFu);

    public static void* Alloc(uint size)
    {
        lock (Lock)
        {
            if (end == 0)
            {
                for (uint at = 0x10000000; at < 0x50000000 && end == 0; at += 0x08000000)
                {
                    void* got = mmap((void*)at, Size, ProtReadWrite, MapPrivateAnonymous | MapNoReserve | MapFixedNoReplace, -1, 0);
                    if (got == (void*)at)
                    {
                        next = at;
                        end = at + Size;
                    }
                    else if ((nint)got != -1)
                    {
                        munmap(got, Size);
                    }
                }

                if (end == 0)
                {
                    throw new OutOfMemoryException("no room for the arena below 2^31");
                }
            }

            int sizeClass = 0;
            while ((16u << sizeClass) < size + 8u)
            {
                sizeClass++;
            }

            uint block = FreeLists[sizeClass];
            if (block != 0)
            {
                FreeLists[sizeClass] = *(uint*)block;
            }
            else
            {
                if (next + (16u << sizeClass) > end)
                {
                    // When the arena is full this throws OutOfMemoryException, where C malloc
                    // would return null.
                    throw new OutOfMemoryException("arena full");
                }

                block = next;
                next += 16u << sizeClass;
            }

            *(int*)block = sizeClass;
            // Every block is cleared here, so malloc, new and realloc in this stub hand out zeroed
            // memory, unlike the C runtime, where fresh malloc memory is indeterminate.
            NativeMemory.Clear((void*)(block + 8), (16u << sizeClass) - 8u);
            return (void*)(block + 8);
        }
    }

    public static uint Capacity(void* p) => (16u << *(int*)((byte*)p - 8)) - 8u;

    public static void Free(void* p)
    {
        if (p == null)
        {
            return;
        }

        lock (Lock)
        {
            uint block = (uint)(nint)p - 8;
            int sizeClass = *(int*)block;
            *(uint*)block = FreeLists[sizeClass];
            FreeLists[sizeClass] = block;
        }
    }
}

internal unsafe partial class Module
{
    private static readonly List<Stream> Files = new List<Stream> { null };
    private static _iobuf* stdinFile, stdoutFile;

    public static _iobuf* stdin => stdinFile != null ? stdinFile : (stdinFile = OpenStream(Console.OpenStandardInput()));

    public static _iobuf* stdout => stdoutFile != null ? stdoutFile : (stdoutFile = OpenStream(Console.OpenStandardOutput()));

    public static partial void* malloc(uint p0) => Arena.Alloc(p0);

    public static partial void free(void* p0) => Arena.Free(p0);

    public static partial void* @new(uint p0) => Arena.Alloc(p0);

    public static partial void delete(void* p0) => Arena.Free(p0);

    public static partial void* realloc(void* p0, uint p1)
    {
        if (p0 == null)
        {
            return Arena.Alloc(p1);
        }

        if (Arena.Capacity(p0) >= p1)
        {
            return p0;
        }

        void* grown = Arena.Alloc(p1);
        Buffer.MemoryCopy(p0, grown, p1, Arena.Capacity(p0));
        Arena.Free(p0);
        return grown;
    }

    public static partial sbyte* strdup(sbyte* p0)
    {
        uint length = strlen(p0) + 1;
        sbyte* copy = (sbyte*)Arena.Alloc(length);
        Buffer.MemoryCopy(p0, copy, length, length);
        return copy;
    }

    public static Stream StreamOf(_iobuf* file) => Files[*(int*)file];

    private static _iobuf* OpenStream(Stream stream)
    {
        lock (Files)
        {
            _iobuf* file = (_iobuf*)Arena.Alloc((uint)sizeof(_iobuf));
            *(int*)file = Files.Count;
            Files.Add(stream);
            return file;
        }
    }

    public static partial _iobuf* fopen(sbyte* p0, sbyte* p1)
    {
        string mode = new string(p1);
        // Mode "a+" pairs FileMode.Append with ReadWrite, which FileStream rejects with
        // ArgumentException, so this stub returns null where C fopen opens for reading and
        // appending; the b and t letters are ignored, and there is no newline translation as in
        // Windows text mode.
        FileMode fileMode = mode.Contains('w') ? FileMode.Create : mode.Contains('a') ? FileMode.Append : FileMode.Open;
        FileAccess access = mode.Contains('+') ? FileAccess.ReadWrite : mode.Contains('r') ? FileAccess.Read : FileAccess.Write;
        try
        {
            return OpenStream(new FileStream(new string(p0), fileMode, access, FileShare.ReadWrite));
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
        {
            return null;
        }
    }

    public static partial int fclose(_iobuf* p0)
    {
        lock (Files)
        {
            Files[*(int*)p0].Dispose();
            Files[*(int*)p0] = null;
        }

        Arena.Free(p0);
        // Always gives 0 here; C fclose gives EOF when the close fails.
        return 0;
    }

    public static partial int fgetc(_iobuf* p0) => StreamOf(p0).ReadByte();

    public static partial uint fread(void* p0, uint p1, uint p2, _iobuf* p3)
    {
        Span<byte> buffer = new Span<byte>(p0, (int)(p1 * p2));
        int total = 0, read;
        while (total < buffer.Length && (read = StreamOf(p3).Read(buffer.Slice(total))) > 0)
        {
            total += read;
        }

        return p1 == 0 ? 0 : (uint)total / p1;
    }

    public static partial uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3)
    {
        StreamOf(p3).Write(new ReadOnlySpan<byte>(p0, (int)(p1 * p2)));
        // Always reports all p2 items written, where C fwrite reports fewer after an error; a
        // failing stream throws instead.
        return p2;
    }
}
