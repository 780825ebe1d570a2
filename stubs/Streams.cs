// Stand-in for the MSVC C++ stream library (iostream.h/fstream.h): ostream operator<< (op_LeftShift) and flush
// (flushStream); ofstream constructor (initOfstream), open, close, destructor (destroyOfstream); ifstream constructor
// (initIfstream), open, close, destructor (destroyIfstream); istream get, get/getline into a buffer (get, 4 args),
// operator>> of int and of a word (op_RightShift); ios destructor (destroyIos); the lock calls _mtlock/_mtunlock;
// `cout` on stdout. Files are the FILE objects of Crt.cs.
//
// Layout (byte offsets), as the code reads it:
//   ostream/ofstream (88): +0 unused, +4 float used (op_LeftShift float), +8 ios.
//   istream/ifstream (92): +0 unused, +4 getline flag (1: get with a buffer also takes the delimiter; cleared by it),
//                          +8 unused, +12 ios.
//   ios (80): +4 _iobuf* of the open file (0 while closed), +8 state (eof 1, fail 2, bad 4), +40 precision of
//             doubles (6), +52 lock flag (-1: lockStream/unlockStream lock), +56 critical section (+0 owner thread,
//             +4 depth).
// The destructors (destroyOfstream, destroyIfstream, destroyIos) take the ios pointer, as destroyOfstreamAndIos and
// destroyIfstreamAndIos pass it.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

internal unsafe partial class Module
{
    private static ostream* coutStream;

    public static ostream* cout
    {
        get
        {
            if (coutStream == null)
            {
                coutStream = (ostream*)initOfstream((ofstream*)malloc((uint)sizeof(ostream)), 1);
                *(int*)((nint)coutStream + 12) = (int)stdout;
            }

            return coutStream;
        }
    }

    private static void initIos(ios* self)
    {
        memset(self, 0, (uint)sizeof(ios));
        *(int*)((nint)self + 40) = 6;
        *(int*)((nint)self + 52) = -1;
    }

    private static void openStreamFile(ios* self, sbyte* name, sbyte* mode)
    {
        _iobuf* file = *(int*)((nint)self + 4) == 0 ? fopen(name, mode) : null;
        if (file == null)
        {
            *(int*)((nint)self + 8) |= 2;
        }
        else
        {
            *(int*)((nint)self + 4) = (int)file;
        }
    }

    // Closes the file if one is open; gives the state a close leaves (fail when nothing was open).
    private static int closeStreamFile(ios* self)
    {
        int file = *(int*)((nint)self + 4);
        if (file != 0)
        {
            fclose((_iobuf*)file);
            *(int*)((nint)self + 4) = 0;
        }

        return file != 0 ? 0 : 2;
    }

    private static ostream* writeBytes(ostream* self, ReadOnlySpan<byte> bytes)
    {
        int file = *(int*)((nint)self + 12);
        if (file == 0)
        {
            *(int*)((nint)self + 16) |= 4;
        }
        else
        {
            StreamOf((_iobuf*)file).Write(bytes);
        }

        return self;
    }

    private static ostream* writeText(ostream* self, string text) => writeBytes(self, Encoding.Latin1.GetBytes(text));

    public static unsafe partial ostream* op_LeftShift(ostream* p0, sbyte* p1) => writeBytes(p0, new ReadOnlySpan<byte>(p1, (int)strlen(p1)));

    public static unsafe partial ostream* op_LeftShift(ostream* p0, byte p1) => writeBytes(p0, new ReadOnlySpan<byte>(&p1, 1));

    public static unsafe partial ostream* op_LeftShift(ostream* p0, int p1) => writeText(p0, p1.ToString(CultureInfo.InvariantCulture));

    public static unsafe partial ostream* op_LeftShift(ostream* p0, uint p1) => writeText(p0, p1.ToString(CultureInfo.InvariantCulture));

    public static unsafe partial ostream* op_LeftShift(ostream* p0, double p1) => writeText(p0, p1.ToString("G" + *(int*)((nint)p0 + 48), CultureInfo.InvariantCulture).Replace('E', 'e'));

    public static unsafe partial ostream* flushStream(ostream* p0)
    {
        if (*(int*)((nint)p0 + 12) != 0)
        {
            StreamOf((_iobuf*)*(int*)((nint)p0 + 12)).Flush();
        }

        return p0;
    }

    public static unsafe partial ofstream* initOfstream(ofstream* p0, int p1)
    {
        *(int*)((nint)p0 + 4) = 0;
        if (p1 != 0)
        {
            initIos((ios*)((nint)p0 + 8));
        }

        return p0;
    }

    public static unsafe partial void open(ofstream* p0, sbyte* p1, int p2, int p3) => openStreamFile((ios*)((nint)p0 + 8), p1, (p2 & 8) != 0 ? cstr("a"u8) : cstr("w"u8));

