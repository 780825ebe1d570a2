internal partial class Module
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* op_LeftShift(ostream* p0, sbyte* p1);
    /// <summary>
    /// Converts the seconds count at p0 into broken-down UTC time; the C runtime returns a pointer
    /// to its own static tm, which the next call overwrites.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe tm* gmtime(int* p0);
    /// <summary>
    /// Returns the current calendar time in seconds and, when p0 is not null, also stores it there.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int time(int* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* op_LeftShift(ostream* p0, byte p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* flushStream(ostream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* op_LeftShift(ostream* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void close(ofstream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void open(ofstream* p0, sbyte* p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ofstream* initOfstream(ofstream* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void destroyIos(ios* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void destroyOfstream(ofstream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* op_LeftShift(ostream* p0, double p1);
    /// <summary>
    /// Bound to strcasecmp, so it compares two NUL-terminated strings without regard to ASCII case
    /// and returns negative, zero or positive as strcmp does.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "strcasecmp")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);
    /// <summary>
    /// Returns nonzero for the C whitespace characters (space, tab, newline, vertical tab, form
    /// feed, carriage return) in the default locale; getFactorEntry and findZoneRow use it to
    /// separate tokens.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int isspace(int p0);
    /// <summary>
    /// Win32 process creation with ANSI strings; returns nonzero on success and fills the process
    /// information block passed as p9.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CreateProcessA(sbyte* p0, sbyte* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, sbyte* p7, _STARTUPINFOA* p8, _PROCESS_INFORMATION* p9);
    /// <summary>
    /// Maps a lowercase letter to uppercase and returns other values unchanged; isLike compares
    /// both strings through it to ignore case.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int toupper(int p0);
    /// <summary>
    /// Returns a pointer to the first occurrence of p1 in p0, or null; getDistinctCharacterCount
    /// relies on the null result to detect a character it has not seen yet.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* strchr(sbyte* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* op_LeftShift(ostream* p0, uint p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ostream* op_LeftShift(ostream* p0, void* p1);
    /// <summary>
    /// Puts the event back into the nonsignaled state; returns nonzero on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ResetEvent(void* p0);
    /// <summary>
    /// Ends the thread behind the handle immediately with exit code p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int TerminateThread(void* p0, uint p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ostream* bqy(ostream* p0, int p1);
    /// <summary>
    /// Bound to __errno_location, which returns the address of the calling thread's errno value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "__errno_location")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int* _errno();
    /// <summary>
    /// Renames the file p0 to p1; returns 0 on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int rename(sbyte* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void close(ifstream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial int get(istream* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int bqt(istream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial istream* op_RightShift(istream* p0, int* p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe istream* bqz(istream* p0, int* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial istream* op_RightShift(istream* p0, sbyte* p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe istream* bra(istream* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void open(ifstream* p0, sbyte* p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ifstream* initIfstream(ifstream* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void destroyIfstream(ifstream* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int __CxxQueryExceptionSize();
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxDetectRethrow(void* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    /// <summary>
    /// Suspends the calling thread for p0 milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void Sleep(uint p0);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe istream* op_RightShift(istream* p0, float* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial istream* get(istream* p0, sbyte* p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void _mtlock(_CRT_CRITICAL_SECTION* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void _mtunlock(_CRT_CRITICAL_SECTION* p0);
    /// <summary>
    /// Copies p2 bytes from p1 to p0; the two regions must not overlap.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);
    /// <summary>
    /// Double-precision power from the math library; findObjectByOidText uses it for the weight of
    /// the first digit.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libm.so.6")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern double pow(double p0, double p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    /// <summary>
    /// Appends p1 to the end of p0; p0 must have room for both strings and the terminator.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

    /// <summary>
    /// args keeps the argument text pointer at offset 0 and the argument count at offset 4;
    /// findArgumentIndex bounds its search with this count.
    /// </summary>
    public static unsafe int getCount(args* self)
    {
        int count = *(int*)((nint)self + 4);
        return count;
    }

    /// <summary>
    /// The pointer is stored as a 32-bit value at offset 0, so this layout assumes 32-bit
    /// addresses, as do all the struct accessors below.
    /// </summary>
    public static unsafe sbyte* getArgumentString(args* self)
    {
        int list = *(int*)self;
        return (sbyte*)list;
    }

    /// <summary>
    /// Masks the stream state word at offset 8 with 6, keeping the bits with values 2 and 4; the
    /// result is nonzero when either is set.
    /// </summary>
    public static unsafe int fail(ios* self)
    {
        int state = *(int*)((nint)self + 8) & 6;
        return state;
    }

    /// <summary>
    /// Writes one signed character by reinterpreting it as a byte and using the byte overload, so a
    /// negative value goes out as the matching byte above 127.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ostream* op_LeftShift(ostream* self, sbyte value)
    {
        return op_LeftShift(self, (byte)value);
    }

    public static unsafe ostream* flush(ostream* _outs)
    {
        return flushStream(_outs);
    }

    /// <summary>
    /// The length field sits at offset 256, right after the 255-byte name area that initHTMLObject
    /// clears.
    /// </summary>
    public static unsafe int getLength(HTMLObject* self)
    {
        int length = *(int*)((nint)self + 256);
        return length;
    }

    /// <summary>
    /// The cont argument is ignored; getShops always receives 1 as its continuation flag.
    /// </summary>
    public static unsafe void getShopsCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        getShops(argLst, w, db, ini, transName, 1);
    }

    /// <summary>
    /// Same wrapper pattern: cont is ignored and visitShop is always called with 1.
    /// </summary>
    public static unsafe void visitShopCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        visitShop(argLst, w, db, ini, transName, 1);
    }

    /// <summary>
    /// Destroys the object, which frees its template text, and releases the object's own memory
    /// only when bit 0 of flags is set; with flags 0 the storage stays where it is. Returns self
    /// either way.
    /// </summary>
    public static unsafe void* deleteHTMLObject(HTMLObject* self, uint flags)
    {
        destroyHTMLObject(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// The cont argument is ignored; getProduct always receives 1.
    /// </summary>
    public static unsafe void getProductCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        getProduct(argLst, w, db, ini, transName, 1);
    }

    /// <summary>
    /// The cont argument is ignored; getProductbyCategory always receives 1.
    /// </summary>
    public static unsafe void getProductbyCategoryCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        getProductbyCategory(argLst, w, db, ini, transName, 1);
    }

    /// <summary>
    /// destroyCollection does nothing, so the only effect is the optional delete when bit 0 of
    /// flags is set; destroyChain passes 0 and deleteSetWithContents passes 1.
    /// </summary>
    public static unsafe void* deleteCollection(collection* self, uint flags)
    {
        destroyCollection(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Both teardown steps work on the subobject at offset 8 of the ofstream: first the file stream
    /// part, then the ios part.
    /// </summary>
    public static unsafe void destroyOfstreamAndIos(ofstream* self)
    {
        destroyOfstream((ofstream*)((nint)self + 8));
        destroyIos((ios*)((nint)self + 8));
    }

    /// <summary>
    /// The type pointer sits at offset 8, set by the three-argument initObject; the default
    /// initObject leaves it 0.
    /// </summary>
    public static unsafe type* getType(@object* self)
    {
        int objectType = *(int*)((nint)self + 8);
        return (type*)objectType;
    }

    /// <summary>
    /// Depth is the number of dots parseReference recorded at offset 912, which is one less than
    /// the number of parts before the end slot.
    /// </summary>
    public static unsafe int getDepth(HTMLOdbReference* self)
    {
        int depth = *(int*)((nint)self + 912);
        return depth;
    }

    /// <summary>
    /// Empty reference: every field is cleared by the one-argument parseReference.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLOdbReference* initHTMLOdbReference(HTMLOdbReference* self)
    {
        parseReference(self);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLOdbReference* initHTMLOdbReference(HTMLOdbReference* self, sbyte* @ref)
    {
        parseReference(self, @ref);
        return self;
    }

    /// <summary>
    /// Resets every field: the 255-byte copy of the reference at 0, the 25 part pointers at 256
    /// (100 bytes), the 255-byte type name at 656 and the depth at 912. Always returns 1.
    /// </summary>
    public static unsafe int parseReference(HTMLOdbReference* self)
    {
        memset((void*)self, 0, 255u);
        memset((void*)((nint)self + 656), 0, 255u);
        memset((void*)((nint)self + 256), 0, 100u);
        *(int*)((nint)self + 912) = 0;
        return 1;
    }

    /// <summary>
    /// Splits a reference such as [Type.attr] into pointers into its own copy of the text. Slot 0
    /// points at the first character, each later slot at the character just before a dot, and a
    /// final slot at the end of the copy. Example "[Shop.name]": the '[' is skipped, the copy is
    /// "Shop.name]", slot 0 is offset 0, slot 1 is offset 3 (the 'p' before the dot), depth becomes
    /// 1, the scan stops at ']' and the end slot is offset 10.
    /// </summary>
    public static unsafe int parseReference(HTMLOdbReference* self, sbyte* @ref)
    {
        int partCount;
        int pos = 0;
        partCount = 0;
        int result;
        // Null and empty input fall back to the full reset and return its 1.
        if (@ref == null || strlen(@ref) == 0u)
        {
            result = parseReference(self);
        }
        else
        {
            // A leading '[' (91) is skipped so the copy starts at the type name.
            if (*@ref == 91)
            {
                @ref = (sbyte*)((nint)@ref + 1);
            }

            // Clearing first removes parts and names left over from an earlier parse of this
            // object.
            parseReference(self);
            strncpy((sbyte*)self, @ref, 255u);
            // The scan ends at the terminator, at the first ']' (93), or after 255 characters.
            while (pos < 255 && *(sbyte*)((nint)self + pos) != 0 && *(sbyte*)((nint)self + pos) != 93)
            {
                // A dot (46) records the address of the character before it. Recording stops once
                // partCount reaches 24, so with slot 0 and the end slot at most 25 slots, the
                // capacity at 256, are written; a dot at position 0 is never recorded.
                if (*(sbyte*)((nint)self + pos) == 46 && pos > 0 && partCount < 24)
                {
                    *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + (pos - 1));
                    partCount = partCount + 1;
                    *(int*)((nint)self + 912) = *(int*)((nint)self + 912) + 1;
                }

                // Only on the very first character: slot 0 marks the start of the copy.
                if (partCount == 0 && pos == 0)
                {
                    *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + pos);
                    partCount = partCount + 1;
                }

                pos = pos + 1;
            }

            *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + (int)strlen((sbyte*)self));
            // The end slot stored just above points at the terminator of the whole copy, past any
            // ']' that stopped the scan; getAttribute uses it as the upper bound of the last part.
            partCount = partCount + 1;
            // The type name is the first part, slot 1 minus slot 0 plus 1 bytes. For "Shop.name]"
            // that is 3 - 0 + 1 = 4 bytes, "Shop". Without a dot, as in "Shop]", slot 1 is the end
            // slot at offset 5, so 6 bytes are copied and the trailing ']' is removed below.
            memset((void*)((nint)self + 656), 0, 255u);
            strncpy((sbyte*)((nint)self + 656), (sbyte*)self, (uint)(*(int*)((nint)self + 260) - *(int*)((nint)self + 256) + 1));
            // Drops a closing ']' that was copied with a dotless reference.
            if (*(sbyte*)((nint)self + 656 + (int)(strlen((sbyte*)((nint)self + 656)) - 1u)) == 93)
            {
                *(sbyte*)((nint)self + 656 + (int)(strlen((sbyte*)((nint)self + 656)) - 1u)) = 0;
            }

            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Copies part i of the last parsed reference into attr and returns its length, or 0 for a null
    /// attr, an i outside 0 to 23, or an unset bounding slot. The copy starts two bytes past slot
    /// i, skipping the character before the dot and the dot. Example "Shop.name]" and i = 1: slot 1
    /// is offset 3, slot 2 offset 10, so 7 bytes are cleared, up to 6 copied from offset 5
    /// ("name]"), and the ']' dropped, returning 4.
    /// </summary>
    public static unsafe int getAttribute(HTMLOdbReference* self, int i, sbyte* attr)
    {
        int length;
        if (attr == null)
        {
            length = 0;
        }
        else if (i < 0 || i + 1 >= 25 || *(int*)((nint)self + 256 + i * 4) == 0 || *(int*)((nint)self + 256 + (i + 1) * 4) == 0)
        {
            length = 0;
        }
        else
        {
            // attr must hold at least slot(i+1) - slot(i) bytes; clearing that many first leaves
            // the shorter copy terminated.
            memset((void*)attr, 0, (uint)(*(int*)((nint)self + 256 + (i + 1) * 4) - *(int*)((nint)self + 256 + i * 4)));
            strncpy(attr, (sbyte*)(*(int*)((nint)self + 256 + i * 4) + 2), (uint)(*(int*)((nint)self + 256 + (i + 1) * 4) - *(int*)((nint)self + 256 + i * 4) - 1));
            // The last part carries the closing ']' of the reference, which is removed here.
            if (*(sbyte*)((nint)attr + (int)(strlen(attr) - 1u)) == 93)
            {
                *(sbyte*)((nint)attr + (int)(strlen(attr) - 1u)) = 0;
            }

            length = (int)strlen(attr);
        }

        return length;
    }

    /// <summary>
    /// Copies the type name found by parseReference into tp, which needs room for up to 255
    /// characters plus terminator, and returns its length; a null tp returns 0.
    /// </summary>
    public static unsafe int getTypeName(HTMLOdbReference* self, sbyte* tp)
    {
        int length;
        if (tp == null)
        {
            length = 0;
        }
        else
        {
            length = (int)strlen(strcpy(tp, (sbyte*)((nint)self + 656)));
        }

        return length;
    }

    /// <summary>
    /// Clears the 255-byte name area and zeroes the length at 256, the text pointer at 260 and the
    /// two cursors at 264 and 268, which start equal to the text pointer.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLObject* initHTMLObject(HTMLObject* self)
    {
        memset((void*)self, 0, 255u);
        *(int*)((nint)self + 256) = 0;
        *(int*)((nint)self + 260) = 0;
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
        return self;
    }

    /// <summary>
    /// Same reset as the default constructor, then a template is loaded only when fnm is not null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLObject* initHTMLObject(HTMLObject* self, sbyte* fnm)
    {
        memset((void*)self, 0, 255u);
        *(int*)((nint)self + 256) = 0;
        *(int*)((nint)self + 260) = 0;
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
        if (fnm != null)
        {
            loadTemplate(self, fnm);
        }

        return self;
    }

    /// <summary>
    /// Points both cursors back at the start of the loaded text so a later pass starts over; with
    /// no text loaded both become 0.
    /// </summary>
    public static unsafe void resetRepeatPart(HTMLObject* self)
    {
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
    }

    /// <summary>
    /// Teardown is the one-argument loadTemplate, which frees the text buffer and clears the
    /// fields.
    /// </summary>
    public static unsafe void destroyHTMLObject(HTMLObject* self)
    {
        loadTemplate(self);
    }

    /// <summary>
    /// Releases the current template: frees the buffer at 260 if any, zeroes the text pointer and
    /// length, clears the name area and sets both cursors to the now-null text. A second call finds
    /// the pointer 0 and frees nothing. Always returns 1.
    /// </summary>
    public static unsafe int loadTemplate(HTMLObject* self)
    {
        if (*(int*)((nint)self + 260) != 0)
        {
            free((void*)*(int*)((nint)self + 260));
            *(int*)((nint)self + 260) = 0;
            *(int*)((nint)self + 256) = 0;
        }

        memset((void*)self, 0, 255u);
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
        return 1;
    }

    /// <summary>
    /// Takes ownership of text: the old buffer is freed and text becomes the buffer, with both
    /// cursors at its start. text must come from malloc or a related allocator, since a later
    /// replaceText or loadTemplate passes it to free. The name area's first byte is cleared and
    /// strlen(text) returned; the length field at 256 is left unchanged. A null text changes
    /// nothing and returns 0.
    /// </summary>
    public static unsafe int replaceText(HTMLObject* self, sbyte* text)
    {
        int length = 0;
        if (text != null)
        {
            *(sbyte*)self = 0;
            length = (int)strlen(text);
            if (*(int*)((nint)self + 260) != 0)
            {
                free((void*)*(int*)((nint)self + 260));
            }

            *(int*)((nint)self + 260) = (int)text;
            *(int*)((nint)self + 268) = (int)text;
            *(int*)((nint)self + 264) = (int)text;
        }

        return length;
    }

    /// <summary>
    /// Zeroes the four 32-bit fields: text pointer at 0, count at 4 and the fields at 8 and 12.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe args* initArgs(args* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Same zeroing first, so parseArguments starts from an empty argument set.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe args* initArgs(args* self, sbyte* argstring)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        parseArguments(self, argstring);
        return self;
    }

    /// <summary>
    /// Linear strcmp search over getArgument(self, 0 .. count-1); returns the index of the first
    /// exact match, or -1 for a null arg or no match. Example: arguments a, b, c and arg "b": index
    /// 1 matches, found is set, index is bumped to 2 before the loop test stops, and 2 - 1 = 1 is
    /// returned.
    /// </summary>
    public static unsafe int findArgumentIndex(args* self, sbyte* arg)
    {
        int index = 0;
        int found;
        int count = 0;
        found = 0;
        int result;
        if (arg == null)
        {
            result = -1;
        }
        else
        {
            count = getCount(self);
            while (index < count && found == 0)
            {
                if (strcmp(arg, getArgument(self, index)) == 0)
                {
                    found = 1;
                }

                index = index + 1;
            }

            if (found == 0)
            {
                result = -1;
            }
            else
            {
                result = index - 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Sets the 32-bit field at offset 4 of the stream to 1, then widens the value and uses the
    /// double overload.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ostream* op_LeftShift(ostream* self, float value)
    {
        *(int*)((nint)self + 4) = 1;
        return op_LeftShift(self, (double)value);
    }

    /// <summary>
    /// A rule holds its priority at 0, an int at 4, 32 bytes at 8, a 10 by 10 grid of string
    /// pointers at 40 (row r, column c at 40 + r*40 + c*4) and 10 more pointers at 440. Everything
    /// starts zeroed so destroyRule frees only pointers that were actually set.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe rule* initRule(rule* self)
    {
        int column;
        int row = 0;
        column = 0;
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        memset((void*)((nint)self + 8), 0, 32u);
        while (row < 10)
        {
            column = 0;
            while (column < 10)
            {
                *(int*)((nint)self + 40 + row * 40 + column * 4) = 0;
                column = column + 1;
            }

            row = row + 1;
        }

        column = 0;
        while (column < 10)
        {
            *(int*)((nint)self + 440 + column * 4) = 0;
            column = column + 1;
        }

        return self;
    }

    /// <summary>
    /// Frees every non-null pointer in the grid and in the row of 10 at 440, so the rule owns these
    /// strings and each must be a heap allocation or null. The pointers keep their old values
    /// afterwards.
    /// </summary>
    public static unsafe void destroyRule(rule* self)
    {
        int column;
        int row = 0;
        column = 0;
        while (row < 10)
        {
            column = 0;
            while (column < 10)
            {
                if (*(int*)((nint)self + 40 + row * 40 + column * 4) != 0)
                {
                    free((void*)*(int*)((nint)self + 40 + row * 40 + column * 4));
                }

                column = column + 1;
            }

            row = row + 1;
        }

        column = 0;
        while (column < 10)
        {
            if (*(int*)((nint)self + 440 + column * 4) != 0)
            {
                free((void*)*(int*)((nint)self + 440 + column * 4));
            }

            column = column + 1;
        }
    }

    /// <summary>
    /// The priority is the first field; findBestApplicableRule compares it.
    /// </summary>
    public static unsafe int getPriority(rule* self)
    {
        int priority = *(int*)self;
        return priority;
    }

    /// <summary>
    /// rules is a null-terminated array of rule pointers; self is not used. Among rules
    /// isApplicable accepts, the one with the highest priority wins; because the best starts at 0
    /// and the test is strictly greater, a rule with priority 0 or below is never chosen, and on
    /// ties the earlier rule stays. Example priorities 3, 5, 5, all applicable: the first 5 is
    /// returned. Null when none qualifies.
    /// </summary>
    public static unsafe rule* findBestApplicableRule(rule* self, rule** rules, float weight, sbyte* zone1, sbyte* zone2, int nof, sbyte* merch, int noflineitems)
    {
        rule* candidate;
        int index, bestPriority;
        rule* best = null;
        index = 0;
        bestPriority = 0;
        candidate = (rule*)*(int*)((nint)rules + index * 4);
        while (candidate != null)
        {
            if (isApplicable(candidate, weight, zone1, zone2, nof, merch, noflineitems) != 0 && getPriority(candidate) > bestPriority)
            {
                best = candidate;
                bestPriority = getPriority(candidate);
            }

            index = index + 1;
            candidate = (rule*)*(int*)((nint)rules + index * 4);
        }

        return best;
    }

    /// <summary>
    /// No length limit is applied: nm must fit, terminator included, in the 129 bytes between
    /// offset 255 and the row count at 384.
    /// </summary>
    public static unsafe void setName(ShippingCost* self, sbyte* nm)
    {
        strcpy((sbyte*)((nint)self + 255), nm);
    }

    /// <summary>
    /// The column count at 388 is the highest column index getFactorEntry accepts.
    /// </summary>
    public static unsafe void setColumnCount(ShippingCost* self, int c)
    {
        *(int*)((nint)self + 388) = c;
    }

    /// <summary>
    /// Stores a heap copy of c at offset 392, replacing the pointer already there.
    /// </summary>
    public static unsafe void ayr(ShippingCost* self, sbyte* c)
    {
        *(int*)((nint)self + 392) = (int)strdup(c);
    }

    /// <summary>
    /// Appends a heap copy of the row to the pointer array at 396 and increments the row count at
    /// 384. findZoneRow and getFactorEntry number rows from 1, so the first row added is row 1.
    /// </summary>
    public static unsafe void addFactorRow(ShippingCost* self, sbyte* c)
    {
        *(int*)((nint)self + 396 + *(int*)((nint)self + 384) * 4) = (int)strdup(c);
        *(int*)((nint)self + 384) = *(int*)((nint)self + 384) + 1;
    }

    public static unsafe sbyte* getName(ShippingCost* self)
    {
        nint name = (nint)self + 255;
        return (sbyte*)name;
    }

    public static unsafe int getFactorRowCount(ShippingCost* self)
    {
        int rowCount = *(int*)((nint)self + 384);
        return rowCount;
    }

    /// <summary>
    /// Stores b as a float at offset 2588.
    /// </summary>
    public static unsafe void ayv(ShippingCost* self, float b)
    {
        *(float*)((nint)self + 2588) = b;
    }

    /// <summary>
    /// Zeroes the file handle at 512 and the fields at 648 and 652; destroyPricelistParser closes
    /// any nonzero handle, so it must stay 0 or open.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PricelistParser* initPricelistParser(PricelistParser* self)
    {
        *(int*)((nint)self + 512) = 0;
        *(int*)((nint)self + 648) = 0;
        *(int*)((nint)self + 652) = 0;
        return self;
    }

    /// <summary>
    /// Closes the price list file if one is open; the ShippingCost set at 648 is not touched.
    /// </summary>
    public static unsafe void destroyPricelistParser(PricelistParser* self)
    {
        if (*(int*)((nint)self + 512) != 0)
        {
            fclose((_iobuf*)*(int*)((nint)self + 512));
        }
    }

    /// <summary>
    /// Records c at 648; nothing in the parser frees it.
    /// </summary>
    public static unsafe void setShippingCost(PricelistParser* self, ShippingCost* c)
    {
        *(int*)((nint)self + 648) = (int)c;
    }

    /// <summary>
    /// Copies at most 32 bytes; strncpy pads a shorter name with zeros, and a null n leaves the
    /// name as it was.
    /// </summary>
    public static unsafe void setName(ZipRange* self, sbyte* n)
    {
        if (n != null)
        {
            strncpy((sbyte*)self, n, 32u);
        }
    }

    /// <summary>
    /// Stores a heap copy of n at offset 32, which destroyZipRange frees; a null n leaves the field
    /// unchanged.
    /// </summary>
    public static unsafe void setRanges(ZipRange* self, sbyte* n)
    {
        if (n != null)
        {
            *(int*)((nint)self + 32) = (int)strdup(n);
        }
    }

    /// <summary>
    /// The ranges pointer must start at 0 because destroyZipRange frees any nonzero value.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ZipRange* initZipRange(ZipRange* self)
    {
        *(int*)((nint)self + 32) = 0;
        memset((void*)self, 0, 32u);
        return self;
    }

    public static unsafe void destroyZipRange(ZipRange* self)
    {
        if (*(int*)((nint)self + 32) != 0)
        {
            free((void*)*(int*)((nint)self + 32));
        }
    }

    /// <summary>
    /// Same teardown pattern: destroy first, then free the object's memory only when bit 0 of flags
    /// is set.
    /// </summary>
    public static unsafe void* deleteZipRange(ZipRange* self, uint flags)
    {
        destroyZipRange(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Frees the rule's strings via destroyRule, and the rule itself when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* deleteRule(rule* self, uint flags)
    {
        destroyRule(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Returns a pointer into stored row rowNum (counted from 1) at the start of token col (counted
    /// from 0), or null when the row or token does not exist or col exceeds the column count.
    /// Whitespace, '[' and ']' separate tokens. The pointer is not a copy and is not cut at the
    /// token's end. Example row "[a] 1.5 2.0", col 1, column count at least 1: '[' is skipped, "a]"
    /// is column 0, the space is skipped, and a pointer to "1.5 2.0" is returned.
    /// </summary>
    public static unsafe sbyte* getFactorEntry(ShippingCost* self, int rowNum, int col)
    {
        int pos = 0;
        sbyte* row;
        int length;
        int column = 0;
        length = 0;
        row = (sbyte*)*(int*)((nint)self + 396 + (rowNum - 1) * 4);
        sbyte* result = null;
        if (row != null && rowNum >= 0 && col >= 0 && col <= *(int*)((nint)self + 388))
        {
            length = (int)strlen(row);
            while (result == null && *(sbyte*)((nint)row + pos) != 0 && pos < length)
            {
                // Skips separators before the next token.
                while ((isspace(*(sbyte*)((nint)row + pos)) != 0 || *(sbyte*)((nint)row + pos) == 91 || *(sbyte*)((nint)row + pos) == 93) && pos < length)
                {
                    pos = pos + 1;
                }

                if (isspace(*(sbyte*)((nint)row + pos)) == 0 && pos < length)
                {
                    if (column == col)
                    {
                        result = (sbyte*)((nint)row + pos);
                    }
                    else
                    {
                        column = column + 1;
                        // Skips the rest of the current token; a ']' that closes it is consumed
                        // here too.
                        while ((isspace(*(sbyte*)((nint)row + pos)) == 0 || *(sbyte*)((nint)row + pos) == 93) && pos < length)
                        {
                            pos = pos + 1;
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Finds the first factor row whose leading token, after whitespace and brackets, begins with
    /// from, and returns its number counted from 1 (index is incremented before it is stored), as
    /// getFactorEntry expects; -1 when none. It compares strlen(from) bytes, so from = "A" also
    /// matches a row starting "AB".
    /// </summary>
    public static unsafe int findZoneRow(ShippingCost* self, sbyte* from)
    {
        int pos;
        sbyte* row;
        int index = 0;
        pos = 0;
        int length = 0;
        int result = -1;
        while (result == -1 && index < *(int*)((nint)self + 384))
        {
            row = (sbyte*)*(int*)((nint)self + 396 + index * 4);
            index = index + 1;
            pos = 0;
            if (row != null)
            {
                length = (int)strlen(row);
            }
            else
            {
                length = 0;
            }

            while ((isspace(*(sbyte*)((nint)row + pos)) != 0 || *(sbyte*)((nint)row + pos) == 91 || *(sbyte*)((nint)row + pos) == 93) && pos < length)
            {
                pos = pos + 1;
            }

            if (strncmp((sbyte*)((nint)row + pos), from, strlen(from)) == 0)
            {
                result = index;
            }
        }

        return result;
    }

    /// <summary>
    /// Returns -1 for a negative weight, an unknown origin or destination zone, nof below 1, a null
    /// merch, or when no rule is stored at 2592. Otherwise the best applicable rule is picked from
    /// the null-terminated rule array at 2592, the zone factor for the pair is looked up, and the
    /// rule's own getCost computes the result.
    /// </summary>
    public static unsafe float getCost(ShippingCost* self, float weight, sbyte* from, sbyte* to, int nof, sbyte* merch, int nolineitems)
    {
        sbyte* toZone, fromZone;
        float cost;
        rule* matchedRule = null;
        fromZone = findZone(self, from);
        toZone = findZone(self, to);
        float zoneFactor, result;
        if (weight < 0f || fromZone == null || toZone == null || nof < 1 || merch == null)
        {
            result = -1f;
        }
        else
        {
            if (*(int*)((nint)self + 2592) != 0)
            {
                // The array's first entry is passed as self, which findBestApplicableRule ignores;
                // the array itself starts at 2592.
                matchedRule = findBestApplicableRule((rule*)*(int*)((nint)self + 2592), (rule**)((nint)self + 2592), weight, fromZone, toZone, nof, merch, nolineitems);
                zoneFactor = getZoneFactor(self, fromZone, toZone);
                cost = getCost(matchedRule, weight, nof, zoneFactor, nolineitems);
            }
            else
            {
                cost = -1f;
            }

            result = cost;
        }

        return result;
    }

    /// <summary>
    /// Status lives at offset 72; initDatabaseTransaction sets it to 1.
    /// </summary>
    public static unsafe int getStatus(DatabaseTransaction* self)
    {
        int status = *(int*)((nint)self + 72);
        return status;
    }

    /// <summary>
    /// 64-byte name area cleared, id -1 at 64, no handler at 68, status 1 at 72.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe DatabaseTransaction* initDatabaseTransaction(DatabaseTransaction* self)
    {
        memset((void*)self, 0, 64u);
        *(int*)((nint)self + 64) = -1;
        *(int*)((nint)self + 68) = 0;
        *(int*)((nint)self + 72) = 1;
        return self;
    }

    public static unsafe void destroyDatabaseTransaction(DatabaseTransaction* self)
    {
    }

    /// <summary>
    /// The handler pointer at 68 is 0 until something sets it.
    /// </summary>
    public static unsafe void* getHandler(DatabaseTransaction* self)
    {
        int handler = *(int*)((nint)self + 68);
        return (void*)handler;
    }

    /// <summary>
    /// The name occupies the first 64 bytes, so the object's address is the name.
    /// </summary>
    public static unsafe sbyte* getName(DatabaseTransaction* self)
    {
        return (sbyte*)self;
    }

    /// <summary>
    /// The id at 64 is -1 until something assigns one.
    /// </summary>
    public static unsafe int getId(DatabaseTransaction* self)
    {
        int id = *(int*)((nint)self + 64);
        return id;
    }

    /// <summary>
    /// Clears 255 pointer slots (1020 bytes) and the count at 1020.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe Transactions* initTransactions(Transactions* self)
    {
        memset((void*)self, 0, 1020u);
        *(int*)((nint)self + 1020) = 0;
        return self;
    }

    /// <summary>
    /// Deletes each of the first count transactions with flag 1, which frees them; null slots are
    /// skipped. Slots and count keep their values afterwards.
    /// </summary>
    public static unsafe void destroyTransactions(Transactions* self)
    {
        int index = 0;
        while (index < *(int*)((nint)self + 1020))
        {
            DatabaseTransaction* transaction = (DatabaseTransaction*)*(int*)((nint)self + index * 4);
            if (transaction != null)
            {
                deleteDatabaseTransaction(transaction, 1u);
            }

            index = index + 1;
        }
    }

    /// <summary>
    /// destroyDatabaseTransaction does nothing, so this only frees the memory when bit 0 of flags
    /// is set.
    /// </summary>
    public static unsafe void* deleteDatabaseTransaction(DatabaseTransaction* self, uint flags)
    {
        destroyDatabaseTransaction(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Linear strcmp search by name over the first count slots; returns the status of the first
    /// match, or -1. Every slot below the count must hold a transaction, since getName is called on
    /// each.
    /// </summary>
    public static unsafe int getTransactionStatus(Transactions* self, sbyte* Nm)
    {
        int index = 0;
        while (index < *(int*)((nint)self + 1020) && strcmp(Nm, getName((DatabaseTransaction*)*(int*)((nint)self + index * 4))) != 0)
        {
            index = index + 1;
        }

        int result;
        if (index < *(int*)((nint)self + 1020))
        {
            result = getStatus((DatabaseTransaction*)*(int*)((nint)self + index * 4));
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Walks a collection chain, deleting from db the object each node holds and then freeing the
    /// node itself (flag 1). The next pointer is read before the node is deleted, so the walk never
    /// reads freed memory. Nodes with no object are freed too.
    /// </summary>
    public static unsafe void deleteSetWithContents(collection* mods, database* db)
    {
        collection* current = mods;
        while (current != null)
        {
            collection* node;
            @object* item = getObjectValue(current);
            if (item != null)
            {
                deleteObject(db, item);
            }

            collection* next = getNext(current);
            node = current;
            if (node != null)
            {
                deleteCollection(node, 1u);
            }

            current = next;
        }
    }

    /// <summary>
    /// 1 only when isCartModifier accepts src and src begins with all of ref, a prefix test of
    /// strlen(ref) bytes.
    /// </summary>
    public static unsafe int isCartModifierForOID(sbyte* src, sbyte* @ref)
    {
        int matches = 0;
        if (isCartModifier(src) != 0 && strncmp(src, @ref, strlen(@ref)) == 0)
        {
            matches = 1;
        }

        return matches;
    }

    /// <summary>
    /// Validation keeps no state, so construction only returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe Validation* initValidation(Validation* self)
    {
        return self;
    }

    public static unsafe void destroyValidation(Validation* self)
    {
    }

    /// <summary>
    /// Accepts a name whose longest vowel run is 1 to 3, longest consonant run 1 to 5, and which
    /// has at least 2 distinct characters, case counted. Example "Bob", taking o as its only vowel:
    /// vowel run 1, consonant run 1, 3 distinct characters, so 1. Four vowels in a row, or no
    /// consonant at all, give 0.
    /// </summary>
    public static unsafe int isPlausibleName(Validation* self, sbyte* nm)
    {
        int result;
        if (getLongestVowelRun(self, nm) > 3)
        {
            result = 0;
        }
        else if (getLongestVowelRun(self, nm) < 1)
        {
            result = 0;
        }
        else if (getLongestConsonantRun(self, nm) > 5)
        {
            result = 0;
        }
        else if (getLongestConsonantRun(self, nm) < 1)
        {
            result = 0;
        }
        else if (getDistinctCharacterCount(self, nm) < 2)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// A consonant is any alphabetic character that isVowel rejects; digits, spaces and punctuation
    /// are neither vowel nor consonant.
    /// </summary>
    public static unsafe int isConsonant(Validation* self, sbyte c)
    {
        int isOther;
        if (isVowel(self, c) == 0 && isalpha(c) != 0)
        {
            isOther = 1;
        }
        else
        {
            isOther = 0;
        }

        return isOther;
    }

    /// <summary>
    /// Counts consecutive vowels and resets only on a consonant, so characters that are neither,
    /// such as '-' or a space, neither extend nor break a run. Example "ea-u", taking e, a and u as
    /// vowels: e gives 1, a gives 2, '-' leaves it, u gives 3, so 3 is returned. Null returns 0.
    /// </summary>
    public static unsafe int getLongestVowelRun(Validation* self, sbyte* nm)
    {
        int run, pos, maxRun, length;
        maxRun = 0;
        run = 0;
        length = 0;
        pos = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            while (pos < length)
            {
                if (isVowel(self, *(sbyte*)((nint)nm + pos)) != 0)
                {
                    run = run + 1;
                }

                if (run > maxRun)
                {
                    maxRun = run;
                }

                if (isConsonant(self, *(sbyte*)((nint)nm + pos)) != 0 && run > 0)
                {
                    run = 0;
                }

                pos = pos + 1;
            }

            result = maxRun;
        }

        return result;
    }

    /// <summary>
    /// Mirror of the vowel count: consonants extend the run and only a vowel resets it. Example
    /// "st-r", taking s, t and r as consonants, yields 3, since '-' does not break the run. Null
    /// returns 0.
    /// </summary>
    public static unsafe int getLongestConsonantRun(Validation* self, sbyte* nm)
    {
        int run, pos, maxRun, length;
        maxRun = 0;
        run = 0;
        length = 0;
        pos = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            while (pos < length)
            {
                if (isConsonant(self, *(sbyte*)((nint)nm + pos)) != 0)
                {
                    run = run + 1;
                }

                if (run > maxRun)
                {
                    maxRun = run;
                }

                if (isVowel(self, *(sbyte*)((nint)nm + pos)) != 0 && run > 0)
                {
                    run = 0;
                }

                pos = pos + 1;
            }

            result = maxRun;
        }

        return result;
    }

    /// <summary>
    /// Builds, in a zeroed buffer the size of nm, the list of characters seen so far, appending
    /// each character strchr does not find; the result is that list's length. Case matters, so "Aa"
    /// counts 2. The list can never grow longer than nm, so the buffer always keeps its terminator.
    /// Example "aab": "a", then 'a' is found, then "ab", result 2. Null returns 0.
    /// </summary>
    public static unsafe int getDistinctCharacterCount(Validation* self, sbyte* nm)
    {
        sbyte* seen;
        int pos, length;
        int distinct = 0;
        pos = 0;
        length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            seen = strdup(nm);
            memset((void*)seen, 0, strlen(nm));
            while (pos < length)
            {
                sbyte* found = strchr(seen, *(sbyte*)((nint)nm + pos));
                if (found == null)
                {
                    *(sbyte*)((nint)seen + (int)strlen(seen)) = *(sbyte*)((nint)nm + pos);
                }

                pos = pos + 1;
            }

            distinct = (int)strlen(seen);
            free((void*)seen);
            result = distinct;
        }

        return result;
    }

    /// <summary>
    /// nm must not be null. Returns 1 at the first character isdigit accepts, 0 otherwise.
    /// </summary>
    public static unsafe int hasDigit(Validation* self, sbyte* nm)
    {
        int pos = 0;
        int length = 0;
        length = (int)strlen(nm);
        int result = 0;
        while (result == 0 && pos < length)
        {
            if (isdigit(*(sbyte*)((nint)nm + pos)) != 0)
            {
                result = 1;
            }

            pos = pos + 1;
        }

        return result;
    }

    /// <summary>
    /// nm must not be null. Returns 1 at the first character isalpha accepts, 0 otherwise.
    /// </summary>
    public static unsafe int hasLetter(Validation* self, sbyte* nm)
    {
        int pos = 0;
        int length = 0;
        length = (int)strlen(nm);
        int result = 0;
        while (result == 0 && pos < length)
        {
            if (isalpha(*(sbyte*)((nint)nm + pos)) != 0)
            {
                result = 1;
            }

            pos = pos + 1;
        }

        return result;
    }

    /// <summary>
    /// nm must not be null. Returns 1 at the first alphabetic character that is not '.' (46), 0
    /// otherwise.
    /// </summary>
    public static unsafe int hasLetterOtherThanDot(Validation* self, sbyte* nm)
    {
        int pos = 0;
        int length = 0;
        length = (int)strlen(nm);
        int result = 0;
        while (result == 0 && pos < length)
        {
            if (*(sbyte*)((nint)nm + pos) != 46 && isalpha(*(sbyte*)((nint)nm + pos)) != 0)
            {
                result = 1;
            }

            pos = pos + 1;
        }

        return result;
    }

    /// <summary>
    /// Result codes shared by the check methods: 1 passes, 0 a null input, 6 a length out of range,
    /// 7 a letter present, 12 too few distinct characters. Here the length must be 2 to 8. Example
    /// "11": length 2 and no letter, but one distinct character, so 12.
    /// </summary>
    public static unsafe int checkShortNumber(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            if (length < 2 || length > 8)
            {
                result = 6;
            }
            else if (hasLetter(self, nm) != 0)
            {
                result = 7;
            }
            else if (getDistinctCharacterCount(self, nm) < 2)
            {
                result = 12;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Null or empty input passes with 1. Otherwise separators are removed from nm in place, so the
    /// caller's buffer changes, and the rest must be 5 to 18 characters long, contain no letter and
    /// have at least 3 distinct characters.
    /// </summary>
    public static unsafe int checkPhoneNumber(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null || strlen(nm) < 1u)
        {
            result = 1;
        }
        else
        {
            removeSeparators(self, nm);
            length = (int)strlen(nm);
            if (length < 5 || length > 18)
            {
                result = 6;
            }
            else if (hasLetter(self, nm) != 0)
            {
                result = 7;
            }
            else if (getDistinctCharacterCount(self, nm) < 3)
            {
                result = 12;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Same rules as checkPhoneNumber, except that null gives 0 and an empty string reaches the
    /// length test and gives 6.
    /// </summary>
    public static unsafe int checkFaxNumber(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            removeSeparators(self, nm);
            length = (int)strlen(nm);
            if (length < 5 || length > 18)
            {
                result = 6;
            }
            else if (hasLetter(self, nm) != 0)
            {
                result = 7;
            }
            else if (getDistinctCharacterCount(self, nm) < 3)
            {
                result = 12;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Removes separators from no in place, then runs checkLuhn only for 13 or 16 characters; any
    /// other length returns 1 without it. no must not be null.
    /// </summary>
    public static unsafe int checkCardNumberOf13Or16Digits(Validation* self, sbyte* no)
    {
        removeCardNumberSeparators(self, no);
        int result;
        if (strlen(no) != 13u && strlen(no) != 16u)
        {
            result = 1;
        }
        else
        {
            result = checkLuhn(self, no, (int)strlen(no));
        }

        return result;
    }

    /// <summary>
    /// Same as the 13-or-16 check, with 16 characters as the only length passed to checkLuhn.
    /// </summary>
    public static unsafe int checkCardNumberOf16Digits(Validation* self, sbyte* no)
    {
        removeCardNumberSeparators(self, no);
        int result;
        if (strlen(no) != 16u)
        {
            result = 1;
        }
        else
        {
            result = checkLuhn(self, no, (int)strlen(no));
        }

        return result;
    }

    /// <summary>
    /// Same as the 13-or-16 check, with 15 characters as the only length passed to checkLuhn.
    /// </summary>
    public static unsafe int checkCardNumberOf15Digits(Validation* self, sbyte* no)
    {
        removeCardNumberSeparators(self, no);
        int result;
        if (strlen(no) != 15u)
        {
            result = 1;
        }
        else
        {
            result = checkLuhn(self, no, (int)strlen(no));
        }

        return result;
    }

    /// <summary>
    /// 0 for null, 4 for an empty string, 6 outside 4 to 16 characters, else 1; checkPassword
    /// applies the same limits.
    /// </summary>
    public static unsafe int checkLengthFourToSixteen(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            if (length < 1)
            {
                result = 4;
            }
            else if (length < 4 || length > 16)
            {
                result = 6;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// 0 for null, 6 for fewer than 2 characters, else 1; the content is not examined.
    /// </summary>
    public static unsafe int checkAtLeastTwoCharacters(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            if (length < 2)
            {
                result = 6;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// 0 for null, 6 for fewer than 2 characters, 12 when isPlausibleName rejects the text, else 1.
    /// </summary>
    public static unsafe int checkFirstName(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            if (length < 2)
            {
                result = 6;
            }
            else if (isPlausibleName(self, nm) == 0)
            {
                result = 12;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Same rules as checkFirstName.
    /// </summary>
    public static unsafe int checkLastName(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            if (length < 2)
            {
                result = 6;
            }
            else if (isPlausibleName(self, nm) == 0)
            {
                result = 12;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Only the length is checked: 4 to 16 characters pass, and no character class is required.
    /// </summary>
    public static unsafe int checkPassword(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            if (length < 1)
            {
                result = 4;
            }
            else if (length < 4 || length > 16)
            {
                result = 6;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// 1 when both pass checkPassword and are equal, 5 when both pass but differ; otherwise the
    /// code of the first one that fails. Example "abc" and "abcd": the first has length 3, so 6 is
    /// returned even though they also differ.
    /// </summary>
    public static unsafe int checkPasswordRepeat(Validation* self, sbyte* nm1, sbyte* nm2)
    {
        int result;
        if (checkPassword(self, nm1) == 1 && checkPassword(self, nm2) == 1)
        {
            if (strcmp(nm1, nm2) == 0)
            {
                result = 1;
            }
            else
            {
                result = 5;
            }
        }
        else if (checkPassword(self, nm1) != 1)
        {
            result = checkPassword(self, nm1);
        }
        else
        {
            result = checkPassword(self, nm2);
        }

        return result;
    }

    /// <summary>
    /// 0 for null, 4 for an empty string, 3 when any digit appears, 12 when isPlausibleName rejects
    /// it, else 1; the digit test comes first.
    /// </summary>
    public static unsafe int checkNameWithoutDigits(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            length = (int)strlen(nm);
            if (length < 1)
            {
                result = 4;
            }
            else if (hasDigit(self, nm) != 0)
            {
                result = 3;
            }
            else if (isPlausibleName(self, nm) == 0)
            {
                result = 12;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Destroys the argument set and frees its memory when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* deleteArgs(args* self, uint flags)
    {
        destroyArgs(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Looks transaction up in the args list whose pointer sits at offset 40 of ini; it is known
    /// when findArgument returns a non-null entry.
    /// </summary>
    public static unsafe int isKnownTransaction(sbyte* transaction, inistuff* ini)
    {
        int known;
        if (findArgument((args*)*(int*)((nint)ini + 40), transaction) != null)
        {
            known = 1;
        }
        else
        {
            known = 0;
        }

        return known;
    }

    /// <summary>
    /// Reads the int at offset 0 of the front end.
    /// </summary>
    public static unsafe int getReplyCapacity(WebFrontEnd* self)
    {
        int value = *(int*)self;
        return value;
    }

    /// <summary>
    /// The front end embeds its Transactions table at offset 24; the status lookup runs there.
    /// </summary>
    public static unsafe int getTransactionStatus(WebFrontEnd* self, sbyte* n)
    {
        return getTransactionStatus((Transactions*)((nint)self + 24), n);
    }

    /// <summary>
    /// Copies bytes from argL into attrib until a newline has been copied or len bytes are done,
    /// turning the newline into a terminator, and returns argL advanced past the copied bytes,
    /// which is the start of the next line. Without a newline in the first len bytes no terminator
    /// is written, and a NUL in argL does not stop the copy. Example "ab\ncd", len 10: attrib gets
    /// "ab" and a pointer to "cd" is returned. Null argL returns null.
    /// </summary>
    public static unsafe sbyte* readLine(WebFrontEnd* self, sbyte* argL, sbyte* attrib, int len)
    {
        nint rest;
        if (argL == null)
        {
            rest = 0;
        }
        else
        {
            int pos;
            sbyte ch;
            sbyte* source = argL;
            // ch starts as a space so the newline test passes on entry.
            ch = 32;
            pos = 0;
            while (pos < len && ch != 10)
            {
                *(sbyte*)((nint)attrib + pos) = *(sbyte*)((nint)source + pos);
                ch = *(sbyte*)((nint)attrib + pos);
                if (ch == 10)
                {
                    *(sbyte*)((nint)attrib + pos) = 0;
                }

                pos = pos + 1;
            }

            rest = (nint)source + pos;
        }

        return (sbyte*)rest;
    }

    /// <summary>
    /// Opens the named shared memory, maps a view of the whole mapping (size 0), and opens both
    /// named events, writing each handle or address through its out-parameter as a 32-bit value.
    /// Success (1) requires the view and the write event only; the taken event is not checked here.
    /// </summary>
    public static unsafe int openReplyChannel(WebFrontEnd* self, sbyte* shmemName, sbyte* eventname, sbyte* takenEventName, void** resultFileMap, sbyte** resultMapAddress, void** writeEvent, void** takenEvent)
    {
        *(int*)resultFileMap = (int)OpenFileMappingA(983071u, 0, shmemName);
        *(int*)resultMapAddress = (int)MapViewOfFile((void*)*(int*)resultFileMap, 983071u, 0u, 0u, 0u);
        *(int*)writeEvent = (int)OpenEventA(2031619u, 1, eventname);
        *(int*)takenEvent = (int)OpenEventA(2031619u, 1, takenEventName);
        int result;
        if (*(int*)resultMapAddress == 0 || *(int*)writeEvent == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Handler lookup runs on the Transactions table embedded at offset 24.
    /// </summary>
    public static unsafe void* findHandler(WebFrontEnd* self, sbyte* name)
    {
        return findHandler((Transactions*)((nint)self + 24), name);
    }

    /// <summary>
    /// The parser's database pointer lives at offset 1260.
    /// </summary>
    public static unsafe void setDatabase(parser* self, database* d)
    {
        *(int*)((nint)self + 1260) = (int)d;
    }

    /// <summary>
    /// A validation holds only its database pointer, at offset 0.
    /// </summary>
    public static unsafe void setDatabase(validation* self, database* d)
    {
        *(int*)self = (int)d;
    }

    /// <summary>
    /// No length limit is applied: fnm must fit, terminator included, in the 260 bytes between
    /// offset 2412 and the name area at 2672.
    /// </summary>
    public static unsafe void setFileName(database* self, sbyte* fnm)
    {
        strcpy((sbyte*)((nint)self + 2412), fnm);
    }

    /// <summary>
    /// Returns the embedded area at 2672; setName below stores an interned pointer at offset 0
    /// instead.
    /// </summary>
    public static unsafe sbyte* getName(database* self)
    {
        nint name = (nint)self + 2672;
        return (sbyte*)name;
    }

    /// <summary>
    /// Copies the stored file name into fnm only when one is set and returns its length; with no
    /// name fnm is left untouched and 0 returned.
    /// </summary>
    public static unsafe int getFileName(database* self, sbyte* fnm)
    {
        int length = 0;
        length = (int)strlen((sbyte*)((nint)self + 2412));
        if (length > 0)
        {
            strcpy(fnm, (sbyte*)((nint)self + 2412));
        }

        return length;
    }

    /// <summary>
    /// Returns the counter at offset 4 and then increments it, so ids are handed out in order from
    /// its starting value: with 7 stored, 7 is returned and 8 remains. initObject takes each new
    /// object's id from here.
    /// </summary>
    public static unsafe int nextOid(database* self)
    {
        int id = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 1;
        return id;
    }

    public static unsafe int getTableSize(database* self)
    {
        int size = *(int*)((nint)self + 8);
        return size;
    }

    /// <summary>
    /// The root type is embedded at offset 12; every other type is reached through its subtype
    /// lists.
    /// </summary>
    public static unsafe type* getRootType(database* self)
    {
        nint root = (nint)self + 12;
        return (type*)root;
    }

    /// <summary>
    /// Searches the whole type tree from the embedded root.
    /// </summary>
    public static unsafe type* findType(database* self, sbyte* nm)
    {
        return findType((type*)((nint)self + 12), nm);
    }

    /// <summary>
    /// Both teardown steps work on the subobject at offset 12 of the ifstream: first the file
    /// stream part, then the ios part.
    /// </summary>
    public static unsafe void destroyIfstreamAndIos(ifstream* self)
    {
        destroyIfstream((ifstream*)((nint)self + 12));
        destroyIos((ios*)((nint)self + 12));
    }

    /// <summary>
    /// The type name is interned first because types, properties and query values are matched by
    /// pointer further down. Returns null when no such type exists.
    /// </summary>
    public static unsafe query_stream* openQuery(database* self, sbyte* tpname)
    {
        query_stream* stream;
        type* objectType;
        sbyte* typeName = internString(self, tpname);
        objectType = findType(self, typeName);
        if (objectType != null)
        {
            stream = openQuery(objectType);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Opens a query on tpname filtering propnm against f with operator op. The property must exist
    /// on the type's prototype object at offset 4 of the type; otherwise null. All three names are
    /// interned.
    /// </summary>
    public static unsafe query_stream* openQuery(database* self, sbyte* tpname, sbyte* propnm, sbyte* op, float f)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName, opName;
        sbyte* typeName = internString(self, tpname);
        opName = internString(self, op);
        propName = internString(self, propnm);
        objectType = findType(self, typeName);
        if (objectType != null && findProperty((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = openQuery(objectType, propName, opName, f);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// String comparison without an operator: the type, property and value are interned, and the
    /// property must exist on the type's prototype.
    /// </summary>
    public static unsafe query_stream* openQuery(database* self, sbyte* tpname, sbyte* propnm, sbyte* ch)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName, value;
        sbyte* typeName = internString(self, tpname);
        propName = internString(self, propnm);
        value = internString(self, ch);
        objectType = findType(self, typeName);
        if (objectType != null && findProperty((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = openQuery(objectType, propName, value);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// String comparison with an operator; all four strings are interned and null is returned when
    /// the type or property is missing.
    /// </summary>
    public static unsafe query_stream* openQuery(database* self, sbyte* tpname, sbyte* propnm, sbyte* op, sbyte* ch)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName, opName, value;
        sbyte* typeName = internString(self, tpname);
        propName = internString(self, propnm);
        value = internString(self, ch);
        objectType = findType(self, typeName);
        opName = internString(self, op);
        if (objectType != null && findProperty((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = openQuery(objectType, propName, opName, value);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Reference comparison: o is used as given, while the type and property names are interned.
    /// </summary>
    public static unsafe query_stream* openQuery(database* self, sbyte* tpname, sbyte* propnm, @object* o)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName;
        sbyte* typeName = internString(self, tpname);
        propName = internString(self, propnm);
        objectType = findType(self, typeName);
        if (objectType != null && findProperty((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = openQuery(objectType, propName, o);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Set comparison: the collection is used as given, while the type and property names are
    /// interned.
    /// </summary>
    public static unsafe query_stream* openQuery(database* self, sbyte* tpname, sbyte* propnm, collection* o)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName;
        sbyte* typeName = internString(self, tpname);
        propName = internString(self, propnm);
        objectType = findType(self, typeName);
        if (objectType != null && findProperty((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = openQuery(objectType, propName, o);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Adds a filter to an open query. The property is looked up on the stream's current type, and
    /// null is returned when the stream has no type or the property does not exist. The operator
    /// and property name are interned; the int value is passed as is.
    /// </summary>
    public static unsafe select_stream* narrowQuery(database* self, query_stream* qst, sbyte* propnm, sbyte* op, int i)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName;
        property_value* property = null;
        sbyte* opName = internString(self, op);
        propName = internString(self, propnm);
        objectType = getCurrentType(qst);
        if (objectType != null)
        {
            property = findProperty((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = narrowQuery(qst, propName, opName, i);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Same as the int overload, with a real comparison value.
    /// </summary>
    public static unsafe select_stream* narrowQuery(database* self, query_stream* qst, sbyte* propnm, sbyte* op, float f)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName;
        property_value* property = default;
        sbyte* opName = internString(self, op);
        propName = internString(self, propnm);
        objectType = getCurrentType(qst);
        if (objectType != null)
        {
            property = findProperty((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = narrowQuery(qst, propName, opName, f);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// String filter without an operator; the value is interned so it can be compared by pointer.
    /// </summary>
    public static unsafe select_stream* narrowQuery(database* self, query_stream* qst, sbyte* propnm, sbyte* ch)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName = internString(self, propnm);
        property_value* property = default;
        sbyte* value = internString(self, ch);
        objectType = getCurrentType(qst);
        if (objectType != null)
        {
            property = findProperty((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = narrowQuery(qst, propName, value);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Reference filter; o is compared as given.
    /// </summary>
    public static unsafe select_stream* narrowQuery(database* self, query_stream* qst, sbyte* propnm, @object* o)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName = internString(self, propnm);
        objectType = getCurrentType(qst);
        property_value* property = default;
        if (objectType != null)
        {
            property = findProperty((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = narrowQuery(qst, propName, o);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Set filter; the collection is passed as given.
    /// </summary>
    public static unsafe select_stream* narrowQuery(database* self, query_stream* qst, sbyte* propnm, collection* o)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName = internString(self, propnm);
        objectType = getCurrentType(qst);
        property_value* property = default;
        if (objectType != null)
        {
            property = findProperty((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = narrowQuery(qst, propName, o);
        }
        else
        {
            stream = null;
        }

        return stream;
    }

    /// <summary>
    /// Starts the walk over the root type's direct subtypes; pair it with nextTopLevelTypeName.
    /// </summary>
    public static unsafe sbyte* firstTopLevelTypeName(database* self)
    {
        return firstSubtypeName((type*)((nint)self + 12));
    }

    public static unsafe sbyte* nextTopLevelTypeName(database* self)
    {
        return nextSubtypeName((type*)((nint)self + 12));
    }

    /// <summary>
    /// 1 when both types exist and subtype equals supertype or appears among supertype's
    /// descendants. Only subtype is interned, because descendant names are compared by pointer;
    /// supertype is found by findType's text comparison.
    /// </summary>
    public static unsafe int isSubtype(database* self, sbyte* supertype, sbyte* subtype)
    {
        subtype = internString(self, subtype);
        sbyte* current;
        type* superType = findType(self, supertype);
        type* subType = findType(self, subtype);
        int result;
        if (superType == null || subType == null)
        {
            result = 0;
        }
        else if ((nint)superType == (nint)subType)
        {
            result = 1;
        }
        else
        {
            current = firstDescendantName(superType);
            while (current != null && (nint)current != (nint)subtype)
            {
                current = nextDescendantName(superType);
            }

            if (current == null)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Null when the type is unknown or has no supertype; otherwise the parent's embedded name.
    /// </summary>
    public static unsafe sbyte* getSupertypeName(database* self, sbyte* tpnm)
    {
        type* parentType, objectType;
        sbyte* name = null;
        objectType = findType(self, tpnm);
        if (objectType != null)
        {
            parentType = getSupertype(objectType);
            if (parentType != null)
            {
                name = getName(parentType);
            }
        }

        return name;
    }

    /// <summary>
    /// -1 when the type or property is unknown; otherwise the property's kind.
    /// </summary>
    public static unsafe int getPropertyKind(database* self, sbyte* tpnm, sbyte* propnm)
    {
        property_value* property;
        type* objectType;
        int kind = -1;
        objectType = findType(self, tpnm);
        if (objectType != null)
        {
            property = findProperty((@object*)((nint)objectType + 4), propnm);
            if (property != null)
            {
                kind = getKind(property);
            }
        }

        return kind;
    }

    /// <summary>
    /// -1 when the type is missing or already has the property; otherwise the property is added
    /// with kind tp and 1 returned. Both names are interned before lookup.
    /// </summary>
    public static unsafe int addProperty(database* self, sbyte* tpname, sbyte* prname, int tp)
    {
        type* objectType;
        sbyte* propName = internString(self, prname);
        objectType = findType(self, internString(self, tpname));
        int result;
        if (objectType == null)
        {
            result = -1;
        }
        else
        {
            property_value* existing = findProperty((@object*)((nint)objectType + 4), propName);
            if (existing != null)
            {
                result = -1;
            }
            else
            {
                addProperty(objectType, tp, propName);
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Interns nm and stores the interned pointer at offset 0, returning that pointer rather than
    /// nm.
    /// </summary>
    public static unsafe sbyte* setName(database* self, sbyte* nm)
    {
        *(int*)self = (int)internString(self, nm);
        int name = *(int*)self;
        return (sbyte*)name;
    }

    /// <summary>
    /// Stores s at offset 8 and returns the stored value.
    /// </summary>
    public static unsafe int setTableSize(database* self, int s)
    {
        *(int*)((nint)self + 8) = s;
        int size = *(int*)((nint)self + 8);
        return size;
    }

    /// <summary>
    /// -1 when the type is missing, an index on the property already exists, the property is
    /// missing, or its kind is one of 5 to 9, the kinds getPropertyValue treats as sets. Otherwise
    /// buildIndex indexes this type and every subtype and its 1 or 0 is returned.
    /// </summary>
    public static unsafe int createIndex(database* self, sbyte* tpnm, sbyte* propnm)
    {
        int kind;
        type* objectType;
        sbyte* propName;
        property_value* property;
        table* index;
        sbyte* typeName = internString(self, tpnm);
        objectType = findType(self, typeName);
        int result;
        if (objectType == null)
        {
            result = -1;
        }
        else
        {
            propName = internString(self, propnm);
            index = findIndex(objectType, propName);
            if (index != null)
            {
                result = -1;
            }
            else
            {
                property = findProperty((@object*)((nint)objectType + 4), propName);
                if (property != null)
                {
                    kind = getKind(property);
                    if (kind == 5 || kind == 6 || kind == 7 || kind == 8 || kind == 9)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = buildIndex(objectType, propName);
                    }
                }
                else
                {
                    result = -1;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// -1 when the type is missing or has no index on the property; otherwise the index is dropped
    /// from the type and its subtypes and 1 returned.
    /// </summary>
    public static unsafe int dropIndex(database* self, sbyte* tpnm, sbyte* propnm)
    {
        type* objectType;
        sbyte* propName;
        table* index;
        sbyte* typeName = internString(self, tpnm);
        objectType = findType(self, typeName);
        int result;
        if (objectType == null)
        {
            result = -1;
        }
        else
        {
            propName = internString(self, propnm);
            index = findIndex(objectType, propName);
            if (index != null)
            {
                dropIndex(objectType, propName);
                result = 1;
            }
            else
            {
                result = -1;
            }
        }

        return result;
    }

    /// <summary>
    /// Deletes the object's property nodes and removes it from its type; -1 for a null object.
    /// </summary>
    public static unsafe int deleteObject(database* self, @object* o)
    {
        int result;
        if (o != null)
        {
            removeFromType(o);
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Maps the object-level result to 1 (stored) or -1 (null object, or the object returned null);
    /// the following overloads differ only in the value type.
    /// </summary>
    public static unsafe int setPropertyValue(database* self, @object* o, sbyte* name, int intval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (setPropertyValue(o, name, intval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int setPropertyValue(database* self, @object* o, sbyte* name, float realval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (setPropertyValue(o, name, realval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int setPropertyValue(database* self, @object* o, sbyte* name, sbyte* charval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (setPropertyValue(o, name, charval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int setPropertyValue(database* self, @object* o, sbyte* name, @object* refval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (setPropertyValue(o, name, refval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int setPropertyValue(database* self, @object* o, sbyte* name, collection* setval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (setPropertyValue(o, name, setval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Result codes: -1 null object, -2 no such property, -3 the property's kind is not 0, the int
    /// kind; 1 otherwise. *iv is written only on success.
    /// </summary>
    public static unsafe int getPropertyValue(database* self, @object* o, sbyte* propnm, int* iv)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = findProperty(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (getKind(property) != 0)
            {
                result = -3;
            }
            else
            {
                *iv = getIntValue(property);
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Same codes as the int overload; the property must have kind 1, the real kind.
    /// </summary>
    public static unsafe int getPropertyValue(database* self, @object* o, sbyte* propnm, float* rv)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = findProperty(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (getKind(property) != 1)
            {
                result = -3;
            }
            else
            {
                *rv = getRealValue(property);
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Same codes; the property must have kind 4, and the referenced object pointer is written to
    /// *ov as a 32-bit value.
    /// </summary>
    public static unsafe int getPropertyValue(database* self, @object* o, sbyte* propnm, @object** ov)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = findProperty(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (getKind(property) != 4)
            {
                result = -3;
            }
            else
            {
                *(int*)ov = (int)getObjectValue(property);
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Same codes; the property must have kind 3, and *nm receives the stored interned pointer, not
    /// a copy.
    /// </summary>
    public static unsafe int getPropertyValue(database* self, @object* o, sbyte* propnm, sbyte** nm)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = findProperty(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (getKind(property) != 3)
            {
                result = -3;
            }
            else
            {
                *(int*)nm = (int)getStringValue(property);
                result = 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Same codes; any of kinds 5 to 9 counts as a set, and *nm receives the stored collection
    /// pointer.
    /// </summary>
    public static unsafe int getPropertyValue(database* self, @object* o, sbyte* propnm, collection** nm)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            int kind;
            property_value* property = findProperty(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else
            {
                kind = getKind(property);
                if (kind == 5 || kind == 6 || kind == 7 || kind == 8 || kind == 9)
                {
                    *(int*)nm = (int)getSetValue(property);
                    result = 1;
                }
                else
                {
                    result = -3;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// -1 for a null set, -2 when the set's kind (read from its first node) is not 0; otherwise iv
    /// is added and 1 returned.
    /// </summary>
    public static unsafe int insertIntoSet(database* self, collection* coll, int iv)
    {
        int result;
        if (coll != null)
        {
            if (getKind(coll) == 0)
            {
                addElement(coll, iv);
                result = 1;
            }
            else
            {
                result = -2;
            }
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Same codes as the int insertion; the set must have kind 1.
    /// </summary>
    public static unsafe int insertIntoSet(database* self, collection* coll, float rv)
    {
        int result;
        if (coll != null)
        {
            if (getKind(coll) == 1)
            {
                addElement(coll, rv);
                result = 1;
            }
            else
            {
                result = -2;
            }
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Nested sets go only into a set whose kind is 5 to 9.
    /// </summary>
    public static unsafe int insertIntoSet(database* self, collection* coll, collection* sv)
    {
        int result;
        if (coll != null)
        {
            if (getKind(coll) == 5 || getKind(coll) == 6 || getKind(coll) == 7 || getKind(coll) == 8 || getKind(coll) == 9)
            {
                addElement(coll, sv);
                result = 1;
            }
            else
            {
                result = -2;
            }
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Strings are interned before insertion because countOccurrences and removeElement compare
    /// string pointers.
    /// </summary>
    public static unsafe int insertIntoSet(database* self, collection* coll, sbyte* cv)
    {
        int result;
        if (coll != null)
        {
            if (getKind(coll) == 3)
            {
                addElement(coll, internString(self, cv));
                result = 1;
            }
            else
            {
                result = -2;
            }
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// References go only into a set of kind 4 and are stored as given.
    /// </summary>
    public static unsafe int insertIntoSet(database* self, collection* coll, @object* @ref)
    {
        int result;
        if (coll != null)
        {
            if (getKind(coll) == 4)
            {
                addElement(coll, @ref);
                result = 1;
            }
            else
            {
                result = -2;
            }
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Releases the chain with destroyChain; -1 for a null set.
    /// </summary>
    public static unsafe int destroySet(database* self, collection* coll)
    {
        int result;
        if (coll != null)
        {
            destroyChain(coll);
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe int saveStore(database* self, sbyte* filename)
    {
        return writeStoreFile(self, filename);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe int loadStore(database* self, sbyte* filename)
    {
        return readStoreFile(self, filename);
    }

    /// <summary>
    /// The validation helper is embedded at offset 1128; these overloads forward input checks to
    /// it.
    /// </summary>
    public static unsafe int validateInput(database* self, sbyte* inp, int* value)
    {
        return parseInt((validation*)((nint)self + 1128), inp, value);
    }

    public static unsafe int validateInput(database* self, sbyte* inp, float* value)
    {
        return parseReal((validation*)((nint)self + 1128), inp, value);
    }

    /// <summary>
    /// Strips blanks from ch in place and always reports 1.
    /// </summary>
    public static unsafe int validateInput(database* self, sbyte* ch)
    {
        return removeBlanks((validation*)((nint)self + 1128), ch);
    }

    public static unsafe int validateInput(database* self, sbyte* inp, collection* set)
    {
        return parseSet((validation*)((nint)self + 1128), inp, set);
    }

    /// <summary>
    /// The parser is embedded at offset 1132 and keeps its error text at its offset 256.
    /// </summary>
    public static unsafe sbyte* getErrorMessage(database* self)
    {
        return getErrorText((parser*)((nint)self + 1132));
    }

    /// <summary>
    /// Locks the critical section at offset 56 only when the int at offset 52 is negative;
    /// unlockStream applies the same test, so calls must come in pairs while that field stays
    /// unchanged.
    /// </summary>
    public static unsafe void lockStream(ios* self)
    {
        if (*(int*)((nint)self + 52) < 0)
        {
            _mtlock(lockptr(self));
        }
    }

    public static unsafe void unlockStream(ios* self)
    {
        if (*(int*)((nint)self + 52) < 0)
        {
            _mtunlock(lockptr(self));
        }
    }

    public static unsafe _CRT_CRITICAL_SECTION* lockptr(ios* self)
    {
        nint section = (nint)self + 56;
        return (_CRT_CRITICAL_SECTION*)section;
    }

    /// <summary>
    /// A collection is a chain of nodes, each holding one element: kind at 0, object at 4, string
    /// at 8, set at 12, int at 16, real at 20, next at 24, and at 28 a flag that is 1 for a node
    /// without an element. A new node starts empty with kind tp.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe collection* initCollection(collection* self, int tp)
    {
        *(int*)self = tp;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        *(float*)((nint)self + 20) = 0f;
        *(int*)((nint)self + 24) = 0;
        *(int*)((nint)self + 28) = 1;
        return self;
    }

    /// <summary>
    /// Same empty node as the other constructor, with kind 0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe collection* initCollection(collection* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 16) = 0;
        *(float*)((nint)self + 20) = 0f;
        *(int*)((nint)self + 24) = 0;
        *(int*)((nint)self + 28) = 1;
        return self;
    }

    public static unsafe void destroyCollection(collection* self)
    {
    }

    /// <summary>
    /// Returns the flag at 28; 1 means the node holds no element.
    /// </summary>
    public static unsafe int isEmpty(collection* self)
    {
        int empty = *(int*)((nint)self + 28);
        return empty;
    }

    /// <summary>
    /// Links sv only when this node has no successor yet; otherwise leaves the chain unchanged and
    /// returns -1.
    /// </summary>
    public static unsafe int setNextIfUnset(collection* self, collection* sv)
    {
        int result;
        if (*(int*)((nint)self + 24) == 0)
        {
            *(int*)((nint)self + 24) = (int)sv;
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Recurses to the tail first and then handles this node, so recursion depth equals chain
    /// length. Every node goes to deleteCollection with flag 0, so the delete step is never taken.
    /// </summary>
    public static unsafe void destroyChain(collection* self)
    {
        if (*(int*)((nint)self + 24) != 0)
        {
            destroyChain((collection*)*(int*)((nint)self + 24));
            deleteCollection(self, 0u);
        }
        else
        {
            deleteCollection(self, 0u);
        }
    }

    /// <summary>
    /// Clears the object slot of the first node holding o; that node stays linked and its empty
    /// flag is unchanged.
    /// </summary>
    public static unsafe void clearObject(collection* self, @object* o)
    {
        if ((@object*)*(int*)((nint)self + 4) == o)
        {
            *(int*)((nint)self + 4) = 0;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            clearObject((collection*)*(int*)((nint)self + 24), o);
        }
    }

    /// <summary>
    /// Removes the first occurrence of obj without unlinking the node that held it: when that node
    /// has a successor, the successor's value is pulled in and the successor is unlinked and
    /// deleted, so a head pointer held by the owner stays valid. A match with no successor clears
    /// the value and marks the node empty. -1 when obj is absent.
    /// </summary>
    public static unsafe int removeElement(collection* self, @object* obj)
    {
        int result;
        if ((@object*)*(int*)((nint)self + 4) == obj)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(int*)((nint)self + 4) = (int)getObjectValue((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                *(int*)((nint)self + 24) = (int)getNext((collection*)*(int*)((nint)self + 24));
                // If the successor taken over was an empty node, this node becomes empty as well.
                if (isEmpty(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                deleteCollection(next, 0u);
                result = 1;
            }
            else
            {
                *(int*)((nint)self + 4) = 0;
                *(int*)((nint)self + 28) = 1;
                result = 1;
            }
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            result = removeElement((collection*)*(int*)((nint)self + 24), obj);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Same scheme for ints. Example chain 3, 5, 7, removing 3: the head takes 5 and links to the
    /// node of 7, and the node that held 5 is deleted with flag 0.
    /// </summary>
    public static unsafe int removeElement(collection* self, int i)
    {
        int result;
        if (*(int*)((nint)self + 16) == i)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(int*)((nint)self + 16) = getIntValue((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                if (isEmpty(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                *(int*)((nint)self + 24) = (int)getNext((collection*)*(int*)((nint)self + 24));
                deleteCollection(next, 0u);
                result = 1;
            }
            else
            {
                *(int*)((nint)self + 16) = 0;
                *(int*)((nint)self + 28) = 1;
                result = 1;
            }
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            result = removeElement((collection*)*(int*)((nint)self + 24), i);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Same scheme for reals; values are compared with exact float equality.
    /// </summary>
    public static unsafe int removeElement(collection* self, float r)
    {
        int result;
        if (*(float*)((nint)self + 20) == r)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(float*)((nint)self + 20) = getRealValue((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                if (isEmpty(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                *(int*)((nint)self + 24) = (int)getNext((collection*)*(int*)((nint)self + 24));
                deleteCollection(next, 0u);
                result = 1;
            }
            else
            {
                *(float*)((nint)self + 20) = 0f;
                *(int*)((nint)self + 28) = 1;
                result = 1;
            }
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            result = removeElement((collection*)*(int*)((nint)self + 24), r);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Same scheme for strings, compared by pointer, which works because insertIntoSet interns
    /// them.
    /// </summary>
    public static unsafe int removeElement(collection* self, sbyte* c)
    {
        int result;
        if ((sbyte*)*(int*)((nint)self + 8) == c)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(int*)((nint)self + 8) = (int)getStringValue((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                if (isEmpty(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                *(int*)((nint)self + 24) = (int)getNext((collection*)*(int*)((nint)self + 24));
                deleteCollection(next, 0u);
                result = 1;
            }
            else
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 28) = 1;
                result = 1;
            }
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            result = removeElement((collection*)*(int*)((nint)self + 24), c);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    /// <summary>
    /// Counts nodes whose int equals i, walking recursively. An empty node returns 0 and ends the
    /// count even if nodes follow it. Example chain holding 2, 5, 2 and i = 2: 1 + 0 + 1 = 2.
    /// </summary>
    public static unsafe int countOccurrences(collection* self, int i)
    {
        int count;
        if (*(int*)((nint)self + 28) == 1)
        {
            count = 0;
        }
        else if (i == *(int*)((nint)self + 16))
        {
            int rest;
            if (*(int*)((nint)self + 24) == 0)
            {
                rest = 0;
            }
            else
            {
                rest = countOccurrences((collection*)*(int*)((nint)self + 24), i);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = countOccurrences((collection*)*(int*)((nint)self + 24), i);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    /// <summary>
    /// String occurrences are matched by pointer, so c must be the interned pointer.
    /// </summary>
    public static unsafe int countOccurrences(collection* self, sbyte* c)
    {
        int count;
        if (*(int*)((nint)self + 28) == 1)
        {
            count = 0;
        }
        else if (c == (sbyte*)*(int*)((nint)self + 8))
        {
            int rest;
            if (*(int*)((nint)self + 24) == 0)
            {
                rest = 0;
            }
            else
            {
                rest = countOccurrences((collection*)*(int*)((nint)self + 24), c);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = countOccurrences((collection*)*(int*)((nint)self + 24), c);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    /// <summary>
    /// Real occurrences use exact float equality.
    /// </summary>
    public static unsafe int countOccurrences(collection* self, float r)
    {
        int count;
        if (*(int*)((nint)self + 28) == 1)
        {
            count = 0;
        }
        else if (r == *(float*)((nint)self + 20))
        {
            int rest;
            if (*(int*)((nint)self + 24) == 0)
            {
                rest = 0;
            }
            else
            {
                rest = countOccurrences((collection*)*(int*)((nint)self + 24), r);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = countOccurrences((collection*)*(int*)((nint)self + 24), r);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    /// <summary>
    /// Object occurrences are matched by identity.
    /// </summary>
    public static unsafe int countOccurrences(collection* self, @object* o)
    {
        int count;
        if (*(int*)((nint)self + 28) == 1)
        {
            count = 0;
        }
        else if (o == (@object*)*(int*)((nint)self + 4))
        {
            int rest;
            if (*(int*)((nint)self + 24) == 0)
            {
                rest = 0;
            }
            else
            {
                rest = countOccurrences((collection*)*(int*)((nint)self + 24), o);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = countOccurrences((collection*)*(int*)((nint)self + 24), o);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    /// <summary>
    /// 1 when every element of this chain occurs at least once in s. Null s gives -1; an empty self
    /// gives 1 if s is empty too, else -1. A missing element returns its count, 0. Only kinds 0, 1,
    /// 3 and 4 are compared; other kinds keep the count at 0 and return 0. Example {1, 2} against
    /// {2, 1, 3}: 1 occurs once, then 2 occurs once, and the end of the chain gives 1.
    /// </summary>
    public static unsafe int isSubsetOf(collection* self, collection* s)
    {
        int occurrences = default, result;
        if (s == null)
        {
            result = -1;
        }
        else if (*(int*)((nint)self + 28) > 0 && isEmpty(s) > 0)
        {
            result = 1;
        }
        else if (*(int*)((nint)self + 28) > 0)
        {
            result = -1;
        }
        else
        {
            switch (*(int*)self)
            {
                case 0:
                    occurrences = countOccurrences(s, *(int*)((nint)self + 16));
                    break;
                case 1:
                    occurrences = countOccurrences(s, *(float*)((nint)self + 20));
                    break;
                case 2:
                    break;
                case 3:
                    occurrences = countOccurrences(s, (sbyte*)*(int*)((nint)self + 8));
                    break;
                case 4:
                    occurrences = countOccurrences(s, (@object*)*(int*)((nint)self + 4));
                    break;
            }

            if (occurrences < 1)
            {
                result = occurrences;
            }
            else if (*(int*)((nint)self + 24) != 0)
            {
                result = isSubsetOf((collection*)*(int*)((nint)self + 24), s);
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    public static unsafe int getKind(collection* self)
    {
        int kind = *(int*)self;
        return kind;
    }

    public static unsafe int getIntValue(collection* self)
    {
        int value = *(int*)((nint)self + 16);
        return value;
    }

    public static unsafe sbyte* getStringValue(collection* self)
    {
        int value = *(int*)((nint)self + 8);
        return (sbyte*)value;
    }

    public static unsafe float getRealValue(collection* self)
    {
        float value = *(float*)((nint)self + 20);
        return value;
    }

    public static unsafe @object* getObjectValue(collection* self)
    {
        int value = *(int*)((nint)self + 4);
        return (@object*)value;
    }

    public static unsafe collection* getSetValue(collection* self)
    {
        int value = *(int*)((nint)self + 12);
        return (collection*)value;
    }

    /// <summary>
    /// Successor node at 24, or null at the end of the chain.
    /// </summary>
    public static unsafe collection* getNext(collection* self)
    {
        int next = *(int*)((nint)self + 24);
        return (collection*)next;
    }

    /// <summary>
    /// Clears the property list at 4 and the type at 8; the id at 0 is not set.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe @object* initObject(@object* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    /// <summary>
    /// Takes a fresh id from the database counter, starts with no properties and records its type
    /// at offset 8.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe @object* initObject(@object* self, type* tp, database* db)
    {
        *(int*)self = nextOid(db);
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = (int)tp;
        return self;
    }

    public static unsafe int getOid(@object* self)
    {
        int oid = *(int*)self;
        return oid;
    }

    /// <summary>
    /// Puts newprop in front of the property list at offset 4. The old head is linked only when
    /// newprop has no successor yet (setNextIfUnset), so newprop should arrive unlinked.
    /// </summary>
    public static unsafe property_value* addProperty(@object* self, property_value* newprop)
    {
        if (*(int*)((nint)self + 4) == 0)
        {
            *(int*)((nint)self + 4) = (int)newprop;
        }
        else
        {
            setNextIfUnset(newprop, (property_value*)*(int*)((nint)self + 4));
            *(int*)((nint)self + 4) = (int)newprop;
        }

        return newprop;
    }

    /// <summary>
    /// Interns name in the database of the object's type and compares list names by pointer, so
    /// callers may pass any copy of the text. Returns the first match or null.
    /// </summary>
    public static unsafe property_value* findProperty(@object* self, sbyte* name)
    {
        property_value* current;
        sbyte* propName;
        database* db = getDatabase((type*)*(int*)((nint)self + 8));
        propName = internString(db, name);
        current = (property_value*)*(int*)((nint)self + 4);
        while (current != null && (nint)getName(current) != (nint)propName)
        {
            current = getNext(current);
        }

        return current;
    }

    /// <summary>
    /// Deletes each property node with flag 0, reading its successor first; the head pointer at
    /// offset 4 keeps its old value.
    /// </summary>
    public static unsafe void destroyObject(@object* self)
    {
        property_value* current = (property_value*)*(int*)((nint)self + 4);
        while (current != null)
        {
            property_value* property = current;
            current = getNext(current);
            deletePropertyValue(property, 0u);
        }
    }

    /// <summary>
    /// destroyPropertyValue does nothing, so only the optional delete under bit 0 of flags has an
    /// effect.
    /// </summary>
    public static unsafe void* deletePropertyValue(property_value* self, uint flags)
    {
        destroyPropertyValue(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Same property teardown as destroyObject, then removes the object from its type's storage.
    /// </summary>
    public static unsafe void removeFromType(@object* self)
    {
        property_value* current = (property_value*)*(int*)((nint)self + 4);
        while (current != null)
        {
            property_value* property = current;
            current = getNext(current);
            deletePropertyValue(property, 0u);
        }

        removeObject((type*)*(int*)((nint)self + 8), self);
    }

    /// <summary>
    /// Unlinks and deletes the first property named propnm. Names are compared by pointer without
    /// interning, so propnm must already be the interned pointer, and the list must not be empty
    /// because its head is read at once. Returns 1 when removed, else 0.
    /// </summary>
    public static unsafe int removeProperty(@object* self, sbyte* propnm)
    {
        property_value* current = (property_value*)*(int*)((nint)self + 4);
        int result = 0;
        if ((nint)getName(current) == (nint)propnm)
        {
            *(int*)((nint)self + 4) = (int)getNext(current);
            deletePropertyValue(current, 0u);
            result = 1;
        }
        else
        {
            property_value* previous = current;
            current = getNext(current);
            while (result == 0 && current != null)
            {
                if ((nint)getName(current) == (nint)propnm)
                {
                    setNext(previous, getNext(current));
                    deletePropertyValue(current, 0u);
                    result = 1;
                }
                else
                {
                    previous = current;
                    current = getNext(current);
                }
            }
        }

        return result;
    }

    public static unsafe void destroyVolObject(volobject* self)
    {
        destroyObject((@object*)self);
    }

    /// <summary>
    /// 1024 bytes of text at the start, a write pointer at 1024 set to the text start, a count at
    /// 1028 and the capacity 1024 at 1032.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe outputbuffer* initOutputBuffer(outputbuffer* self)
    {
        memset((void*)self, 0, 1024u);
        *(int*)((nint)self + 1024) = (int)self;
        *(int*)((nint)self + 1028) = 0;
        *(int*)((nint)self + 1032) = 1024;
        return self;
    }

    public static unsafe sbyte* getText(outputbuffer* self)
    {
        return (sbyte*)self;
    }

    /// <summary>
    /// Resets the text, the write pointer and the count; the capacity at 1032 is kept.
    /// </summary>
    public static unsafe void clear(outputbuffer* self)
    {
        memset((void*)self, 0, 1024u);
        *(int*)((nint)self + 1024) = (int)self;
        *(int*)((nint)self + 1028) = 0;
    }

    public static unsafe void destroyTable(table* self)
    {
    }

    /// <summary>
    /// Allocates a subtype list node with malloc, type pointer at 0 and next at 4. It is placed in
    /// front of curr, so the caller stores the returned node as the new head.
    /// </summary>
    public static unsafe typestp* makenewtypestp(typestp* curr, type* super)
    {
        typestp* entry = (typestp*)malloc((uint)sizeof(typestp));
        *(int*)((nint)entry + 4) = (int)curr;
        *(int*)entry = (int)super;
        return entry;
    }

    /// <summary>
    /// Unlinks and frees the first list node whose type is t; the type itself is not freed. An
    /// empty list is left alone.
    /// </summary>
    public static unsafe void removeSubtype(type* self, type* t)
    {
        typestp* current = (typestp*)*(int*)((nint)self + 52);
        typestp* previous = default;
        if (current != null)
        {
            if ((type*)*(int*)current == t)
            {
                *(int*)((nint)self + 52) = *(int*)((nint)current + 4);
                free((void*)current);
            }
            else
            {
                while ((type*)*(int*)current != t && current != null)
                {
                    previous = current;
                    current = (typestp*)*(int*)((nint)current + 4);
                }

                if ((type*)*(int*)current == t)
                {
                    *(int*)((nint)previous + 4) = *(int*)((nint)current + 4);
                    free((void*)current);
                }
            }
        }
    }

    public static unsafe void* deleteTable(table* self, uint flags)
    {
        destroyTable(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// The owning database sits at offset 56; name interning for this type goes through it.
    /// </summary>
    public static unsafe int setDatabase(type* self, database* db)
    {
        *(int*)((nint)self + 56) = (int)db;
        return 1;
    }

    /// <summary>
    /// Builds an index on prop for this type and then, recursively, for each subtype. Returns 0
    /// when the prototype lacks the property or an index already exists; subtype results are not
    /// checked.
    /// </summary>
    public static unsafe int buildIndex(type* self, sbyte* prop)
    {
        typestp* subType;
        table* index;
        property_value* property = findProperty((@object*)((nint)self + 4), prop);
        index = findIndex(self, prop);
        int result;
        if (property != null && index == null)
        {
            // addEmptyIndex registers the index before fillIndex populates it.
            fillIndex(self, prop, addEmptyIndex(self, prop));
            subType = (typestp*)*(int*)((nint)self + 52);
            while (subType != null)
            {
                buildIndex((type*)*(int*)subType, prop);
                subType = (typestp*)*(int*)((nint)subType + 4);
            }

            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// The index list at offset 44 holds nodes with the index table at 20 and the next node at 24;
    /// the matching node is unlinked and freed and the table's entries released. Subtypes are
    /// processed whether or not this type had the index, and 1 is always returned.
    /// </summary>
    public static unsafe int dropIndex(type* self, sbyte* propnm)
    {
        indextp* entry;
        table* index;
        typestp* subTypes;
        sbyte* propName = internString((database*)*(int*)((nint)self + 56), propnm);
        index = findIndex(self, propName);
        type* subType;
        if (index != null)
        {
            entry = (indextp*)*(int*)((nint)self + 44);
            if ((table*)*(int*)((nint)entry + 20) == index)
            {
                releaseEntries(index);
                *(int*)((nint)self + 44) = *(int*)((nint)entry + 24);
                free((void*)entry);
            }
            else
            {
                while (entry != null)
                {
                    indextp* previous = entry;
                    entry = (indextp*)*(int*)((nint)entry + 24);
                    if ((table*)*(int*)((nint)entry + 20) == index)
                    {
                        *(int*)((nint)previous + 24) = *(int*)((nint)entry + 24);
                        free((void*)entry);
                        entry = null;
                        releaseEntries(index);
                    }
                }
            }
        }

        subTypes = (typestp*)*(int*)((nint)self + 52);
        while (subTypes != null)
        {
            subType = (type*)*(int*)subTypes;
            dropIndex(subType, propName);
            subTypes = (typestp*)*(int*)((nint)subTypes + 4);
        }

        return 1;
    }

    /// <summary>
    /// Frees the object's property nodes and, when bit 0 of flags is set, the object's memory.
    /// </summary>
    public static unsafe void* deleteObject(@object* self, uint flags)
    {
        destroyObject(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// A type keeps its prototype object at offset 4, so the prototype's property list is the field
    /// at 8 and its type pointer the field at 12; the database comes from that type. A name also
    /// present in the hidden list at 60 is reported as absent even when the main list holds it.
    /// </summary>
    public static unsafe property_value* findProperty(type* self, sbyte* nm)
    {
        property_value* property, hidden;
        sbyte* propName;
        database* db = getDatabase((type*)*(int*)((nint)self + 12));
        propName = internString(db, nm);
        property = (property_value*)*(int*)((nint)self + 8);
        while (property != null && (nint)getName(property) != (nint)propName)
        {
            property = getNext(property);
        }

        hidden = (property_value*)*(int*)((nint)self + 60);
        while (hidden != null && (nint)getName(hidden) != (nint)propName)
        {
            hidden = getNext(hidden);
        }

        if (hidden != null)
        {
            property = null;
        }

        return property;
    }

    /// <summary>
    /// Removes the property from the prototype's list and every matching entry from the hidden
    /// list, then repeats for each subtype with the original pnm, which each subtype interns again.
    /// The prototype's list must not be empty, because removeProperty on the prototype reads its
    /// head.
    /// </summary>
    public static unsafe void removeProperty(type* self, sbyte* pnm)
    {
        property_value* current;
        typestp* subTypes;
        sbyte* propName = internString((database*)*(int*)((nint)self + 56), pnm);
        removeProperty((@object*)((nint)self + 4), propName);
        current = (property_value*)*(int*)((nint)self + 60);
        if (current != null)
        {
            if ((nint)getName(current) == (nint)propName)
            {
                *(int*)((nint)self + 60) = (int)getNext(current);
                deletePropertyValue(current, 0u);
            }
            else
            {
                property_value* previous = current;
                current = getNext(current);
                while (current != null)
                {
                    if ((nint)getName(current) == (nint)propName)
                    {
                        setNext(previous, getNext(current));
                        deletePropertyValue(current, 0u);
                        // After a deletion current is refetched from previous, so adjacent matches
                        // are all removed.
                        current = getNext(previous);
                    }
                    else
                    {
                        previous = current;
                        current = getNext(current);
                    }
                }
            }
        }

        subTypes = (typestp*)*(int*)((nint)self + 52);
        while (subTypes != null)
        {
            type* subType = (type*)*(int*)subTypes;
            removeProperty(subType, pnm);
            subTypes = (typestp*)*(int*)((nint)subTypes + 4);
        }
    }

    /// <summary>
    /// The extent table at offset 40 lists every object of this type; scans without an index run
    /// over it.
    /// </summary>
    public static unsafe table* getExtent(type* self)
    {
        int extent = *(int*)((nint)self + 40);
        return (table*)extent;
    }

    public static unsafe property_value* getProperties(type* self)
    {
        int properties = *(int*)((nint)self + 8);
        return (property_value*)properties;
    }

    public static unsafe database* getDatabase(type* self)
    {
        int db = *(int*)((nint)self + 56);
        return (database*)db;
    }

    /// <summary>
    /// Depth-first search over the subtype tree comparing up to 20 bytes of the name at offset 20;
    /// returns the first match or null. Names that agree in their first 20 characters therefore
    /// match each other.
    /// </summary>
    public static unsafe type* findType(type* self, sbyte* nm)
    {
        typestp* subTypes;
        type* found;
        if (strncmp(nm, (sbyte*)((nint)self + 20), 20u) == 0)
        {
            found = self;
        }
        else
        {
            subTypes = (typestp*)*(int*)((nint)self + 52);
            found = null;
            while (subTypes != null && found == null)
            {
                found = findType((type*)*(int*)subTypes, nm);
                subTypes = (typestp*)*(int*)((nint)subTypes + 4);
            }
        }

        return found;
    }

    public static unsafe sbyte* getName(type* self)
    {
        nint name = (nint)self + 20;
        return (sbyte*)name;
    }

    /// <summary>
    /// Property names are iterated with a cursor stored in the type at offset 80: this call resets
    /// it to the list head and returns the first name, nextPropertyName returns the rest until
    /// null. Two walks over the same type share the cursor.
    /// </summary>
    public static unsafe sbyte* firstPropertyName(type* self)
    {
        *(int*)((nint)self + 80) = *(int*)((nint)self + 8);
        sbyte* name;
        if (*(int*)((nint)self + 80) != 0)
        {
            name = getName((property_value*)*(int*)((nint)self + 80));
            *(int*)((nint)self + 80) = (int)getNext((property_value*)*(int*)((nint)self + 80));
        }
        else
        {
            name = null;
        }

        return name;
    }

    public static unsafe sbyte* nextPropertyName(type* self)
    {
        sbyte* name;
        if (*(int*)((nint)self + 80) != 0)
        {
            name = getName((property_value*)*(int*)((nint)self + 80));
            *(int*)((nint)self + 80) = (int)getNext((property_value*)*(int*)((nint)self + 80));
        }
        else
        {
            name = null;
        }

        return name;
    }

    /// <summary>
    /// Parses inp as an unsigned decimal oid. The first digit weighs 10 to the power length - 1 and
    /// each later digit a tenth of the previous, so "42" gives 4*10 + 2*1 = 42. A non-digit sets
    /// pos to twice the length as a marker; then *obj becomes 0 and 0 is returned. Otherwise the
    /// object is looked up by type name and oid and written to *obj only if found, and 1 is
    /// returned either way.
    /// </summary>
    public static unsafe int findObjectByOidText(type* self, sbyte* inp, void* obj)
    {
        int pos;
        sbyte ch;
        int length = (int)strlen(inp);
        pos = 0;
        int factor;
        int oid = 0;
        factor = (int)pow(10d, length - 1);
        ch = *(sbyte*)((nint)inp + pos);
        while (pos < length && ch != 0)
        {
            if (isdigit(ch) != 0)
            {
                oid = oid + (ch - 48) * factor;
                factor = factor / 10;
                pos = pos + 1;
                ch = *(sbyte*)((nint)inp + pos);
            }
            else
            {
                pos = length * 2;
            }
        }

        int result;
        // An empty inp also lands here: length 0 makes the marker 0, equal to the unmoved pos.
        if (pos == length * 2)
        {
            *(int*)obj = 0;
            result = 0;
        }
        else
        {
            @object* found = findObjectByOid((database*)*(int*)((nint)self + 56), (sbyte*)((nint)self + 20), oid);
            if (found != null)
            {
                *(int*)obj = (int)found;
            }

            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Writes nothing for this type and reports success.
    /// </summary>
    public static unsafe int save(voltype* self, ofstream* databasefile, int how)
    {
        return 1;
    }

    /// <summary>
    /// Bucket count at 0 and bucket array pointer at 8 start at 0; getBucket divides by the count,
    /// so it must be set before any string is interned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe stringtable* initStringTable(stringtable* self)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Sums the signed byte values and reduces the sum modulo the bucket count as unsigned numbers.
    /// Example "ab" with 16 buckets: 97 + 98 = 195, and 195 mod 16 = 3. Bytes above 127 add
    /// negative values, and the unsigned reduction still yields a bucket in range.
    /// </summary>
    public static unsafe int getBucket(stringtable* self, sbyte* prop)
    {
        int pos;
        int sum = 0;
        pos = 0;
        while (*(sbyte*)((nint)prop + pos) != 0)
        {
            sum = *(sbyte*)((nint)prop + pos) + sum;
            pos = pos + 1;
        }

        int bucket = (int)((uint)sum % (uint)*(int*)self);
        return bucket;
    }

    /// <summary>
    /// Each bucket is an 8-byte list head inside the array at offset 8. The text of the entry
    /// findOrAppend returns for str is handed back; names elsewhere are compared by pointer and
    /// depend on equal text always giving this same pointer.
    /// </summary>
    public static unsafe sbyte* internString(stringtable* self, sbyte* str)
    {
        linked_stringlist* entry;
        int bucket = getBucket(self, str);
        entry = (linked_stringlist*)(*(int*)((nint)self + 8) + bucket * 8);
        entry = findOrAppend(entry, str);
        return getText(entry);
    }

    /// <summary>
    /// The size field at offset 132 follows the two 64-byte name areas and the kind.
    /// </summary>
    public static unsafe void setSize(PropertyDef* self, int s)
    {
        *(int*)((nint)self + 132) = s;
    }

    public static unsafe int getSize(PropertyDef* self)
    {
        int size = *(int*)((nint)self + 132);
        return size;
    }

    public static unsafe collection* getSetValue(PropertyDef* self)
    {
        int values = *(int*)((nint)self + 136);
        return (collection*)values;
    }

    /// <summary>
    /// Keyword text for token t from the 44-entry pointer table at offset 548; t must be 0 to 43.
    /// </summary>
    public static unsafe sbyte* getTokenText(scanner* self, int t)
    {
        int keyword = *(int*)((nint)self + 548 + t * 4);
        return (sbyte*)keyword;
    }

    /// <summary>
    /// Line counter at offset 732, advanced by countLine.
    /// </summary>
    public static unsafe int getLineNumber(scanner* self)
    {
        int line = *(int*)((nint)self + 732);
        return line;
    }

    /// <summary>
    /// The parser embeds its scanner at offset 512.
    /// </summary>
    public static unsafe int getLineNumber(parser* self)
    {
        return getLineNumber((scanner*)((nint)self + 512));
    }

    /// <summary>
    /// Destroys the node, which also deletes the rest of the list and its variables, and frees it
    /// when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* deleteLinkedVariableList(linked_variablelist* self, uint flags)
    {
        destroyLinkedVariableList(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Closes the script file, deletes the whole variable list with its variables, and zeroes the
    /// list pointer so a second call deletes nothing.
    /// </summary>
    public static unsafe void closeScript(parser* self)
    {
        closeFile((scanner*)((nint)self + 512));
        if (*(int*)((nint)self + 1248) != 0)
        {
            deleteLinkedVariableList((linked_variablelist*)*(int*)((nint)self + 1248), 1u);
        }

        *(int*)((nint)self + 1248) = 0;
    }

    /// <summary>
    /// Stores the file name at the start of the parser, opens it in the scanner at 512 and reads
    /// statements until token 41 or a status of -1. Token 2 begins a create statement and 21 a set
    /// statement; any other token is reported as a syntax error and skipped, and parsing continues.
    /// The script is closed on every path and the last status returned.
    /// </summary>
    public static unsafe int parseFile(parser* self, sbyte* fnm)
    {
        int token = 0;
        int status = 0;
        strcpy((sbyte*)self, fnm);
        openFile((scanner*)((nint)self + 512), (sbyte*)self);
        token = nextToken((scanner*)((nint)self + 512));
        while (token != 41 && status != -1)
        {
            switch (token)
            {
                case 2:
                    status = parseCreateStatement(self, token, null);
                    break;
                case 21:
                    status = parseSetStatement(self, token);
                    break;
                default:
                    reportSyntaxError(self, 2, token, -1);
                    break;
            }

            token = nextToken((scanner*)((nint)self + 512));
        }

        closeScript(self);
        return status;
    }

    /// <summary>
    /// t must be 2; otherwise an error is reported but the statement is still parsed. The next
    /// token selects the form: 14, 17, 20 or 42. With an owner only form 20 is allowed; any other
    /// form is reported as a semantic error and then dispatched anyway. An unknown form is reported
    /// and 1 returned.
    /// </summary>
    public static unsafe int parseCreateStatement(parser* self, int t, variable* owner)
    {
        if (t != 2)
        {
            reportSyntaxError(self, 2, t, -2);
        }

        int token = nextToken((scanner*)((nint)self + 512));
        if (owner != null && token != 20)
        {
            reportSemanticError(self, 7, getName(owner), 0);
        }

        int result;
        if (token == 14)
        {
            result = parseCreateType(self, token);
        }
        else if (token == 17)
        {
            result = parseCreateProperties(self, token);
        }
        else if (token == 20)
        {
            result = parseCreateObject(self, token, owner);
        }
        else if (token == 42)
        {
            result = parseCreateVariable(self, token);
        }
        else
        {
            reportSyntaxError(self, 14, token, -1);
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Destroys the node, which also deletes the rest of the list and its definitions, and frees it
    /// when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* deleteLinkedPropertyDefList(linked_propertydeflist* self, uint flags)
    {
        destroyLinkedPropertyDefList(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// The error text lives at offset 256 of the parser, after the 256-byte file name.
    /// </summary>
    public static unsafe sbyte* getErrorText(parser* self)
    {
        nint name = (nint)self + 256;
        return (sbyte*)name;
    }

    /// <summary>
    /// The element pointer sits at 0 and the next node at 4; a new node is unlinked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_variablelist* initLinkedVariableList(linked_variablelist* self, variable* elem)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)elem;
        return self;
    }

    /// <summary>
    /// Deletes the rest of the list first, recursively, so depth equals list length, and then this
    /// node's variable; the list owns its nodes and their variables.
    /// </summary>
    public static unsafe void destroyLinkedVariableList(linked_variablelist* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            deleteLinkedVariableList((linked_variablelist*)*(int*)((nint)self + 4), 1u);
        }

        variable* element = (variable*)*(int*)self;
        if (element != null)
        {
            deleteVariable(element, 1u);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_propertydeflist* initLinkedPropertyDefList(linked_propertydeflist* self, PropertyDef* elem)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)elem;
        return self;
    }

    /// <summary>
    /// Same recursive ownership as the variable list: later nodes are deleted first, then this
    /// node's definition.
    /// </summary>
    public static unsafe void destroyLinkedPropertyDefList(linked_propertydeflist* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            deleteLinkedPropertyDefList((linked_propertydeflist*)*(int*)((nint)self + 4), 1u);
        }

        PropertyDef* element = (PropertyDef*)*(int*)self;
        if (element != null)
        {
            deletePropertyDef(element, 1u);
        }
    }

    public static unsafe linked_propertydeflist* getNext(linked_propertydeflist* self)
    {
        int next = *(int*)((nint)self + 4);
        return (linked_propertydeflist*)next;
    }

    public static unsafe PropertyDef* getPropertyDef(linked_propertydeflist* self)
    {
        int element = *(int*)self;
        return (PropertyDef*)element;
    }

    public static unsafe void* deleteVariable(variable* self, uint flags)
    {
        destroyVariable(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    public static unsafe void* deletePropertyDef(PropertyDef* self, uint flags)
    {
        destroyPropertyDef(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    public static unsafe linked_variablelist* getNext(linked_variablelist* self)
    {
        int next = *(int*)((nint)self + 4);
        return (linked_variablelist*)next;
    }

    public static unsafe void setNext(linked_variablelist* self, linked_variablelist* ne)
    {
        *(int*)((nint)self + 4) = (int)ne;
    }

    public static unsafe void setNext(linked_propertydeflist* self, linked_propertydeflist* ne)
    {
        *(int*)((nint)self + 4) = (int)ne;
    }

    /// <summary>
    /// Returns 10 to the power i for i of 0 or more, and 1 for negative i since the loop never
    /// runs. Example i = 2: the passes for 2 and 1 multiply by 10, the pass for 0 does not, giving
    /// 100. Results beyond int range wrap.
    /// </summary>
    public static int pow10(int i)
    {
        int power = 1;
        while (i >= 0)
        {
            if (i != 0)
            {
                power = power * 10;
            }

            i = i - 1;
        }

        return power;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe validation* initValidation(validation* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Stores the database pointer as the only field.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe validation* initValidation(validation* self, database* d)
    {
        *(int*)self = (int)d;
        return self;
    }

    public static unsafe void destroyValidation(validation* self)
    {
    }

    /// <summary>
    /// True only for the ASCII digits '0' (48) to '9' (57).
    /// </summary>
    public static unsafe int isDigit(validation* self, sbyte ch)
    {
        int isDigit;
        if (ch <= 57 && ch >= 48)
        {
            isDigit = 1;
        }
        else
        {
            isDigit = 0;
        }

        return isDigit;
    }

    /// <summary>
    /// Parses an optional '-' followed by decimal digits; the first digit weighs pow10 of the digit
    /// count minus 1. Example "-305": length 4, weight pow10(2) = 100, so 3*100 + 0*10 + 5*1 = 305,
    /// stored as -305. A non-digit sets pos to twice the length and 0 is returned without writing
    /// *value. Values beyond int range wrap.
    /// </summary>
    public static unsafe int parseInt(validation* self, sbyte* inp, int* value)
    {
        int pos;
        sbyte ch;
        int length = (int)strlen(inp);
        pos = 0;
        int factor, number;
        int sign = 1;
        number = 0;
        ch = *(sbyte*)((nint)inp + pos);
        if (ch == 45)
        {
            sign = -1;
            pos = pos + 1;
            ch = *(sbyte*)((nint)inp + pos);
            factor = pow10(length - 2);
        }
        else
        {
            factor = pow10(length - 1);
        }

        while (pos < length && ch != 0)
        {
            if (isDigit(self, ch) != 0)
            {
                number = number + (ch - 48) * factor;
                factor = factor / 10;
                pos = pos + 1;
                ch = *(sbyte*)((nint)inp + pos);
            }
            else
            {
                pos = length * 2;
            }
        }

        int result;
        // An empty string also matches the marker, since pos and 2*length are both 0; a lone '-'
        // stores 0 and returns 1.
        if (pos == length * 2)
        {
            result = 0;
        }
        else
        {
            *value = number * sign;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Deletes, in place, every byte with a value of 32 or less by shifting the rest left one
    /// place, terminator included; the position advances only past kept bytes, so runs of blanks
    /// all go. Bytes above 127 are negative as sbyte and are removed too. Example " a b" becomes
    /// "ab". Always returns 1.
    /// </summary>
    public static unsafe int removeBlanks(validation* self, sbyte* ch)
    {
        int pos, shift;
        int length = (int)strlen(ch);
        pos = 0;
        sbyte current = *(sbyte*)((nint)ch + pos);
        while (current != 0 && pos <= length)
        {
            if (current <= 32)
            {
                shift = pos;
                while (shift < length)
                {
                    *(sbyte*)((nint)ch + shift) = *(sbyte*)((nint)ch + (shift + 1));
                    shift = shift + 1;
                }

                length = length - 1;
            }
            else
            {
                pos = pos + 1;
            }

            current = *(sbyte*)((nint)ch + pos);
        }

        return 1;
    }

    /// <summary>
    /// Destroys the stream and frees it when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* deleteQueryStream(query_stream* self, uint flags)
    {
        destroyQueryStream(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Restarts the extent walk from its stored start and prepares the scan on the current type:
    /// with no index on the stream's property, the type's extent is scanned in full; with an index,
    /// only the bucket that the stored comparison value hashes to, read from the slot of the value
    /// kind. Kind 2 and kinds outside 0 to 8 start no scan.
    /// </summary>
    public static unsafe int openCurrentTable(query_stream* self)
    {
        *(int*)((nint)self + 32) = *(int*)((nint)self + 24);
        table* index = findIndex((type*)*(int*)((nint)self + 16), (sbyte*)*(int*)((nint)self + 44));
        *(int*)((nint)self + 20) = (int)index;
        if (index == null)
        {
            index = getExtent((type*)*(int*)((nint)self + 16));
            *(int*)((nint)self + 20) = (int)index;
            beginScan((table*)*(int*)((nint)self + 20), -3, self);
        }
        else
        {
            switch (*(int*)((nint)self + 40))
            {
                case 0:
                    beginScan(index, getBucket(index, *(int*)((nint)self + 48)), self);
                    break;
                case 1:
                    beginScan(index, getBucket(index, *(float*)((nint)self + 52)), self);
                    break;
                case 2:
                    break;
                case 3:
                    beginScan(index, getBucket(index, (sbyte*)*(int*)((nint)self + 56)), self);
                    break;
                case 4:
                    beginScan(index, getBucket(index, (@object*)*(int*)((nint)self + 60)), self);
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    beginScan(index, getBucket(index, (collection*)*(int*)((nint)self + 64)), self);
                    break;
            }
        }

        return 1;
    }

    /// <summary>
    /// The operator text is stored as given; it is interned only when the caller passes an interned
    /// pointer.
    /// </summary>
    public static unsafe int setOperator(query_stream* self, sbyte* op)
    {
        *(int*)((nint)self + 68) = (int)op;
        return 1;
    }

    /// <summary>
    /// Besides real bucket numbers, -1 means a full scan has not started and -2 that the scan is
    /// exhausted; scanNext interprets both.
    /// </summary>
    public static unsafe int setCurrentBucket(query_stream* self, int i)
    {
        *(int*)((nint)self + 4) = i;
        return i;
    }

    public static unsafe int setCurrentNode(query_stream* self, linked_list* l)
    {
        *(int*)((nint)self + 12) = (int)l;
        return 1;
    }

    /// <summary>
    /// Mode -3 scans across all buckets, -4 stays inside one bucket.
    /// </summary>
    public static unsafe int setScanMode(query_stream* self, int s)
    {
        *(int*)((nint)self + 8) = s;
        return 1;
    }

    public static unsafe int setCurrentObject(query_stream* self, @object* o)
    {
        *(int*)((nint)self + 36) = (int)o;
        return 1;
    }

    public static unsafe int setCurrentType(query_stream* self, type* t)
    {
        *(int*)((nint)self + 16) = (int)t;
        return 1;
    }

    public static unsafe int setCurrentTable(query_stream* self, table* t)
    {
        *(int*)((nint)self + 20) = (int)t;
        return 1;
    }

    /// <summary>
    /// Sets both the start of the extent list at 24 and the cursor at 32; openCurrentTable later
    /// resets the cursor from the start.
    /// </summary>
    public static unsafe int setExtentList(query_stream* self, typestp* es)
    {
        *(int*)((nint)self + 24) = (int)es;
        *(int*)((nint)self + 32) = (int)es;
        return 1;
    }

    /// <summary>
    /// The match functions stop moving to further types once the cursor at 32 equals this end.
    /// </summary>
    public static unsafe int setExtentListEnd(query_stream* self, typestp* ee)
    {
        *(int*)((nint)self + 28) = (int)ee;
        return 1;
    }

    public static unsafe int setValueKind(query_stream* self, int i)
    {
        *(int*)((nint)self + 40) = i;
        return 1;
    }

    /// <summary>
    /// The property name is interned in the current type's database so index and property lookups
    /// can compare pointers; null stores 0. The current type must be set first.
    /// </summary>
    public static unsafe int setPropertyName(query_stream* self, sbyte* p)
    {
        if (p != null)
        {
            database* db = getDatabase((type*)*(int*)((nint)self + 16));
            *(int*)((nint)self + 44) = (int)internString(db, p);
        }
        else
        {
            *(int*)((nint)self + 44) = 0;
        }

        return 1;
    }

    public static unsafe int setIntValue(query_stream* self, int i)
    {
        *(int*)((nint)self + 48) = i;
        return 1;
    }

    public static unsafe int setRealValue(query_stream* self, float f)
    {
        *(float*)((nint)self + 52) = f;
        return 1;
    }

    /// <summary>
    /// Interned in the current type's database, so the type must be set first and the stored
    /// pointer can be compared by identity.
    /// </summary>
    public static unsafe int setStringValue(query_stream* self, sbyte* cv)
    {
        database* db = getDatabase((type*)*(int*)((nint)self + 16));
        *(int*)((nint)self + 56) = (int)internString(db, cv);
        return 1;
    }

    public static unsafe int setObjectValue(query_stream* self, @object* o)
    {
        *(int*)((nint)self + 60) = (int)o;
        return 1;
    }

    public static unsafe int setSetValue(query_stream* self, collection* s)
    {
        *(int*)((nint)self + 64) = (int)s;
        return 1;
    }

    public static unsafe int getCurrentBucket(query_stream* self)
    {
        int bucket = *(int*)((nint)self + 4);
        return bucket;
    }

    /// <summary>
    /// A node with neither successor nor object is an empty bucket head; it is cleared and reported
    /// as null, so scanNext moves on instead of returning an empty entry.
    /// </summary>
    public static unsafe linked_list* getCurrentNode(query_stream* self)
    {
        if (*(int*)((nint)self + 12) != 0 && getNext((linked_list*)*(int*)((nint)self + 12)) == null && getObject((linked_list*)*(int*)((nint)self + 12)) == null)
        {
            *(int*)((nint)self + 12) = 0;
        }

        int current = *(int*)((nint)self + 12);
        return (linked_list*)current;
    }

    public static unsafe int getScanMode(query_stream* self)
    {
        int scanMode = *(int*)((nint)self + 8);
        return scanMode;
    }

    public static unsafe @object* getCurrentObject(query_stream* self)
    {
        int current = *(int*)((nint)self + 36);
        return (@object*)current;
    }

    public static unsafe type* getCurrentType(query_stream* self)
    {
        int objectType = *(int*)((nint)self + 16);
        return (type*)objectType;
    }

    public static unsafe table* getCurrentTable(query_stream* self)
    {
        int index = *(int*)((nint)self + 20);
        return (table*)index;
    }

    public static unsafe sbyte* getPropertyName(query_stream* self)
    {
        int propName = *(int*)((nint)self + 44);
        return (sbyte*)propName;
    }

    public static unsafe int getIntValue(query_stream* self)
    {
        int value = *(int*)((nint)self + 48);
        return value;
    }

    public static unsafe float getRealValue(query_stream* self)
    {
        float value = *(float*)((nint)self + 52);
        return value;
    }

    public static unsafe sbyte* getStringValue(query_stream* self)
    {
        int value = *(int*)((nint)self + 56);
        return (sbyte*)value;
    }

    public static unsafe @object* getObjectValue(query_stream* self)
    {
        int value = *(int*)((nint)self + 60);
        return (@object*)value;
    }

    public static unsafe collection* getSetValue(query_stream* self)
    {
        int value = *(int*)((nint)self + 64);
        return (collection*)value;
    }

    public static unsafe int getValueKind(query_stream* self)
    {
        int kind = *(int*)((nint)self + 40);
        return kind;
    }

    /// <summary>
    /// Compares the stream's stored value of the set's own kind against sv: for scalar kinds the
    /// number of occurrences in sv, for kinds 5 to 8 whether sv is a subset of the stored set. Null
    /// sv or any other kind gives -1.
    /// </summary>
    public static unsafe int countValueInSet(query_stream* self, collection* sv)
    {
        int result;
        if (sv == null)
        {
            result = -1;
        }
        else
        {
            int matches;
            switch (getKind(sv))
            {
                case 0:
                    matches = countInSet(self, sv, *(int*)((nint)self + 48));
                    break;
                case 1:
                    matches = countInSet(self, sv, *(float*)((nint)self + 52));
                    break;
                case 3:
                    matches = countInSet(self, sv, (sbyte*)*(int*)((nint)self + 56));
                    break;
                case 4:
                    matches = countInSet(self, sv, (@object*)*(int*)((nint)self + 60));
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    matches = countInSet(self, sv, (collection*)*(int*)((nint)self + 64));
                    break;
                default:
                    matches = -1;
                    break;
            }

            result = matches;
        }

        return result;
    }

    public static unsafe int countInSet(query_stream* self, collection* sv, int cmpval)
    {
        return countOccurrences(sv, cmpval);
    }

    public static unsafe int countInSet(query_stream* self, collection* sv, float cmpval)
    {
        return countOccurrences(sv, cmpval);
    }

    public static unsafe int countInSet(query_stream* self, collection* sv, sbyte* cmpval)
    {
        return countOccurrences(sv, cmpval);
    }

    public static unsafe int countInSet(query_stream* self, collection* sv, @object* cmpval)
    {
        return countOccurrences(sv, cmpval);
    }

    /// <summary>
    /// For sets the answer is isSubsetOf(sv, cmpval): 1 when every element of sv is in cmpval, not
    /// a count.
    /// </summary>
    public static unsafe int countInSet(query_stream* self, collection* sv, collection* cmpval)
    {
        return isSubsetOf(sv, cmpval);
    }

    /// <summary>
    /// Returns the next object whose int property satisfies the stored operator against inval, or
    /// null. Objects come from scanNext on the current table; when a table is exhausted the stream
    /// moves to the next type in the extent list until the cursor at 32 reaches the end at 28. With
    /// no current table it returns null at once.
    /// </summary>
    public static unsafe @object* nextIntMatch(query_stream* self, int inval)
    {
        @object* current;
        property_value* property = null;
        int finished;
        type* subType = null;
        finished = 0;
        if (*(int*)((nint)self + 20) == 0)
        {
            current = null;
        }
        else
        {
            current = scanNext(getCurrentTable(self), self);
        }

        if (current != null)
        {
            property = findProperty(current, getPropertyName(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, inval, subType);
                current = scanNext(getCurrentTable(self), self);
                if (current != null)
                {
                    property = findProperty(current, getPropertyName(self));
                }
            }
        }

        // finished ends the search once the scan is empty and the extent cursor has reached its
        // end; current is null then.
        while (finished == 0 && property != null && isOperatorSatisfied(self, getOperator(self), getIntValue(property), inval) == 0)
        {
            current = scanNext(getCurrentTable(self), self);
            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, inval, subType);
                current = scanNext(getCurrentTable(self), self);
            }

            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) == *(int*)((nint)self + 28))
            {
                finished = 1;
            }

            if (current != null)
            {
                property = findProperty(current, getPropertyName(self));
            }
        }

        return current;
    }

    /// <summary>
    /// Same walk as nextIntMatch for real properties, compared with the stored operator against
    /// realval.
    /// </summary>
    public static unsafe @object* nextRealMatch(query_stream* self, float realval)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = scanNext(getCurrentTable(self), self);
        if (current != null)
        {
            property = findProperty(current, getPropertyName(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, realval, subType);
                current = scanNext(getCurrentTable(self), self);
                if (current != null)
                {
                    property = findProperty(current, getPropertyName(self));
                }
            }
        }

        while (current != null && isOperatorSatisfied(self, getOperator(self), getRealValue(property), realval) == 0)
        {
            current = scanNext(getCurrentTable(self), self);
            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, realval, subType);
                current = scanNext(getCurrentTable(self), self);
            }

            if (current != null)
            {
                property = findProperty(current, getPropertyName(self));
            }
        }

        return current;
    }

    /// <summary>
    /// Compares each object's string property with the stream's stored interned string under the
    /// stored operator; charstringval itself is not compared.
    /// </summary>
    public static unsafe @object* nextStringMatch(query_stream* self, sbyte* charstringval)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = scanNext(getCurrentTable(self), self);
        if (current != null)
        {
            property = findProperty(current, getPropertyName(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, getStringValue(self), subType);
                current = scanNext(getCurrentTable(self), self);
                if (current != null)
                {
                    property = findProperty(current, getPropertyName(self));
                }
            }
        }

        while (current != null && isOperatorSatisfied(self, getOperator(self), getStringValue(property), getStringValue(self)) == 0)
        {
            current = scanNext(getCurrentTable(self), self);
            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, getStringValue(self), subType);
                current = scanNext(getCurrentTable(self), self);
            }

            if (current != null)
            {
                property = findProperty(current, getPropertyName(self));
            }
        }

        return current;
    }

    /// <summary>
    /// Matches by identity between the property's referenced object and objval; no operator is
    /// applied.
    /// </summary>
    public static unsafe @object* nextReferenceMatch(query_stream* self, @object* objval)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = scanNext(getCurrentTable(self), self);
        if (current != null)
        {
            property = findProperty(current, getPropertyName(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, objval, subType);
                current = scanNext(getCurrentTable(self), self);
                if (current != null)
                {
                    property = findProperty(current, getPropertyName(self));
                }
            }
        }

        while (current != null && (nint)getObjectValue(property) != (nint)objval)
        {
            current = scanNext(getCurrentTable(self), self);
            if (current != null)
            {
                property = findProperty(current, getPropertyName(self));
            }
            else if (*(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, objval, subType);
                current = scanNext(getCurrentTable(self), self);
                if (current != null)
                {
                    property = findProperty(current, getPropertyName(self));
                }
            }
        }

        return current;
    }

    /// <summary>
    /// Accepts an object when countValueInSet on its set property returns at least 1.
    /// </summary>
    public static unsafe @object* nextSetMatch(query_stream* self)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = scanNext(getCurrentTable(self), self);
        if (current != null)
        {
            property = findProperty(current, getPropertyName(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, subType);
                current = scanNext(getCurrentTable(self), self);
                if (current != null)
                {
                    property = findProperty(current, getPropertyName(self));
                }
            }
        }

        while (current != null && countValueInSet(self, getSetValue(property)) < 1)
        {
            current = scanNext(getCurrentTable(self), self);
            if (current != null)
            {
                property = findProperty(current, getPropertyName(self));
            }
            else if (*(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                moveToNextType(self, getStringValue(self), subType);
                current = scanNext(getCurrentTable(self), self);
                if (current != null)
                {
                    property = findProperty(current, getPropertyName(self));
                }
            }
        }

        return current;
    }

    /// <summary>
    /// Case-insensitive substring test: from each start position in mains it compares subs
    /// character by character through toupper and restarts one place further on a mismatch. Returns
    /// 1 once all of subs has matched. Example mains "Hello", subs "LL": positions 0 and 1 fail,
    /// position 2 matches both characters, giving 1. An empty subs or mains gives 0.
    /// </summary>
    public static unsafe int isLike(query_stream* self, sbyte* mains, sbyte* subs)
    {
        sbyte* mainPos = null;
        sbyte* subPos = null;
        int found;
        sbyte* start = null;
        found = 0;
        mainPos = mains;
        subPos = subs;
        while (mainPos != null && found == 0 && *mainPos != 0)
        {
            start = mainPos;
            while (subPos != null && found == 0)
            {
                if (subPos != null && mainPos != null && toupper(*subPos) == toupper(*mainPos))
                {
                    subPos = (sbyte*)((nint)subPos + 1);
                    mainPos = (sbyte*)((nint)mainPos + 1);
                    if (*subPos == 0)
                    {
                        found = 1;
                    }

                    // Reaching the end of mains mid-match ends this attempt; mainPos is restored
                    // from start below.
                    if (*mainPos == 0)
                    {
                        mainPos = null;
                        subPos = null;
                    }
                }
                else
                {
                    subPos = null;
                }
            }

            if (found == 0)
            {
                subPos = subs;
                start = (sbyte*)((nint)start + 1);
                mainPos = start;
            }
        }

        return found;
    }

    /// <summary>
    /// A property_value holds its kind at 0, int at 4, real at 8, string at 12, object at 16, set
    /// at 20, interned name at 24, next at 28 and the referenced object's type at 32.
    /// </summary>
    public static unsafe int getKind(property_value* self)
    {
        int kind = *(int*)self;
        return kind;
    }

    public static unsafe int getIntValue(property_value* self)
    {
        int value = *(int*)((nint)self + 4);
        return value;
    }

    public static unsafe sbyte* getStringValue(property_value* self)
    {
        int value = *(int*)((nint)self + 12);
        return (sbyte*)value;
    }

    public static unsafe float getRealValue(property_value* self)
    {
        float value = *(float*)((nint)self + 8);
        return value;
    }

    public static unsafe @object* getObjectValue(property_value* self)
    {
        int value = *(int*)((nint)self + 16);
        return (@object*)value;
    }

    public static unsafe collection* getSetValue(property_value* self)
    {
        int value = *(int*)((nint)self + 20);
        return (collection*)value;
    }

    /// <summary>
    /// All slots zeroed and kind 0, with no name; findProperty can never match it by name.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe property_value* initPropertyValue(property_value* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 24) = 0;
        *(int*)((nint)self + 28) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 4) = 0;
        *(float*)((nint)self + 8) = 0f;
        *(int*)((nint)self + 32) = 0;
        *(int*)((nint)self + 16) = 0;
        return self;
    }

    /// <summary>
    /// The name is interned in db so lookups by name compare pointers.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe property_value* initPropertyValue(property_value* self, int t, sbyte* nm, database* db)
    {
        *(int*)self = t;
        *(int*)((nint)self + 24) = (int)internString(db, nm);
        *(int*)((nint)self + 28) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 4) = 0;
        *(float*)((nint)self + 8) = 0f;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 32) = 0;
        return self;
    }

    /// <summary>
    /// Stores only into kind 0; any other kind returns 0 and leaves the value untouched.
    /// </summary>
    public static unsafe int setIntValue(property_value* self, int val)
    {
        int result;
        if (*(int*)self == 0)
        {
            *(int*)((nint)self + 4) = val;
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Stores only into kind 3, interning val in db first.
    /// </summary>
    public static unsafe int setStringValue(property_value* self, sbyte* val, database* db)
    {
        int result;
        if (*(int*)self == 3)
        {
            *(int*)((nint)self + 12) = (int)internString(db, val);
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Stores only into kind 1.
    /// </summary>
    public static unsafe int setRealValue(property_value* self, float val)
    {
        int result;
        if (*(int*)self == 1)
        {
            *(float*)((nint)self + 8) = val;
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Stores only into kind 4 and, for a non-null val, also records val's type at 32; a null val
    /// leaves the recorded type as it was.
    /// </summary>
    public static unsafe int setObjectValue(property_value* self, @object* val)
    {
        int result;
        if (*(int*)self == 4)
        {
            *(int*)((nint)self + 16) = (int)val;
            if (val != null)
            {
                *(int*)((nint)self + 32) = (int)getType(val);
            }

            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Accepts kinds 5 to 8; kind 9 is refused with 0.
    /// </summary>
    public static unsafe int setSetValue(property_value* self, collection* sv)
    {
        int result;
        if (*(int*)self == 5 || *(int*)self == 6 || *(int*)self == 8 || *(int*)self == 7)
        {
            *(int*)((nint)self + 20) = (int)sv;
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Links next only when no successor is set; unlike the collection version, refusal returns 0.
    /// </summary>
    public static unsafe int setNextIfUnset(property_value* self, property_value* next)
    {
        int result;
        if (*(int*)((nint)self + 28) == 0)
        {
            *(int*)((nint)self + 28) = (int)next;
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Always overwrites the successor, which removeProperty needs to unlink a node.
    /// </summary>
    public static unsafe int setNext(property_value* self, property_value* next)
    {
        *(int*)((nint)self + 28) = (int)next;
        return 1;
    }

    /// <summary>
    /// Writes the property in mode 2; writeValueToBuffer uses mode 1.
    /// </summary>
    public static unsafe void writeToBuffer(property_value* self, outputbuffer* buf)
    {
        writeToBuffer(self, buf, 2);
    }

    public static unsafe void writeValueToBuffer(property_value* self, outputbuffer* buf)
    {
        writeToBuffer(self, buf, 1);
    }

    public static unsafe sbyte* getName(property_value* self)
    {
        int name = *(int*)((nint)self + 24);
        return (sbyte*)name;
    }

    public static unsafe property_value* getNext(property_value* self)
    {
        int next = *(int*)((nint)self + 28);
        return (property_value*)next;
    }

    public static unsafe void destroyPropertyValue(property_value* self)
    {
    }

    /// <summary>
    /// Bucket count at 0 and bucket array at 8 start at 0. Each bucket is an 8-byte linked_list
    /// head, next at 0 and object at 4, stored inside the array.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe table* initTable(table* self)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Deletes every node of every bucket with flag 0, head included; flag 0 matters because heads
    /// live inside the bucket array and must not go through delete. The listed objects are left
    /// alone.
    /// </summary>
    public static unsafe void releaseEntries(table* self)
    {
        linked_list* entry;
        int bucket;
        linked_list* node;
        int lastBucket = *(int*)self - 1;
        bucket = 0;
        entry = (linked_list*)*(int*)((nint)self + 8);
        while (bucket <= lastBucket)
        {
            if (isEmpty(entry) == 0)
            {
                while (entry != null)
                {
                    node = entry;
                    entry = getNext(entry);
                    deleteLinkedList(node, 0u);
                }
            }
            else
            {
                deleteLinkedList(entry, 0u);
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }
    }

    /// <summary>
    /// destroyLinkedList does nothing, so only the optional delete under bit 0 of flags has an
    /// effect.
    /// </summary>
    public static unsafe void* deleteLinkedList(linked_list* self, uint flags)
    {
        destroyLinkedList(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Same walk as releaseEntries, but each listed object is also removed from its type, after its
    /// node is deleted and the successor has been read.
    /// </summary>
    public static unsafe void releaseEntriesAndObjects(table* self)
    {
        linked_list* entry;
        int bucket;
        linked_list* node;
        @object* item;
        int lastBucket = *(int*)self - 1;
        bucket = 0;
        entry = (linked_list*)*(int*)((nint)self + 8);
        while (bucket <= lastBucket)
        {
            if (isEmpty(entry) == 0)
            {
                while (entry != null)
                {
                    node = entry;
                    item = getObject(node);
                    entry = getNext(entry);
                    deleteLinkedList(node, 0u);
                    removeFromType(item);
                }
            }
            else
            {
                deleteLinkedList(entry, 0u);
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }
    }

    /// <summary>
    /// The unsigned modulo keeps negative ids in range: -1 with 10 buckets is 4294967295 mod 10 =
    /// 5.
    /// </summary>
    public static unsafe int getBucket(table* self, int oid)
    {
        int bucket = (int)((uint)oid % (uint)*(int*)self);
        return bucket;
    }

    /// <summary>
    /// The cast binds to the real before the multiplication: the value is truncated, multiplied by
    /// count + 1 and reduced unsigned modulo count. Example 2.7 with 10 buckets: 2 * 11 = 22,
    /// bucket 2.
    /// </summary>
    public static unsafe int getBucket(table* self, float realval)
    {
        int hash = (int)(double)realval * (*(int*)self + 1);
        int bucket = (int)((uint)hash % (uint)*(int*)self);
        return bucket;
    }

    /// <summary>
    /// The object's address, as a 32-bit int, is reduced with a signed remainder.
    /// </summary>
    public static unsafe int getBucket(table* self, @object* obj)
    {
        int hash = (int)obj;
        int bucket = hash % *(int*)self;
        return bucket;
    }

    /// <summary>
    /// Same byte sum as the string table's hash; a null string gives bucket 0.
    /// </summary>
    public static unsafe int getBucket(table* self, sbyte* str)
    {
        int pos;
        int sum = 0;
        pos = 0;
        if (str != null)
        {
            while (*(sbyte*)((nint)str + pos) != 0)
            {
                sum = *(sbyte*)((nint)str + pos) + sum;
                pos = pos + 1;
            }
        }

        int bucket = (int)((uint)sum % (uint)*(int*)self);
        return bucket;
    }

    /// <summary>
    /// Sums per element: ints as they are, reals truncated, strings and objects by pointer value,
    /// nested sets of kind 5 by their own bucket; other kinds add nothing. Null gives bucket 0.
    /// Example ints 3 and 4 with 5 buckets: 7 mod 5 = 2.
    /// </summary>
    public static unsafe int getBucket(table* self, collection* sv)
    {
        int sum = 0;
        int bucket;
        if (sv == null)
        {
            bucket = 0;
        }
        else
        {
            collection* element = sv;
            while (element != null)
            {
                switch (getKind(element))
                {
                    case 0:
                        sum = sum + getIntValue(element);
                        break;
                    case 1:
                        sum = sum + (int)(double)getRealValue(element);
                        break;
                    case 2:
                        break;
                    case 3:
                        sum = (int)(sum + (nint)getStringValue(element));
                        break;
                    case 4:
                        sum = (int)(sum + (nint)getObjectValue(element));
                        break;
                    case 5:
                        sum = sum + getBucket(self, getSetValue(element));
                        break;
                }

                element = getNext(element);
            }

            bucket = (int)((uint)sum % (uint)*(int*)self);
        }

        return bucket;
    }

    /// <summary>
    /// how -3 starts a full scan: bucket -1 tells scanNext to begin at bucket 0, and mode -3 lets
    /// it cross buckets. Any other how is a bucket number: the scan starts at that bucket's head in
    /// mode -4 and ends with that bucket.
    /// </summary>
    public static unsafe int beginScan(table* self, int how, query_stream* qst)
    {
        if (how == -3)
        {
            setCurrentBucket(qst, -1);
            setCurrentNode(qst, (linked_list*)*(int*)((nint)self + 8));
            setScanMode(qst, -3);
        }
        else
        {
            setCurrentBucket(qst, how);
            setCurrentNode(qst, (linked_list*)(*(int*)((nint)self + 8) + how * 8));
            setScanMode(qst, -4);
        }

        return 1;
    }

    /// <summary>
    /// Returns the next object of the scan and records it as the stream's current object, or null
    /// once the scan is exhausted, with bucket -2 as the mark. In full-scan mode an exhausted
    /// bucket moves on to the next until the last; in bucket mode the scan ends with its bucket.
    /// Empty heads give no object because getCurrentNode reports them as null.
    /// </summary>
    public static unsafe @object* scanNext(table* self, query_stream* qst)
    {
        @object* found = null;
        @object* result;
        if (getCurrentNode(qst) == null && getScanMode(qst) != -3 || getCurrentBucket(qst) == -2)
        {
            found = null;
            setCurrentObject(qst, found);
            result = found;
        }
        else
        {
            if (getCurrentBucket(qst) == -1)
            {
                setCurrentBucket(qst, 0);
                setCurrentNode(qst, (linked_list*)(*(int*)((nint)self + 8) + getCurrentBucket(qst) * 8));
            }

            while (found == null && getCurrentBucket(qst) != -2)
            {
                if (getCurrentNode(qst) != null)
                {
                    found = getObject(getCurrentNode(qst));
                    setCurrentNode(qst, getNext(getCurrentNode(qst)));
                }

                if (getCurrentNode(qst) == null && getScanMode(qst) == -3)
                {
                    if (getCurrentBucket(qst) < *(int*)self - 1)
                    {
                        setCurrentBucket(qst, getCurrentBucket(qst) + 1);
                        setCurrentNode(qst, (linked_list*)(*(int*)((nint)self + 8) + getCurrentBucket(qst) * 8));
                    }
                    else
                    {
                        setCurrentBucket(qst, -2);
                    }
                }

                if (getCurrentNode(qst) == null && getScanMode(qst) != -3)
                {
                    setCurrentBucket(qst, -2);
                }
            }

            setCurrentObject(qst, found);
            result = found;
        }

        return result;
    }

    /// <summary>
    /// Restarts a full scan before reading, so it always returns the table's first object.
    /// </summary>
    public static unsafe @object* firstInTable(table* self, query_stream* qst)
    {
        beginScan(self, -3, qst);
        return scanNext(self, qst);
    }

    public static unsafe @object* nextInTable(table* self, query_stream* qst)
    {
        return scanNext(self, qst);
    }

    /// <summary>
    /// Searches every bucket for a node whose object has obj's oid. A match after the head is
    /// unlinked and deleted; a match in the head, which lives inside the bucket array and cannot be
    /// unlinked, takes over the second node's object and skips that node, or is cleared when alone.
    /// Buckets with an empty head are skipped. Returns 1 when removed, else 0.
    /// </summary>
    public static unsafe int removeObject(table* self, @object* obj)
    {
        linked_list* entry;
        int bucket;
        int removed = 0;
        @object* item;
        linked_list* previous;
        int oid = getOid(obj);
        bucket = 0;
        entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        while (removed != 1 && bucket <= *(int*)self - 1)
        {
            previous = entry;
            item = getObject(entry);
            while (removed != 1 && entry != null && item != null)
            {
                item = getObject(entry);
                if (getOid(item) == oid)
                {
                    removed = 1;
                    setNext(previous, getNext(entry));
                    if ((nint)entry != (nint)previous)
                    {
                        deleteLinkedList(entry, 0u);
                    }
                    else if (getNext(entry) != null)
                    {
                        *(int*)((nint)entry + 4) = (int)getObject(getNext(entry));
                        setNext(entry, getNext(getNext(entry)));
                    }
                    else
                    {
                        clearObject(entry);
                    }
                }
                else
                {
                    previous = entry;
                    entry = getNext(entry);
                }
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }

        return removed;
    }

    /// <summary>
    /// Saves every object of every bucket whose head holds an object, passing how through; always
    /// returns 1.
    /// </summary>
    public static unsafe int saveObjects(table* self, ofstream* databasefile, int how)
    {
        int bucket = 0;
        linked_list* node, entry;
        @object* item;
        entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        while (bucket < *(int*)self)
        {
            if (getObject(entry) != null)
            {
                node = entry;
                while (node != null)
                {
                    item = getObject(node);
                    save(item, databasefile, how);
                    node = getNext(node);
                }
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }

        return 1;
    }

    /// <summary>
    /// A null or empty string is stored as a null text, anything else as a heap copy; the successor
    /// starts null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_stringlist* initLinkedStringList(linked_stringlist* self, sbyte* st)
    {
        if (st != null && strlen(st) > 0u)
        {
            *(int*)((nint)self + 4) = (int)strdup(st);
        }
        else
        {
            *(int*)((nint)self + 4) = 0;
        }

        *(int*)self = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_stringlist* initLinkedStringList(linked_stringlist* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Both branches return the stored successor, which is null at the end.
    /// </summary>
    public static unsafe linked_stringlist* getNext(linked_stringlist* self)
    {
        int next;
        if (*(int*)self == 0)
        {
            next = 0;
        }
        else
        {
            next = *(int*)self;
        }

        return (linked_stringlist*)next;
    }

    public static unsafe sbyte* getText(linked_stringlist* self)
    {
        int text = *(int*)((nint)self + 4);
        return (sbyte*)text;
    }

    public static unsafe void setNext(linked_stringlist* self, linked_stringlist* li)
    {
        *(int*)self = (int)li;
    }

    /// <summary>
    /// One put-back slot at 724; -1 means it is empty.
    /// </summary>
    public static unsafe void setPutBackToken(scanner* self, int t)
    {
        *(int*)((nint)self + 724) = t;
    }

    public static unsafe void setLineNumber(scanner* self, int i)
    {
        *(int*)((nint)self + 732) = i;
    }

    public static unsafe void countLine(scanner* self)
    {
        *(int*)((nint)self + 732) = *(int*)((nint)self + 732) + 1;
    }

    /// <summary>
    /// Clears the handle after closing so a second call does nothing.
    /// </summary>
    public static unsafe void closeFile(scanner* self)
    {
        if (*(int*)self != 0)
        {
            fclose((_iobuf*)*(int*)self);
            *(int*)self = 0;
        }
    }

    /// <summary>
    /// Bytes of 32 or less count as blank, and so does 127; bytes above 127 are negative as sbyte
    /// and also fall under 32 or less. A newline advances the line counter, so each newline must
    /// pass through here exactly once for the count to stay right.
    /// </summary>
    public static unsafe int isBlank(scanner* self, sbyte ch)
    {
        int isBlank;
        if (ch <= 32 || ch > 126)
        {
            if (ch == 10)
            {
                countLine(self);
            }

            isBlank = 1;
        }
        else
        {
            isBlank = 0;
        }

        return isBlank;
    }

    /// <summary>
    /// Linear search of the 19 delimiter bytes at offset 528.
    /// </summary>
    public static unsafe int isDelimiter(scanner* self, sbyte ch)
    {
        int index = 0;
        int found = 0;
        while (found == 0 && index < 19)
        {
            sbyte separator = *(sbyte*)((nint)self + 528 + index);
            index = index + 1;
            if (separator == ch)
            {
                found = 1;
            }
        }

        return found;
    }

    /// <summary>
    /// Returns the index of the keyword entry equal to str, which is its token number; unset
    /// entries are skipped. A non-empty word not in the table returns 1; an empty one that matches
    /// nothing returns 44.
    /// </summary>
    public static unsafe int findKeyword(scanner* self, sbyte* str)
    {
        int index = 0;
        while (index < 44 && (*(int*)((nint)self + 548 + index * 4) == 0 || strcmp(str, (sbyte*)*(int*)((nint)self + 548 + index * 4)) != 0))
        {
            index = index + 1;
        }

        int token;
        if (index >= 44 && strlen(str) > 0u)
        {
            token = 1;
        }
        else
        {
            token = index;
        }

        return token;
    }

    /// <summary>
    /// Frees the buffer at offset 4 when one is set; the pointer keeps its value.
    /// </summary>
    public static unsafe void destroyScanner(scanner* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            free((void*)*(int*)((nint)self + 4));
        }
    }

    /// <summary>
    /// Returns the slot's token, or -1 when empty, and always leaves the slot empty.
    /// </summary>
    public static unsafe int takePutBackToken(scanner* self)
    {
        int token = *(int*)((nint)self + 724);
        *(int*)((nint)self + 724) = -1;
        return token;
    }

    public static unsafe int hasPutBackToken(scanner* self)
    {
        int hasToken;
        if (*(int*)((nint)self + 724) != -1)
        {
            hasToken = 1;
        }
        else
        {
            hasToken = 0;
        }

        return hasToken;
    }

    /// <summary>
    /// Only one token can be held: a second put-back is refused with 0 and the held token kept.
    /// </summary>
    public static unsafe int putBackToken(scanner* self, int t)
    {
        int result;
        if (*(int*)((nint)self + 724) != -1)
        {
            result = 0;
        }
        else
        {
            *(int*)((nint)self + 724) = t;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// The type name takes the first 64 bytes, the property name the next 64, then kind at 128,
    /// size at 132 and an owned set at 136.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PropertyDef* initPropertyDef(PropertyDef* self)
    {
        memset((void*)self, 0, 64u);
        memset((void*)((nint)self + 64), 0, 64u);
        *(int*)((nint)self + 136) = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PropertyDef* initPropertyDef(PropertyDef* self, sbyte* t, sbyte* n, int tp)
    {
        memset((void*)self, 0, 64u);
        memset((void*)((nint)self + 64), 0, 64u);
        setTypeName(self, t);
        setPropertyName(self, n);
        setKind(self, tp);
        *(int*)((nint)self + 136) = 0;
        return self;
    }

    /// <summary>
    /// Without a kind argument the definition gets kind 10.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PropertyDef* initPropertyDef(PropertyDef* self, sbyte* t, sbyte* n)
    {
        memset((void*)self, 0, 64u);
        memset((void*)((nint)self + 64), 0, 64u);
        setTypeName(self, t);
        setPropertyName(self, n);
        setKind(self, 10);
        *(int*)((nint)self + 136) = 0;
        return self;
    }

    /// <summary>
    /// The definition owns its set and frees it with flag 1.
    /// </summary>
    public static unsafe void destroyPropertyDef(PropertyDef* self)
    {
        if (*(int*)((nint)self + 136) != 0)
        {
            deleteCollection((collection*)*(int*)((nint)self + 136), 1u);
        }
    }

    public static unsafe sbyte* getTypeName(PropertyDef* self)
    {
        return (sbyte*)self;
    }

    /// <summary>
    /// No length limit: t must fit in 64 bytes with its terminator.
    /// </summary>
    public static unsafe void setTypeName(PropertyDef* self, sbyte* t)
    {
        strcpy((sbyte*)self, t);
    }

    public static unsafe sbyte* getPropertyName(PropertyDef* self)
    {
        nint name = (nint)self + 64;
        return (sbyte*)name;
    }

    /// <summary>
    /// No length limit: p must fit in the 64 bytes from offset 64 with its terminator.
    /// </summary>
    public static unsafe void setPropertyName(PropertyDef* self, sbyte* p)
    {
        strcpy((sbyte*)((nint)self + 64), p);
    }

    public static unsafe int getKind(PropertyDef* self)
    {
        int kind = *(int*)((nint)self + 128);
        return kind;
    }

    public static unsafe void setKind(PropertyDef* self, int i)
    {
        *(int*)((nint)self + 128) = i;
    }

    /// <summary>
    /// Accepts kinds 5 to 8 only; the set pointer is replaced without freeing an earlier one.
    /// </summary>
    public static unsafe int setSetValue(PropertyDef* self, collection* sv)
    {
        int result;
        if (*(int*)((nint)self + 128) == 5 || *(int*)((nint)self + 128) == 6 || *(int*)((nint)self + 128) == 8 || *(int*)((nint)self + 128) == 7)
        {
            *(int*)((nint)self + 136) = (int)sv;
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Clears the 64-byte name, sets kind -1 and zeroes type and all value slots.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe variable* initVariable(variable* self)
    {
        memset((void*)self, 0, 64u);
        *(int*)((nint)self + 64) = -1;
        *(int*)((nint)self + 68) = 0;
        *(int*)((nint)self + 72) = 0;
        *(float*)((nint)self + 76) = 0f;
        *(int*)((nint)self + 80) = 0;
        *(int*)((nint)self + 84) = 0;
        *(int*)((nint)self + 88) = 0;
        return self;
    }

    /// <summary>
    /// Without a name a generated one is used; the kind and referenced type are stored and all
    /// value slots zeroed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe variable* initVariable(variable* self, sbyte* tpnm, int tp, type* r)
    {
        if (tpnm != null)
        {
            strcpy((sbyte*)self, tpnm);
        }
        else
        {
            generateName(self);
        }

        *(int*)((nint)self + 64) = tp;
        *(int*)((nint)self + 68) = (int)r;
        *(int*)((nint)self + 72) = 0;
        *(float*)((nint)self + 76) = 0f;
        *(int*)((nint)self + 80) = 0;
        *(int*)((nint)self + 84) = 0;
        *(int*)((nint)self + 88) = 0;
        return self;
    }

    public static unsafe void destroyVariable(variable* self)
    {
    }

    /// <summary>
    /// A variable holds its name at 0, kind at 64, type at 68, int at 72, real at 76, set at 80,
    /// string at 84 and object at 88.
    /// </summary>
    public static unsafe sbyte* getName(variable* self)
    {
        return (sbyte*)self;
    }

    public static unsafe int getKind(variable* self)
    {
        int kind = *(int*)((nint)self + 64);
        return kind;
    }

    public static unsafe type* getObjectType(variable* self)
    {
        int objectType = *(int*)((nint)self + 68);
        return (type*)objectType;
    }

    public static unsafe int getIntValue(variable* self)
    {
        int value = *(int*)((nint)self + 72);
        return value;
    }

    public static unsafe float getRealValue(variable* self)
    {
        float value = *(float*)((nint)self + 76);
        return value;
    }

    public static unsafe collection* getSetValue(variable* self)
    {
        int value = *(int*)((nint)self + 80);
        return (collection*)value;
    }

    public static unsafe sbyte* getStringValue(variable* self)
    {
        int value = *(int*)((nint)self + 84);
        return (sbyte*)value;
    }

    public static unsafe @object* getObjectValue(variable* self)
    {
        int value = *(int*)((nint)self + 88);
        return (@object*)value;
    }

    public static unsafe void setName(variable* self, sbyte* value)
    {
        strcpy((sbyte*)self, value);
    }

    public static unsafe void setKind(variable* self, int value)
    {
        *(int*)((nint)self + 64) = value;
    }

    public static unsafe void setObjectType(variable* self, type* value)
    {
        *(int*)((nint)self + 68) = (int)value;
    }

    public static unsafe void setIntValue(variable* self, int value)
    {
        *(int*)((nint)self + 72) = value;
    }

    public static unsafe void setRealValue(variable* self, float value)
    {
        *(float*)((nint)self + 76) = value;
    }

    public static unsafe void setSetValue(variable* self, collection* value)
    {
        *(int*)((nint)self + 80) = (int)value;
    }

    /// <summary>
    /// Stores the pointer as given, neither copied nor interned.
    /// </summary>
    public static unsafe void setStringValue(variable* self, sbyte* value)
    {
        *(int*)((nint)self + 84) = (int)value;
    }

    public static unsafe void setObjectValue(variable* self, @object* value)
    {
        *(int*)((nint)self + 88) = (int)value;
    }

    /// <summary>
    /// Destroys the select stream and frees it when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* deleteSelectStream(select_stream* self, uint flags)
    {
        destroySelectStream(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Destroys the semi-join stream and frees it when bit 0 of flags is set.
    /// </summary>
    public static unsafe void* deleteSemiJoinStream(semi_join_stream* self, uint flags)
    {
        destroySemiJoinStream(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        return self;
    }

    /// <summary>
    /// Interned in the database of the type at offset 16, so that type must be set first.
    /// </summary>
    public static unsafe int setJoinPropertyName(semi_join_stream* self, sbyte* p)
    {
        database* db = getDatabase((type*)*(int*)((nint)self + 16));
        *(int*)((nint)self + 80) = (int)internString(db, p);
        return 1;
    }

    public static unsafe sbyte* getJoinPropertyName(semi_join_stream* self)
    {
        int propName = *(int*)((nint)self + 80);
        return (sbyte*)propName;
    }

    /// <summary>
    /// Object at 4, successor at 0; a new node is unlinked.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_list* initLinkedList(linked_list* self, @object* o)
    {
        *(int*)((nint)self + 4) = (int)o;
        *(int*)self = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_list* initLinkedList(linked_list* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = 0;
        return self;
    }

    public static unsafe void destroyLinkedList(linked_list* self)
    {
    }

    /// <summary>
    /// Both branches return the stored successor, which is null at the end of the bucket.
    /// </summary>
    public static unsafe linked_list* getNext(linked_list* self)
    {
        int next;
        if (*(int*)self == 0)
        {
            next = 0;
        }
        else
        {
            next = *(int*)self;
        }

        return (linked_list*)next;
    }

    public static unsafe @object* getObject(linked_list* self)
    {
        int item = *(int*)((nint)self + 4);
        return (@object*)item;
    }

    public static unsafe void setNext(linked_list* self, linked_list* li)
    {
        *(int*)self = (int)li;
    }

    /// <summary>
    /// Writes each object from this node onward, recursing along the chain; stops at the first node
    /// whose object slot is empty.
    /// </summary>
    public static unsafe void printObjects(linked_list* self, outputbuffer* buf)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            writeToBuffer((@object*)*(int*)((nint)self + 4), buf);
            linked_list* next = getNext(self);
            if (next != null)
            {
                printObjects(next, buf);
            }
        }
    }

    /// <summary>
    /// A node counts as empty when its object slot is null, which is how bucket heads without
    /// entries look.
    /// </summary>
    public static unsafe int isEmpty(linked_list* self)
    {
        int isEmpty;
        if (*(int*)((nint)self + 4) == 0)
        {
            isEmpty = 1;
        }
        else
        {
            isEmpty = 0;
        }

        return isEmpty;
    }

    /// <summary>
    /// Clears only the object slot; the node stays linked.
    /// </summary>
    public static unsafe void clearObject(linked_list* self)
    {
        *(int*)((nint)self + 4) = 0;
    }
}