    public static unsafe partial void close(ofstream* p0) => *(int*)((nint)p0 + 16) = closeStreamFile((ios*)((nint)p0 + 8));

    public static unsafe partial void destroyOfstream(ofstream* p0) => closeStreamFile((ios*)p0);

    public static unsafe partial void destroyIos(ios* p0) => closeStreamFile(p0);

    public static unsafe partial ifstream* initIfstream(ifstream* p0, int p1)
    {
        *(int*)((nint)p0 + 4) = 0;
        if (p1 != 0)
        {
            initIos((ios*)((nint)p0 + 12));
        }

        return p0;
    }

    public static unsafe partial void open(ifstream* p0, sbyte* p1, int p2, int p3) => openStreamFile((ios*)((nint)p0 + 12), p1, cstr("r"u8));

    public static unsafe partial void close(ifstream* p0) => *(int*)((nint)p0 + 20) = closeStreamFile((ios*)((nint)p0 + 12));

    public static unsafe partial void destroyIfstream(ifstream* p0) => closeStreamFile((ios*)p0);

    // The next character (-1 at the end, which sets eof); take 0 leaves it in the stream.
    private static int readChar(istream* self, int take)
    {
        int file = *(int*)((nint)self + 16);
        int c = file == 0 ? -1 : StreamOf((_iobuf*)file).ReadByte();
        if (c < 0)
        {
            *(int*)((nint)self + 20) |= 1;
        }
        else if (take == 0)
        {
            StreamOf((_iobuf*)file).Seek(-1, SeekOrigin.Current);
        }

        return c;
    }

    // 1 when the stream can be read (after skipping white space if asked); else sets fail and gives 0.
    private static int readyToRead(istream* self, int skipSpace)
    {
        while (*(int*)((nint)self + 20) == 0 && skipSpace != 0 && isspace(readChar(self, 0)) != 0)
        {
            readChar(self, 1);
        }

        if (*(int*)((nint)self + 20) != 0)
        {
            *(int*)((nint)self + 20) |= 2;
            return 0;
        }

        return 1;
    }

    public static unsafe partial istream* op_RightShift(istream* p0, int* p1)
    {
        StringBuilder text = new StringBuilder();
        int c;
        if (readyToRead(p0, 1) != 0)
        {
            while ((c = readChar(p0, 0)) >= 0 && (isdigit(c) != 0 || (c == '-' || c == '+') && text.Length == 0))
            {
                text.Append((char)readChar(p0, 1));
            }
        }

        if (int.TryParse(text.ToString(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int value))
        {
            *p1 = value;
        }
        else
        {
            *(int*)((nint)p0 + 20) |= 2;
        }

        return p0;
    }

    public static unsafe partial istream* op_RightShift(istream* p0, sbyte* p1)
    {
        int length = 0, c;
        if (readyToRead(p0, 1) != 0)
        {
            while ((c = readChar(p0, 0)) >= 0 && isspace(c) == 0)
            {
                p1[length++] = (sbyte)readChar(p0, 1);
            }
        }

        p1[length] = 0;
        return p0;
    }

    public static unsafe partial int get(istream* p0) => readyToRead(p0, 0) != 0 ? readChar(p0, 1) : -1;

    public static unsafe partial istream* get(istream* p0, sbyte* p1, int p2, int p3)
    {
        int length = 0, c = -1;
        if (readyToRead(p0, 0) != 0)
        {
            while (length < p2 - 1 && (c = readChar(p0, 0)) >= 0 && c != (byte)p3)
            {
                p1[length++] = (sbyte)readChar(p0, 1);
            }

            if (c == (byte)p3 && *(int*)((nint)p0 + 4) != 0)
            {
                readChar(p0, 1);
            }

            if (length == 0 && c < 0)
            {
                *(int*)((nint)p0 + 20) |= 2;
            }
        }

        p1[length] = 0;
        *(int*)((nint)p0 + 4) = 0;
        return p0;
    }

    public static unsafe partial void _mtlock(_CRT_CRITICAL_SECTION* p0)
    {
        int me = Environment.CurrentManagedThreadId;
        while (*(int*)p0 != me && Interlocked.CompareExchange(ref *(int*)p0, me, 0) != 0)
        {
            Thread.Yield();
        }

        *(int*)((nint)p0 + 4) += 1;
    }

    public static unsafe partial void _mtunlock(_CRT_CRITICAL_SECTION* p0)
    {
        *(int*)((nint)p0 + 4) -= 1;
        if (*(int*)((nint)p0 + 4) == 0)
        {
            Volatile.Write(ref *(int*)p0, 0);
        }
    }
}
