internal partial class Module
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* awz(ostream* p0, sbyte* p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe tm* gmtime(int* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int time(int* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* awz(ostream* p0, byte p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* bql(ostream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* awz(ostream* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void bqm(ofstream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void bqn(ofstream* p0, sbyte* p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ofstream* bqo(ofstream* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void bqp(ios* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void bqq(ofstream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* awz(ostream* p0, double p1);
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "strcasecmp")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int isspace(int p0);
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int CreateProcessA(sbyte* p0, sbyte* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, sbyte* p7, _STARTUPINFOA* p8, _PROCESS_INFORMATION* p9);
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int toupper(int p0);
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* strchr(sbyte* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void* CreateMutexA(_SECURITY_ATTRIBUTES* p0, int p1, sbyte* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ostream* awz(ostream* p0, uint p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ostream* awz(ostream* p0, void* p1);
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int ResetEvent(void* p0);
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int TerminateThread(void* p0, uint p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe ostream* bqy(ostream* p0, int p1);
    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "__errno_location")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int* _errno();
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int rename(sbyte* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void bqr(ifstream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial int bqs(istream* p0);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe int bqt(istream* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial istream* bqu(istream* p0, int* p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe istream* bqz(istream* p0, int* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial istream* bqu(istream* p0, sbyte* p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe istream* bra(istream* p0, sbyte* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void bqv(ifstream* p0, sbyte* p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Runtime.CompilerServices.SpecialName]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial ifstream* bqw(ifstream* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void bqx(ifstream* p0);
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
    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void Sleep(uint p0);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe istream* bqu(istream* p0, float* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial istream* bqs(istream* p0, sbyte* p1, int p2, int p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void _mtlock(_CRT_CRITICAL_SECTION* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static unsafe partial void _mtunlock(_CRT_CRITICAL_SECTION* p0);
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);
    [System.Runtime.InteropServices.DllImport("libm.so.6")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern double pow(double p0, double p1);
    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

    public static unsafe int awv(args* self)
    {
        int count = *(int*)((nint)self + 4);
        return count;
    }

    public static unsafe sbyte* aww(args* self)
    {
        int list = *(int*)self;
        return (sbyte*)list;
    }

    public static unsafe int awy(ios* self)
    {
        int state = *(int*)((nint)self + 8) & 6;
        return state;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ostream* awz(ostream* self, sbyte value)
    {
        ostream* stream = awz(self, (byte)value);
        return stream;
    }

    public static unsafe ostream* flush(ostream* _outs)
    {
        ostream* stream = bql(_outs);
        return stream;
    }

    public static unsafe int axa(HTMLObject* self)
    {
        int length = *(int*)((nint)self + 256);
        return length;
    }

    public static unsafe void getShopsCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        getShops(argLst, w, db, ini, transName, 1);
    }

    public static unsafe void visitShopCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        visitShop(argLst, w, db, ini, transName, 1);
    }

    public static unsafe void* axb(HTMLObject* self, uint flags)
    {
        axm(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        HTMLObject* result = self;
        return (void*)result;
    }

    public static unsafe void getProductCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        getProduct(argLst, w, db, ini, transName, 1);
    }

    public static unsafe void getProductbyCategoryCont(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        getProductbyCategory(argLst, w, db, ini, transName, 1);
    }

    public static unsafe void* axc(collection* self, uint flags)
    {
        ben(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        collection* result = self;
        return (void*)result;
    }

    public static unsafe void axd(ofstream* self)
    {
        bqq((ofstream*)((nint)self + 8));
        bqp((ios*)((nint)self + 8));
    }

    public static unsafe type* axe(@object* self)
    {
        int objectType = *(int*)((nint)self + 8);
        return (type*)objectType;
    }

    public static unsafe int axf(HTMLOdbReference* self)
    {
        int depth = *(int*)((nint)self + 912);
        return depth;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLOdbReference* axg(HTMLOdbReference* self)
    {
        axh(self);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLOdbReference* axg(HTMLOdbReference* self, sbyte* @ref)
    {
        axh(self, @ref);
        return self;
    }

    public static unsafe int axh(HTMLOdbReference* self)
    {
        memset((void*)self, 0, 255u);
        memset((void*)((nint)self + 656), 0, 255u);
        memset((void*)((nint)self + 256), 0, 100u);
        *(int*)((nint)self + 912) = 0;
        int result = 1;
        return result;
    }

    public static unsafe int axh(HTMLOdbReference* self, sbyte* @ref)
    {
        int partCount;
        int pos = 0;
        partCount = 0;
        int result;
        if (@ref == null || strlen(@ref) == 0u)
        {
            result = axh(self);
        }
        else
        {
            if (*@ref == 91)
            {
                @ref = (sbyte*)((nint)@ref + 1);
            }

            axh(self);
            strncpy((sbyte*)self, @ref, 255u);
            while (pos < 255 && *(sbyte*)((nint)self + pos) != 0 && *(sbyte*)((nint)self + pos) != 93)
            {
                if (*(sbyte*)((nint)self + pos) == 46 && pos > 0 && partCount < 24)
                {
                    *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + (pos - 1));
                    partCount = partCount + 1;
                    *(int*)((nint)self + 912) = *(int*)((nint)self + 912) + 1;
                }

                if (partCount == 0 && pos == 0)
                {
                    *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + pos);
                    partCount = partCount + 1;
                }

                pos = pos + 1;
            }

            *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + (int)strlen((sbyte*)self));
            partCount = partCount + 1;
            memset((void*)((nint)self + 656), 0, 255u);
            strncpy((sbyte*)((nint)self + 656), (sbyte*)self, (uint)(*(int*)((nint)self + 260) - *(int*)((nint)self + 256) + 1));
            if (*(sbyte*)((nint)self + 656 + (int)(strlen((sbyte*)((nint)self + 656)) - 1u)) == 93)
            {
                *(sbyte*)((nint)self + 656 + (int)(strlen((sbyte*)((nint)self + 656)) - 1u)) = 0;
            }

            result = 1;
        }

        return result;
    }

    public static unsafe int axi(HTMLOdbReference* self, int i, sbyte* attr)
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
            memset((void*)attr, 0, (uint)(*(int*)((nint)self + 256 + (i + 1) * 4) - *(int*)((nint)self + 256 + i * 4)));
            strncpy(attr, (sbyte*)(*(int*)((nint)self + 256 + i * 4) + 2), (uint)(*(int*)((nint)self + 256 + (i + 1) * 4) - *(int*)((nint)self + 256 + i * 4) - 1));
            if (*(sbyte*)((nint)attr + (int)(strlen(attr) - 1u)) == 93)
            {
                *(sbyte*)((nint)attr + (int)(strlen(attr) - 1u)) = 0;
            }

            length = (int)strlen(attr);
        }

        return length;
    }

    public static unsafe int axj(HTMLOdbReference* self, sbyte* tp)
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

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLObject* axk(HTMLObject* self)
    {
        memset((void*)self, 0, 255u);
        *(int*)((nint)self + 256) = 0;
        *(int*)((nint)self + 260) = 0;
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe HTMLObject* axk(HTMLObject* self, sbyte* fnm)
    {
        memset((void*)self, 0, 255u);
        *(int*)((nint)self + 256) = 0;
        *(int*)((nint)self + 260) = 0;
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
        if (fnm != null)
        {
            axn(self, fnm);
        }

        return self;
    }

    public static unsafe void axl(HTMLObject* self)
    {
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
    }

    public static unsafe void axm(HTMLObject* self)
    {
        axn(self);
    }

    public static unsafe int axn(HTMLObject* self)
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
        int result = 1;
        return result;
    }

    public static unsafe int axp(HTMLObject* self, sbyte* bnm)
    {
        int length = 0;
        if (bnm != null)
        {
            *(sbyte*)self = 0;
            length = (int)strlen(bnm);
            if (*(int*)((nint)self + 260) != 0)
            {
                free((void*)*(int*)((nint)self + 260));
            }

            *(int*)((nint)self + 260) = (int)bnm;
            *(int*)((nint)self + 268) = (int)bnm;
            *(int*)((nint)self + 264) = (int)bnm;
        }

        int result = length;
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe args* axt(args* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe args* axt(args* self, sbyte* argstring)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        axx(self, argstring);
        return self;
    }

    public static unsafe int aya(args* self, sbyte* arg)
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
            count = awv(self);
            while (index < count && found == 0)
            {
                if (strcmp(arg, axz(self, index)) == 0)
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

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ostream* awz(ostream* self, float value)
    {
        *(int*)((nint)self + 4) = 1;
        ostream* stream = awz(self, (double)value);
        return stream;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe rule* ayd(rule* self)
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

    public static unsafe void aye(rule* self)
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

    public static unsafe int ayf(rule* self)
    {
        int priority = *(int*)self;
        return priority;
    }

    public static unsafe rule* ayg(rule* self, rule** rules, float weight, sbyte* zone1, sbyte* zone2, int nof, sbyte* merch, int noflineitems)
    {
        rule* candidate;
        int index, bestPriority;
        rule* best = null;
        index = 0;
        bestPriority = 0;
        candidate = (rule*)*(int*)((nint)rules + index * 4);
        while (candidate != null)
        {
            if (ayo(candidate, weight, zone1, zone2, nof, merch, noflineitems) != 0 && ayf(candidate) > bestPriority)
            {
                best = candidate;
                bestPriority = ayf(candidate);
            }

            index = index + 1;
            candidate = (rule*)*(int*)((nint)rules + index * 4);
        }

        rule* result = best;
        return result;
    }

    public static unsafe void ayp(ShippingCost* self, sbyte* nm)
    {
        strcpy((sbyte*)((nint)self + 255), nm);
    }

    public static unsafe void ayq(ShippingCost* self, int c)
    {
        *(int*)((nint)self + 388) = c;
    }

    public static unsafe void ayr(ShippingCost* self, sbyte* c)
    {
        *(int*)((nint)self + 392) = (int)strdup(c);
    }

    public static unsafe void ays(ShippingCost* self, sbyte* c)
    {
        *(int*)((nint)self + 396 + *(int*)((nint)self + 384) * 4) = (int)strdup(c);
        *(int*)((nint)self + 384) = *(int*)((nint)self + 384) + 1;
    }

    public static unsafe sbyte* ayt(ShippingCost* self)
    {
        nint name = (nint)self + 255;
        return (sbyte*)name;
    }

    public static unsafe int ayu(ShippingCost* self)
    {
        int rowCount = *(int*)((nint)self + 384);
        return rowCount;
    }

    public static unsafe void ayv(ShippingCost* self, float b)
    {
        *(float*)((nint)self + 2588) = b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PricelistParser* ayw(PricelistParser* self)
    {
        *(int*)((nint)self + 512) = 0;
        *(int*)((nint)self + 648) = 0;
        *(int*)((nint)self + 652) = 0;
        return self;
    }

    public static unsafe void ayx(PricelistParser* self)
    {
        if (*(int*)((nint)self + 512) != 0)
        {
            fclose((_iobuf*)*(int*)((nint)self + 512));
        }
    }

    public static unsafe void azd(PricelistParser* self, ShippingCost* c)
    {
        *(int*)((nint)self + 648) = (int)c;
    }

    public static unsafe void aze(ZipRange* self, sbyte* n)
    {
        if (n != null)
        {
            strncpy((sbyte*)self, n, 32u);
        }
    }

    public static unsafe void azf(ZipRange* self, sbyte* n)
    {
        if (n != null)
        {
            *(int*)((nint)self + 32) = (int)strdup(n);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe ZipRange* azg(ZipRange* self)
    {
        *(int*)((nint)self + 32) = 0;
        memset((void*)self, 0, 32u);
        return self;
    }

    public static unsafe void azh(ZipRange* self)
    {
        if (*(int*)((nint)self + 32) != 0)
        {
            free((void*)*(int*)((nint)self + 32));
        }
    }

    public static unsafe void* azn(ZipRange* self, uint flags)
    {
        azh(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        ZipRange* result = self;
        return (void*)result;
    }

    public static unsafe void* azo(rule* self, uint flags)
    {
        aye(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        rule* result = self;
        return (void*)result;
    }

    public static unsafe sbyte* azq(ShippingCost* self, int rowNum, int col)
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

    public static unsafe int azr(ShippingCost* self, sbyte* from)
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

    public static unsafe float azu(ShippingCost* self, float weight, sbyte* from, sbyte* to, int nof, sbyte* merch, int nolineitems)
    {
        sbyte* toZone, fromZone;
        float cost;
        rule* matchedRule = null;
        fromZone = azj(self, from);
        toZone = azj(self, to);
        float zoneFactor, result;
        if (weight < 0f || fromZone == null || toZone == null || nof < 1 || merch == null)
        {
            result = -1f;
        }
        else
        {
            if (*(int*)((nint)self + 2592) != 0)
            {
                matchedRule = ayg((rule*)*(int*)((nint)self + 2592), (rule**)((nint)self + 2592), weight, fromZone, toZone, nof, merch, nolineitems);
                zoneFactor = azt(self, fromZone, toZone);
                cost = aym(matchedRule, weight, nof, zoneFactor, nolineitems);
            }
            else
            {
                cost = -1f;
            }

            result = cost;
        }

        return result;
    }

    public static unsafe int azv(DatabaseTransaction* self)
    {
        int status = *(int*)((nint)self + 72);
        return status;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe DatabaseTransaction* azw(DatabaseTransaction* self)
    {
        memset((void*)self, 0, 64u);
        *(int*)((nint)self + 64) = -1;
        *(int*)((nint)self + 68) = 0;
        *(int*)((nint)self + 72) = 1;
        return self;
    }

    public static unsafe void azx(DatabaseTransaction* self)
    {
    }

    public static unsafe void* azy(DatabaseTransaction* self)
    {
        int handler = *(int*)((nint)self + 68);
        return (void*)handler;
    }

    public static unsafe sbyte* azz(DatabaseTransaction* self)
    {
        DatabaseTransaction* name = self;
        return (sbyte*)name;
    }

    public static unsafe int baa(DatabaseTransaction* self)
    {
        int id = *(int*)((nint)self + 64);
        return id;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe Transactions* bab(Transactions* self)
    {
        memset((void*)self, 0, 1020u);
        *(int*)((nint)self + 1020) = 0;
        return self;
    }

    public static unsafe void bac(Transactions* self)
    {
        int index = 0;
        while (index < *(int*)((nint)self + 1020))
        {
            DatabaseTransaction* transaction = (DatabaseTransaction*)*(int*)((nint)self + index * 4);
            if (transaction != null)
            {
                bad(transaction, 1u);
            }

            index = index + 1;
        }
    }

    public static unsafe void* bad(DatabaseTransaction* self, uint flags)
    {
        azx(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        DatabaseTransaction* result = self;
        return (void*)result;
    }

    public static unsafe int bag(Transactions* self, sbyte* Nm)
    {
        int index = 0;
        while (index < *(int*)((nint)self + 1020) && strcmp(Nm, azz((DatabaseTransaction*)*(int*)((nint)self + index * 4))) != 0)
        {
            index = index + 1;
        }

        int result;
        if (index < *(int*)((nint)self + 1020))
        {
            result = azv((DatabaseTransaction*)*(int*)((nint)self + index * 4));
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe void deleteSetWithContents(collection* mods, database* db)
    {
        collection* current = mods;
        while (current != null)
        {
            collection* node;
            @object* item = bfe(current);
            if (item != null)
            {
                bdr(db, item);
            }

            collection* next = bfg(current);
            node = current;
            if (node != null)
            {
                axc(node, 1u);
            }

            current = next;
        }
    }

    public static unsafe int isCartModifierForOID(sbyte* src, sbyte* @ref)
    {
        int matches = 0;
        if (isCartModifier(src) != 0 && strncmp(src, @ref, strlen(@ref)) == 0)
        {
            matches = 1;
        }

        int result = matches;
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe Validation* bah(Validation* self)
    {
        return self;
    }

    public static unsafe void bai(Validation* self)
    {
    }

    public static unsafe int bak(Validation* self, sbyte* nm)
    {
        int result;
        if (ban(self, nm) > 3)
        {
            result = 0;
        }
        else if (ban(self, nm) < 1)
        {
            result = 0;
        }
        else if (bao(self, nm) > 5)
        {
            result = 0;
        }
        else if (bao(self, nm) < 1)
        {
            result = 0;
        }
        else if (bap(self, nm) < 2)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    public static unsafe int bam(Validation* self, sbyte c)
    {
        int isOther;
        if (bal(self, c) == 0 && isalpha(c) != 0)
        {
            isOther = 1;
        }
        else
        {
            isOther = 0;
        }

        int result = isOther;
        return result;
    }

    public static unsafe int ban(Validation* self, sbyte* nm)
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
                if (bal(self, *(sbyte*)((nint)nm + pos)) != 0)
                {
                    run = run + 1;
                }

                if (run > maxRun)
                {
                    maxRun = run;
                }

                if (bam(self, *(sbyte*)((nint)nm + pos)) != 0 && run > 0)
                {
                    run = 0;
                }

                pos = pos + 1;
            }

            result = maxRun;
        }

        return result;
    }

    public static unsafe int bao(Validation* self, sbyte* nm)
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
                if (bam(self, *(sbyte*)((nint)nm + pos)) != 0)
                {
                    run = run + 1;
                }

                if (run > maxRun)
                {
                    maxRun = run;
                }

                if (bal(self, *(sbyte*)((nint)nm + pos)) != 0 && run > 0)
                {
                    run = 0;
                }

                pos = pos + 1;
            }

            result = maxRun;
        }

        return result;
    }

    public static unsafe int bap(Validation* self, sbyte* nm)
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

    public static unsafe int baq(Validation* self, sbyte* nm)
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

    public static unsafe int bar(Validation* self, sbyte* nm)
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

    public static unsafe int bas(Validation* self, sbyte* nm)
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

    public static unsafe int bat(Validation* self, sbyte* nm)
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
            else if (bar(self, nm) != 0)
            {
                result = 7;
            }
            else if (bap(self, nm) < 2)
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

    public static unsafe int baw(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null || strlen(nm) < 1u)
        {
            result = 1;
        }
        else
        {
            bay(self, nm);
            length = (int)strlen(nm);
            if (length < 5 || length > 18)
            {
                result = 6;
            }
            else if (bar(self, nm) != 0)
            {
                result = 7;
            }
            else if (bap(self, nm) < 3)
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

    public static unsafe int bax(Validation* self, sbyte* nm)
    {
        int length = 0;
        int result;
        if (nm == null)
        {
            result = 0;
        }
        else
        {
            bay(self, nm);
            length = (int)strlen(nm);
            if (length < 5 || length > 18)
            {
                result = 6;
            }
            else if (bar(self, nm) != 0)
            {
                result = 7;
            }
            else if (bap(self, nm) < 3)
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

    public static unsafe int bbc(Validation* self, sbyte* no)
    {
        baz(self, no);
        int result;
        if (strlen(no) != 13u && strlen(no) != 16u)
        {
            result = 1;
        }
        else
        {
            result = bbb(self, no, (int)strlen(no));
        }

        return result;
    }

    public static unsafe int bbd(Validation* self, sbyte* no)
    {
        baz(self, no);
        int result;
        if (strlen(no) != 16u)
        {
            result = 1;
        }
        else
        {
            result = bbb(self, no, (int)strlen(no));
        }

        return result;
    }

    public static unsafe int bbe(Validation* self, sbyte* no)
    {
        baz(self, no);
        int result;
        if (strlen(no) != 15u)
        {
            result = 1;
        }
        else
        {
            result = bbb(self, no, (int)strlen(no));
        }

        return result;
    }

    public static unsafe int bbi(Validation* self, sbyte* nm)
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

    public static unsafe int bbj(Validation* self, sbyte* nm)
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

    public static unsafe int bbk(Validation* self, sbyte* nm)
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
            else if (bak(self, nm) == 0)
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

    public static unsafe int bbl(Validation* self, sbyte* nm)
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
            else if (bak(self, nm) == 0)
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

    public static unsafe int bbm(Validation* self, sbyte* nm)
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

    public static unsafe int bbn(Validation* self, sbyte* nm1, sbyte* nm2)
    {
        int result;
        if (bbm(self, nm1) == 1 && bbm(self, nm2) == 1)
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
        else if (bbm(self, nm1) != 1)
        {
            result = bbm(self, nm1);
        }
        else
        {
            result = bbm(self, nm2);
        }

        return result;
    }

    public static unsafe int bbo(Validation* self, sbyte* nm)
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
            else if (baq(self, nm) != 0)
            {
                result = 3;
            }
            else if (bak(self, nm) == 0)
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

    public static unsafe void* bbp(args* self, uint flags)
    {
        axu(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        args* result = self;
        return (void*)result;
    }

    public static unsafe int isKnownTransaction(sbyte* transaction, inistuff* ini)
    {
        int known;
        if (ayc((args*)*(int*)((nint)ini + 40), transaction) != null)
        {
            known = 1;
        }
        else
        {
            known = 0;
        }

        return known;
    }

    public static unsafe int bbq(WebFrontEnd* self)
    {
        int value = *(int*)self;
        return value;
    }

    public static unsafe int bbr(WebFrontEnd* self, sbyte* n)
    {
        int status = bag((Transactions*)((nint)self + 24), n);
        return status;
    }

    public static unsafe sbyte* bbu(WebFrontEnd* self, sbyte* argL, sbyte* attrib, int len)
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

    public static unsafe int bbw(WebFrontEnd* self, sbyte* shmemName, sbyte* eventname, sbyte* awn, void** resultFileMap, sbyte** resultMapAddress, void** writeEvent, void** awh)
    {
        *(int*)resultFileMap = (int)OpenFileMappingA(983071u, 0, shmemName);
        *(int*)resultMapAddress = (int)MapViewOfFile((void*)*(int*)resultFileMap, 983071u, 0u, 0u, 0u);
        *(int*)writeEvent = (int)OpenEventA(2031619u, 1, eventname);
        *(int*)awh = (int)OpenEventA(2031619u, 1, awn);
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

    public static unsafe void* bby(WebFrontEnd* self, sbyte* name)
    {
        void* handler = baf((Transactions*)((nint)self + 24), name);
        return handler;
    }

    public static unsafe void bcb(parser* self, database* d)
    {
        *(int*)((nint)self + 1260) = (int)d;
    }

    public static unsafe void bcc(validation* self, database* d)
    {
        *(int*)self = (int)d;
    }

    public static unsafe void bcd(database* self, sbyte* fnm)
    {
        strcpy((sbyte*)((nint)self + 2412), fnm);
    }

    public static unsafe sbyte* bce(database* self)
    {
        nint name = (nint)self + 2672;
        return (sbyte*)name;
    }

    public static unsafe int bch(database* self, sbyte* fnm)
    {
        int length = 0;
        length = (int)strlen((sbyte*)((nint)self + 2412));
        if (length > 0)
        {
            strcpy(fnm, (sbyte*)((nint)self + 2412));
        }

        int result = length;
        return result;
    }

    public static unsafe int bci(database* self)
    {
        int id = *(int*)((nint)self + 4);
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 1;
        int result = id;
        return result;
    }

    public static unsafe int bcj(database* self)
    {
        int size = *(int*)((nint)self + 8);
        return size;
    }

    public static unsafe type* bck(database* self)
    {
        nint root = (nint)self + 12;
        return (type*)root;
    }

    public static unsafe type* bcn(database* self, sbyte* nm)
    {
        type* found = bhl((type*)((nint)self + 12), nm);
        return found;
    }

    public static unsafe void bcr(ifstream* self)
    {
        bqx((ifstream*)((nint)self + 12));
        bqp((ios*)((nint)self + 12));
    }

    public static unsafe query_stream* bcs(database* self, sbyte* tpname)
    {
        query_stream* stream;
        type* objectType;
        sbyte* typeName = bco(self, tpname);
        objectType = bcn(self, typeName);
        if (objectType != null)
        {
            stream = bhk(objectType);
        }
        else
        {
            stream = null;
        }

        query_stream* result = stream;
        return result;
    }

    public static unsafe query_stream* bcs(database* self, sbyte* tpname, sbyte* propnm, sbyte* op, float f)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName, opName;
        sbyte* typeName = bco(self, tpname);
        opName = bco(self, op);
        propName = bco(self, propnm);
        objectType = bcn(self, typeName);
        if (objectType != null && bfo((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = bhk(objectType, propName, opName, f);
        }
        else
        {
            stream = null;
        }

        query_stream* result = stream;
        return result;
    }

    public static unsafe query_stream* bcs(database* self, sbyte* tpname, sbyte* propnm, sbyte* ch)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName, value;
        sbyte* typeName = bco(self, tpname);
        propName = bco(self, propnm);
        value = bco(self, ch);
        objectType = bcn(self, typeName);
        if (objectType != null && bfo((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = bhk(objectType, propName, value);
        }
        else
        {
            stream = null;
        }

        query_stream* result = stream;
        return result;
    }

    public static unsafe query_stream* bcs(database* self, sbyte* tpname, sbyte* propnm, sbyte* op, sbyte* ch)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName, opName, value;
        sbyte* typeName = bco(self, tpname);
        propName = bco(self, propnm);
        value = bco(self, ch);
        objectType = bcn(self, typeName);
        opName = bco(self, op);
        if (objectType != null && bfo((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = bhk(objectType, propName, opName, value);
        }
        else
        {
            stream = null;
        }

        query_stream* result = stream;
        return result;
    }

    public static unsafe query_stream* bcs(database* self, sbyte* tpname, sbyte* propnm, @object* o)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName;
        sbyte* typeName = bco(self, tpname);
        propName = bco(self, propnm);
        objectType = bcn(self, typeName);
        if (objectType != null && bfo((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = bhk(objectType, propName, o);
        }
        else
        {
            stream = null;
        }

        query_stream* result = stream;
        return result;
    }

    public static unsafe query_stream* bcs(database* self, sbyte* tpname, sbyte* propnm, collection* o)
    {
        type* objectType;
        query_stream* stream;
        sbyte* propName;
        sbyte* typeName = bco(self, tpname);
        propName = bco(self, propnm);
        objectType = bcn(self, typeName);
        if (objectType != null && bfo((@object*)((nint)objectType + 4), propName) != null)
        {
            stream = bhk(objectType, propName, o);
        }
        else
        {
            stream = null;
        }

        query_stream* result = stream;
        return result;
    }

    public static unsafe select_stream* bct(database* self, query_stream* qst, sbyte* propnm, sbyte* oop, int i)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName;
        property_value* property = null;
        sbyte* opName = bco(self, oop);
        propName = bco(self, propnm);
        objectType = blb(qst);
        if (objectType != null)
        {
            property = bfo((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = bke(qst, propName, opName, i);
        }
        else
        {
            stream = null;
        }

        select_stream* result = stream;
        return result;
    }

    public static unsafe select_stream* bct(database* self, query_stream* qst, sbyte* propnm, sbyte* oop, float f)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName;
        property_value* property = default;
        sbyte* opName = bco(self, oop);
        propName = bco(self, propnm);
        objectType = blb(qst);
        if (objectType != null)
        {
            property = bfo((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = bke(qst, propName, opName, f);
        }
        else
        {
            stream = null;
        }

        select_stream* result = stream;
        return result;
    }

    public static unsafe select_stream* bct(database* self, query_stream* qst, sbyte* propnm, sbyte* ch)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName = bco(self, propnm);
        property_value* property = default;
        sbyte* value = bco(self, ch);
        objectType = blb(qst);
        if (objectType != null)
        {
            property = bfo((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = bke(qst, propName, value);
        }
        else
        {
            stream = null;
        }

        select_stream* result = stream;
        return result;
    }

    public static unsafe select_stream* bct(database* self, query_stream* qst, sbyte* propnm, @object* o)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName = bco(self, propnm);
        objectType = blb(qst);
        property_value* property = default;
        if (objectType != null)
        {
            property = bfo((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = bke(qst, propName, o);
        }
        else
        {
            stream = null;
        }

        select_stream* result = stream;
        return result;
    }

    public static unsafe select_stream* bct(database* self, query_stream* qst, sbyte* propnm, collection* o)
    {
        select_stream* stream;
        type* objectType;
        sbyte* propName = bco(self, propnm);
        objectType = blb(qst);
        property_value* property = default;
        if (objectType != null)
        {
            property = bfo((@object*)((nint)objectType + 4), propName);
        }

        if (property != null)
        {
            stream = bke(qst, propName, o);
        }
        else
        {
            stream = null;
        }

        select_stream* result = stream;
        return result;
    }

    public static unsafe sbyte* bcy(database* self)
    {
        sbyte* name = bhp((type*)((nint)self + 12));
        return name;
    }

    public static unsafe sbyte* bcz(database* self)
    {
        sbyte* name = bhq((type*)((nint)self + 12));
        return name;
    }

    public static unsafe int bdc(database* self, sbyte* supertype, sbyte* subtype)
    {
        subtype = bco(self, subtype);
        sbyte* current;
        type* superType = bcn(self, supertype);
        type* subType = bcn(self, subtype);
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
            current = bhr(superType);
            while (current != null && (nint)current != (nint)subtype)
            {
                current = bhs(superType);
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

    public static unsafe sbyte* bdf(database* self, sbyte* tpnm)
    {
        type* parentType, objectType;
        sbyte* name = null;
        objectType = bcn(self, tpnm);
        if (objectType != null)
        {
            parentType = bgp(objectType);
            if (parentType != null)
            {
                name = bho(parentType);
            }
        }

        sbyte* result = name;
        return result;
    }

    public static unsafe int bdg(database* self, sbyte* tpnm, sbyte* propnm)
    {
        property_value* property;
        type* objectType;
        int kind = -1;
        objectType = bcn(self, tpnm);
        if (objectType != null)
        {
            property = bfo((@object*)((nint)objectType + 4), propnm);
            if (property != null)
            {
                kind = blw(property);
            }
        }

        int result = kind;
        return result;
    }

    public static unsafe int bdh(database* self, sbyte* tpname, sbyte* prname, int tp)
    {
        type* objectType;
        sbyte* propName = bco(self, prname);
        objectType = bcn(self, bco(self, tpname));
        int result;
        if (objectType == null)
        {
            result = -1;
        }
        else
        {
            property_value* existing = bfo((@object*)((nint)objectType + 4), propName);
            if (existing != null)
            {
                result = -1;
            }
            else
            {
                bgr(objectType, tp, propName);
                result = 1;
            }
        }

        return result;
    }

    public static unsafe sbyte* bdk(database* self, sbyte* nm)
    {
        *(int*)self = (int)bco(self, nm);
        int name = *(int*)self;
        return (sbyte*)name;
    }

    public static unsafe int bdl(database* self, int s)
    {
        *(int*)((nint)self + 8) = s;
        int size = *(int*)((nint)self + 8);
        return size;
    }

    public static unsafe int bdn(database* self, sbyte* tpnm, sbyte* propnm)
    {
        int kind;
        type* objectType;
        sbyte* propName;
        property_value* property;
        table* index;
        sbyte* typeName = bco(self, tpnm);
        objectType = bcn(self, typeName);
        int result;
        if (objectType == null)
        {
            result = -1;
        }
        else
        {
            propName = bco(self, propnm);
            index = bhd(objectType, propName);
            if (index != null)
            {
                result = -1;
            }
            else
            {
                property = bfo((@object*)((nint)objectType + 4), propName);
                if (property != null)
                {
                    kind = blw(property);
                    if (kind == 5 || kind == 6 || kind == 7 || kind == 8 || kind == 9)
                    {
                        result = -1;
                    }
                    else
                    {
                        result = bgv(objectType, propName);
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

    public static unsafe int bdo(database* self, sbyte* tpnm, sbyte* propnm)
    {
        type* objectType;
        sbyte* propName;
        table* index;
        sbyte* typeName = bco(self, tpnm);
        objectType = bcn(self, typeName);
        int result;
        if (objectType == null)
        {
            result = -1;
        }
        else
        {
            propName = bco(self, propnm);
            index = bhd(objectType, propName);
            if (index != null)
            {
                bgx(objectType, propName);
                result = 1;
            }
            else
            {
                result = -1;
            }
        }

        return result;
    }

    public static unsafe int bdr(database* self, @object* o)
    {
        int result;
        if (o != null)
        {
            bft(o);
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bdt(database* self, @object* o, sbyte* name, int intval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (bfp(o, name, intval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bdt(database* self, @object* o, sbyte* name, float realval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (bfp(o, name, realval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bdt(database* self, @object* o, sbyte* name, sbyte* charval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (bfp(o, name, charval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bdt(database* self, @object* o, sbyte* name, @object* refval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (bfp(o, name, refval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bdt(database* self, @object* o, sbyte* name, collection* setval)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else if (bfp(o, name, setval) != null)
        {
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bdu(database* self, @object* o, sbyte* propnm, int* iv)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = bfo(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (blw(property) != 0)
            {
                result = -3;
            }
            else
            {
                *iv = blx(property);
                result = 1;
            }
        }

        return result;
    }

    public static unsafe int bdu(database* self, @object* o, sbyte* propnm, float* rv)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = bfo(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (blw(property) != 1)
            {
                result = -3;
            }
            else
            {
                *rv = blz(property);
                result = 1;
            }
        }

        return result;
    }

    public static unsafe int bdu(database* self, @object* o, sbyte* propnm, @object** ov)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = bfo(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (blw(property) != 4)
            {
                result = -3;
            }
            else
            {
                *(int*)ov = (int)bma(property);
                result = 1;
            }
        }

        return result;
    }

    public static unsafe int bdu(database* self, @object* o, sbyte* propnm, sbyte** nm)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            property_value* property = bfo(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else if (blw(property) != 3)
            {
                result = -3;
            }
            else
            {
                *(int*)nm = (int)bly(property);
                result = 1;
            }
        }

        return result;
    }

    public static unsafe int bdu(database* self, @object* o, sbyte* propnm, collection** nm)
    {
        int result;
        if (o == null)
        {
            result = -1;
        }
        else
        {
            int kind;
            property_value* property = bfo(o, propnm);
            if (property == null)
            {
                result = -2;
            }
            else
            {
                kind = blw(property);
                if (kind == 5 || kind == 6 || kind == 7 || kind == 8 || kind == 9)
                {
                    *(int*)nm = (int)bmb(property);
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

    public static unsafe int bdw(database* self, collection* coll, int iv)
    {
        int result;
        if (coll != null)
        {
            if (bfa(coll) == 0)
            {
                bep(coll, iv);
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

    public static unsafe int bdw(database* self, collection* coll, float rv)
    {
        int result;
        if (coll != null)
        {
            if (bfa(coll) == 1)
            {
                bep(coll, rv);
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

    public static unsafe int bdw(database* self, collection* coll, collection* sv)
    {
        int result;
        if (coll != null)
        {
            if (bfa(coll) == 5 || bfa(coll) == 6 || bfa(coll) == 7 || bfa(coll) == 8 || bfa(coll) == 9)
            {
                bep(coll, sv);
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

    public static unsafe int bdw(database* self, collection* coll, sbyte* cv)
    {
        int result;
        if (coll != null)
        {
            if (bfa(coll) == 3)
            {
                bep(coll, bco(self, cv));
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

    public static unsafe int bdw(database* self, collection* coll, @object* @ref)
    {
        int result;
        if (coll != null)
        {
            if (bfa(coll) == 4)
            {
                bep(coll, @ref);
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

    public static unsafe int bdx(database* self, collection* coll)
    {
        int result;
        if (coll != null)
        {
            ber(coll);
            result = 1;
        }
        else
        {
            result = -1;
        }

        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe int bdy(database* self, sbyte* filename)
    {
        int result = bcp(self, filename);
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe int bdz(database* self, sbyte* filenmae)
    {
        int result = bcq(self, filenmae);
        return result;
    }

    public static unsafe int bea(database* self, sbyte* inp, int* value)
    {
        int result = bjw((validation*)((nint)self + 1128), inp, value);
        return result;
    }

    public static unsafe int bea(database* self, sbyte* inp, float* value)
    {
        int result = bjx((validation*)((nint)self + 1128), inp, value);
        return result;
    }

    public static unsafe int bea(database* self, sbyte* ch)
    {
        int result = bjy((validation*)((nint)self + 1128), ch);
        return result;
    }

    public static unsafe int bea(database* self, sbyte* inp, collection* set)
    {
        int result = bjz((validation*)((nint)self + 1128), inp, set);
        return result;
    }

    public static unsafe sbyte* bef(database* self)
    {
        sbyte* name = bje((parser*)((nint)self + 1132));
        return name;
    }

    public static unsafe void bei(ios* self)
    {
        if (*(int*)((nint)self + 52) < 0)
        {
            _mtlock(bek(self));
        }
    }

    public static unsafe void bej(ios* self)
    {
        if (*(int*)((nint)self + 52) < 0)
        {
            _mtunlock(bek(self));
        }
    }

    public static unsafe _CRT_CRITICAL_SECTION* bek(ios* self)
    {
        nint section = (nint)self + 56;
        return (_CRT_CRITICAL_SECTION*)section;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe collection* bem(collection* self, int tp)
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

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe collection* bem(collection* self)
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

    public static unsafe void ben(collection* self)
    {
    }

    public static unsafe int beo(collection* self)
    {
        int empty = *(int*)((nint)self + 28);
        return empty;
    }

    public static unsafe int beq(collection* self, collection* sv)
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

    public static unsafe void ber(collection* self)
    {
        if (*(int*)((nint)self + 24) != 0)
        {
            ber((collection*)*(int*)((nint)self + 24));
            axc(self, 0u);
        }
        else
        {
            axc(self, 0u);
        }
    }

    public static unsafe void bes(collection* self, @object* o)
    {
        if ((@object*)*(int*)((nint)self + 4) == o)
        {
            *(int*)((nint)self + 4) = 0;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            bes((collection*)*(int*)((nint)self + 24), o);
        }
    }

    public static unsafe int bet(collection* self, @object* obj)
    {
        int result;
        if ((@object*)*(int*)((nint)self + 4) == obj)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(int*)((nint)self + 4) = (int)bfe((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                *(int*)((nint)self + 24) = (int)bfg((collection*)*(int*)((nint)self + 24));
                if (beo(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                axc(next, 0u);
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
            result = bet((collection*)*(int*)((nint)self + 24), obj);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bet(collection* self, int i)
    {
        int result;
        if (*(int*)((nint)self + 16) == i)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(int*)((nint)self + 16) = bfb((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                if (beo(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                *(int*)((nint)self + 24) = (int)bfg((collection*)*(int*)((nint)self + 24));
                axc(next, 0u);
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
            result = bet((collection*)*(int*)((nint)self + 24), i);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bet(collection* self, float r)
    {
        int result;
        if (*(float*)((nint)self + 20) == r)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(float*)((nint)self + 20) = bfd((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                if (beo(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                *(int*)((nint)self + 24) = (int)bfg((collection*)*(int*)((nint)self + 24));
                axc(next, 0u);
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
            result = bet((collection*)*(int*)((nint)self + 24), r);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bet(collection* self, sbyte* c)
    {
        int result;
        if ((sbyte*)*(int*)((nint)self + 8) == c)
        {
            if (*(int*)((nint)self + 24) != 0)
            {
                *(int*)((nint)self + 8) = (int)bfc((collection*)*(int*)((nint)self + 24));
                collection* next = (collection*)*(int*)((nint)self + 24);
                if (beo(next) > 0)
                {
                    *(int*)((nint)self + 28) = 1;
                }

                *(int*)((nint)self + 24) = (int)bfg((collection*)*(int*)((nint)self + 24));
                axc(next, 0u);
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
            result = bet((collection*)*(int*)((nint)self + 24), c);
        }
        else
        {
            result = -1;
        }

        return result;
    }

    public static unsafe int bew(collection* self, int i)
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
                rest = bew((collection*)*(int*)((nint)self + 24), i);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = bew((collection*)*(int*)((nint)self + 24), i);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    public static unsafe int bew(collection* self, sbyte* c)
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
                rest = bew((collection*)*(int*)((nint)self + 24), c);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = bew((collection*)*(int*)((nint)self + 24), c);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    public static unsafe int bew(collection* self, float r)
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
                rest = bew((collection*)*(int*)((nint)self + 24), r);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = bew((collection*)*(int*)((nint)self + 24), r);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    public static unsafe int bew(collection* self, @object* o)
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
                rest = bew((collection*)*(int*)((nint)self + 24), o);
            }

            count = rest + 1;
        }
        else if (*(int*)((nint)self + 24) != 0)
        {
            count = bew((collection*)*(int*)((nint)self + 24), o);
        }
        else
        {
            count = 0;
        }

        return count;
    }

    public static unsafe int bex(collection* self, collection* s)
    {
        int occurrences = default, result;
        if (s == null)
        {
            result = -1;
        }
        else if (*(int*)((nint)self + 28) > 0 && beo(s) > 0)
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
                    occurrences = bew(s, *(int*)((nint)self + 16));
                    break;
                case 1:
                    occurrences = bew(s, *(float*)((nint)self + 20));
                    break;
                case 2:
                    break;
                case 3:
                    occurrences = bew(s, (sbyte*)*(int*)((nint)self + 8));
                    break;
                case 4:
                    occurrences = bew(s, (@object*)*(int*)((nint)self + 4));
                    break;
            }

            if (occurrences < 1)
            {
                result = occurrences;
            }
            else if (*(int*)((nint)self + 24) != 0)
            {
                result = bex((collection*)*(int*)((nint)self + 24), s);
            }
            else
            {
                result = 1;
            }
        }

        return result;
    }

    public static unsafe int bfa(collection* self)
    {
        int kind = *(int*)self;
        return kind;
    }

    public static unsafe int bfb(collection* self)
    {
        int value = *(int*)((nint)self + 16);
        return value;
    }

    public static unsafe sbyte* bfc(collection* self)
    {
        int value = *(int*)((nint)self + 8);
        return (sbyte*)value;
    }

    public static unsafe float bfd(collection* self)
    {
        float value = *(float*)((nint)self + 20);
        return value;
    }

    public static unsafe @object* bfe(collection* self)
    {
        int value = *(int*)((nint)self + 4);
        return (@object*)value;
    }

    public static unsafe collection* bff(collection* self)
    {
        int value = *(int*)((nint)self + 12);
        return (collection*)value;
    }

    public static unsafe collection* bfg(collection* self)
    {
        int next = *(int*)((nint)self + 24);
        return (collection*)next;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe @object* bfh(@object* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe @object* bfh(@object* self, type* tp, database* db)
    {
        *(int*)self = bci(db);
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = (int)tp;
        return self;
    }

    public static unsafe int bfi(@object* self)
    {
        int oid = *(int*)self;
        return oid;
    }

    public static unsafe property_value* bfn(@object* self, property_value* newprop)
    {
        if (*(int*)((nint)self + 4) == 0)
        {
            *(int*)((nint)self + 4) = (int)newprop;
        }
        else
        {
            bmi(newprop, (property_value*)*(int*)((nint)self + 4));
            *(int*)((nint)self + 4) = (int)newprop;
        }

        property_value* result = newprop;
        return result;
    }

    public static unsafe property_value* bfo(@object* self, sbyte* name)
    {
        property_value* current;
        sbyte* propName;
        database* db = bhg((type*)*(int*)((nint)self + 8));
        propName = bco(db, name);
        current = (property_value*)*(int*)((nint)self + 4);
        while (current != null && (nint)bmn(current) != (nint)propName)
        {
            current = bmo(current);
        }

        property_value* result = current;
        return result;
    }

    public static unsafe void bfr(@object* self)
    {
        property_value* current = (property_value*)*(int*)((nint)self + 4);
        while (current != null)
        {
            property_value* property = current;
            current = bmo(current);
            bfs(property, 0u);
        }
    }

    public static unsafe void* bfs(property_value* self, uint flags)
    {
        bmq(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        property_value* result = self;
        return (void*)result;
    }

    public static unsafe void bft(@object* self)
    {
        property_value* current = (property_value*)*(int*)((nint)self + 4);
        while (current != null)
        {
            property_value* property = current;
            current = bmo(current);
            bfs(property, 0u);
        }

        bgy((type*)*(int*)((nint)self + 8), self);
    }

    public static unsafe int bfu(@object* self, sbyte* propnm)
    {
        property_value* current = (property_value*)*(int*)((nint)self + 4);
        int result = 0;
        if ((nint)bmn(current) == (nint)propnm)
        {
            *(int*)((nint)self + 4) = (int)bmo(current);
            bfs(current, 0u);
            result = 1;
        }
        else
        {
            property_value* previous = current;
            current = bmo(current);
            while (result == 0 && current != null)
            {
                if ((nint)bmn(current) == (nint)propnm)
                {
                    bmj(previous, bmo(current));
                    bfs(current, 0u);
                    result = 1;
                }
                else
                {
                    previous = current;
                    current = bmo(current);
                }
            }
        }

        return result;
    }

    public static unsafe void bfx(volobject* self)
    {
        bfr((@object*)self);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe outputbuffer* bfz(outputbuffer* self)
    {
        memset((void*)self, 0, 1024u);
        *(int*)((nint)self + 1024) = (int)self;
        *(int*)((nint)self + 1028) = 0;
        *(int*)((nint)self + 1032) = 1024;
        return self;
    }

    public static unsafe sbyte* bgb(outputbuffer* self)
    {
        outputbuffer* text = self;
        return (sbyte*)text;
    }

    public static unsafe void bgc(outputbuffer* self)
    {
        memset((void*)self, 0, 1024u);
        *(int*)((nint)self + 1024) = (int)self;
        *(int*)((nint)self + 1028) = 0;
    }

    public static unsafe void bgd(table* self)
    {
    }

    public static unsafe typestp* makenewtypestp(typestp* curr, type* super)
    {
        typestp* entry = (typestp*)malloc(8u);
        *(int*)((nint)entry + 4) = (int)curr;
        *(int*)entry = (int)super;
        typestp* result = entry;
        return result;
    }

    public static unsafe void bgg(type* self, type* t)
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

    public static unsafe void* bgj(table* self, uint flags)
    {
        bgd(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        table* result = self;
        return (void*)result;
    }

    public static unsafe int bgo(type* self, database* db)
    {
        *(int*)((nint)self + 56) = (int)db;
        int result = 1;
        return result;
    }

    public static unsafe int bgv(type* self, sbyte* prop)
    {
        typestp* subType;
        table* index;
        property_value* property = bfo((@object*)((nint)self + 4), prop);
        index = bhd(self, prop);
        int result;
        if (property != null && index == null)
        {
            bgu(self, prop, bgt(self, prop));
            subType = (typestp*)*(int*)((nint)self + 52);
            while (subType != null)
            {
                bgv((type*)*(int*)subType, prop);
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

    public static unsafe int bgx(type* self, sbyte* propnm)
    {
        indextp* entry;
        table* index;
        typestp* subTypes;
        sbyte* propName = bco((database*)*(int*)((nint)self + 56), propnm);
        index = bhd(self, propName);
        type* subType;
        if (index != null)
        {
            entry = (indextp*)*(int*)((nint)self + 44);
            if ((table*)*(int*)((nint)entry + 20) == index)
            {
                bmt(index);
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
                        bmt(index);
                    }
                }
            }
        }

        subTypes = (typestp*)*(int*)((nint)self + 52);
        while (subTypes != null)
        {
            subType = (type*)*(int*)subTypes;
            bgx(subType, propName);
            subTypes = (typestp*)*(int*)((nint)subTypes + 4);
        }

        int result = 1;
        return result;
    }

    public static unsafe void* bgz(@object* self, uint flags)
    {
        bfr(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        @object* result = self;
        return (void*)result;
    }

    public static unsafe property_value* bhb(type* self, sbyte* nm)
    {
        property_value* property, hidden;
        sbyte* propName;
        database* db = bhg((type*)*(int*)((nint)self + 12));
        propName = bco(db, nm);
        property = (property_value*)*(int*)((nint)self + 8);
        while (property != null && (nint)bmn(property) != (nint)propName)
        {
            property = bmo(property);
        }

        hidden = (property_value*)*(int*)((nint)self + 60);
        while (hidden != null && (nint)bmn(hidden) != (nint)propName)
        {
            hidden = bmo(hidden);
        }

        if (hidden != null)
        {
            property = null;
        }

        property_value* result = property;
        return result;
    }

    public static unsafe void bhc(type* self, sbyte* pnm)
    {
        property_value* current;
        typestp* subTypes;
        sbyte* propName = bco((database*)*(int*)((nint)self + 56), pnm);
        bfu((@object*)((nint)self + 4), propName);
        current = (property_value*)*(int*)((nint)self + 60);
        if (current != null)
        {
            if ((nint)bmn(current) == (nint)propName)
            {
                *(int*)((nint)self + 60) = (int)bmo(current);
                bfs(current, 0u);
            }
            else
            {
                property_value* previous = current;
                current = bmo(current);
                while (current != null)
                {
                    if ((nint)bmn(current) == (nint)propName)
                    {
                        bmj(previous, bmo(current));
                        bfs(current, 0u);
                        current = bmo(previous);
                    }
                    else
                    {
                        previous = current;
                        current = bmo(current);
                    }
                }
            }
        }

        subTypes = (typestp*)*(int*)((nint)self + 52);
        while (subTypes != null)
        {
            type* subType = (type*)*(int*)subTypes;
            bhc(subType, pnm);
            subTypes = (typestp*)*(int*)((nint)subTypes + 4);
        }
    }

    public static unsafe table* bhe(type* self)
    {
        int extent = *(int*)((nint)self + 40);
        return (table*)extent;
    }

    public static unsafe property_value* bhf(type* self)
    {
        int properties = *(int*)((nint)self + 8);
        return (property_value*)properties;
    }

    public static unsafe database* bhg(type* self)
    {
        int db = *(int*)((nint)self + 56);
        return (database*)db;
    }

    public static unsafe type* bhl(type* self, sbyte* nm)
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
                found = bhl((type*)*(int*)subTypes, nm);
                subTypes = (typestp*)*(int*)((nint)subTypes + 4);
            }
        }

        type* result = found;
        return result;
    }

    public static unsafe sbyte* bho(type* self)
    {
        nint name = (nint)self + 20;
        return (sbyte*)name;
    }

    public static unsafe sbyte* bht(type* self)
    {
        *(int*)((nint)self + 80) = *(int*)((nint)self + 8);
        sbyte* name;
        if (*(int*)((nint)self + 80) != 0)
        {
            name = bmn((property_value*)*(int*)((nint)self + 80));
            *(int*)((nint)self + 80) = (int)bmo((property_value*)*(int*)((nint)self + 80));
        }
        else
        {
            name = null;
        }

        sbyte* result = name;
        return result;
    }

    public static unsafe sbyte* bhu(type* self)
    {
        sbyte* name;
        if (*(int*)((nint)self + 80) != 0)
        {
            name = bmn((property_value*)*(int*)((nint)self + 80));
            *(int*)((nint)self + 80) = (int)bmo((property_value*)*(int*)((nint)self + 80));
        }
        else
        {
            name = null;
        }

        sbyte* result = name;
        return result;
    }

    public static unsafe int bhv(type* self, sbyte* inp, void* obj)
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
        if (pos == length * 2)
        {
            *(int*)obj = 0;
            result = 0;
        }
        else
        {
            @object* found = bdi((database*)*(int*)((nint)self + 56), (sbyte*)((nint)self + 20), oid);
            if (found != null)
            {
                *(int*)obj = (int)found;
            }

            result = 1;
        }

        return result;
    }

    public static unsafe int bhy(voltype* self, ofstream* databasefile, int how)
    {
        int result = 1;
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe stringtable* bia(stringtable* self)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)self = 0;
        return self;
    }

    public static unsafe int bib(stringtable* self, sbyte* prop)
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

    public static unsafe sbyte* bic(stringtable* self, sbyte* str)
    {
        linked_stringlist* entry;
        int bucket = bib(self, str);
        entry = (linked_stringlist*)(*(int*)((nint)self + 8) + bucket * 8);
        entry = bnj(entry, str);
        sbyte* result = bnh(entry);
        return result;
    }

    public static unsafe void bie(PropertyDef* self, int s)
    {
        *(int*)((nint)self + 132) = s;
    }

    public static unsafe int bif(PropertyDef* self)
    {
        int size = *(int*)((nint)self + 132);
        return size;
    }

    public static unsafe collection* big(PropertyDef* self)
    {
        int values = *(int*)((nint)self + 136);
        return (collection*)values;
    }

    public static unsafe sbyte* bih(scanner* self, int t)
    {
        int keyword = *(int*)((nint)self + 548 + t * 4);
        return (sbyte*)keyword;
    }

    public static unsafe int bii(scanner* self)
    {
        int line = *(int*)((nint)self + 732);
        return line;
    }

    public static unsafe int bij(parser* self)
    {
        int line = bii((scanner*)((nint)self + 512));
        return line;
    }

    public static unsafe void* bim(cd* self, uint flags)
    {
        bjg(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        cd* result = self;
        return (void*)result;
    }

    public static unsafe void bin(parser* self)
    {
        bnp((scanner*)((nint)self + 512));
        if (*(int*)((nint)self + 1248) != 0)
        {
            bim((cd*)*(int*)((nint)self + 1248), 1u);
        }

        *(int*)((nint)self + 1248) = 0;
    }

    public static unsafe int bir(parser* self, sbyte* fnm)
    {
        int token = 0;
        int status = 0;
        strcpy((sbyte*)self, fnm);
        bno((scanner*)((nint)self + 512), (sbyte*)self);
        token = bnu((scanner*)((nint)self + 512));
        while (token != 41 && status != -1)
        {
            switch (token)
            {
                case 2:
                    status = bit(self, token, null);
                    break;
                case 21:
                    status = bis(self, token);
                    break;
                default:
                    bip(self, 2, token, -1);
                    break;
            }

            token = bnu((scanner*)((nint)self + 512));
        }

        bin(self);
        int result = status;
        return result;
    }

    public static unsafe int bit(parser* self, int t, variable* owner)
    {
        if (t != 2)
        {
            bip(self, 2, t, -2);
        }

        int token = bnu((scanner*)((nint)self + 512));
        if (owner != null && token != 20)
        {
            bio(self, 7, bon(owner), 0);
        }

        int result;
        if (token == 14)
        {
            result = biu(self, token);
        }
        else if (token == 17)
        {
            result = bjb(self, token);
        }
        else if (token == 20)
        {
            result = bjc(self, token, owner);
        }
        else if (token == 42)
        {
            result = bjd(self, token);
        }
        else
        {
            bip(self, 14, token, -1);
            result = 1;
        }

        return result;
    }

    public static unsafe void* biv(cf* self, uint flags)
    {
        bjk(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        cf* result = self;
        return (void*)result;
    }

    public static unsafe sbyte* bje(parser* self)
    {
        nint name = (nint)self + 256;
        return (sbyte*)name;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe cd* bjf(cd* self, variable* elem)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)elem;
        return self;
    }

    public static unsafe void bjg(cd* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            bim((cd*)*(int*)((nint)self + 4), 1u);
        }

        variable* element = (variable*)*(int*)self;
        if (element != null)
        {
            bjo(element, 1u);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe cf* bjj(cf* self, PropertyDef* elem)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = (int)elem;
        return self;
    }

    public static unsafe void bjk(cf* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            biv((cf*)*(int*)((nint)self + 4), 1u);
        }

        PropertyDef* element = (PropertyDef*)*(int*)self;
        if (element != null)
        {
            bjp(element, 1u);
        }
    }

    public static unsafe cf* bjl(cf* self)
    {
        int next = *(int*)((nint)self + 4);
        return (cf*)next;
    }

    public static unsafe PropertyDef* bjm(cf* self)
    {
        int element = *(int*)self;
        return (PropertyDef*)element;
    }

    public static unsafe void* bjo(variable* self, uint flags)
    {
        bom(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        variable* result = self;
        return (void*)result;
    }

    public static unsafe void* bjp(PropertyDef* self, uint flags)
    {
        boc(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        PropertyDef* result = self;
        return (void*)result;
    }

    public static unsafe cd* bjq(cd* self)
    {
        int next = *(int*)((nint)self + 4);
        return (cd*)next;
    }

    public static unsafe void bjr(cd* self, cd* ne)
    {
        *(int*)((nint)self + 4) = (int)ne;
    }

    public static unsafe void bjs(cf* self, cf* ne)
    {
        *(int*)((nint)self + 4) = (int)ne;
    }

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

        int result = power;
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe validation* bjt(validation* self)
    {
        *(int*)self = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe validation* bjt(validation* self, database* d)
    {
        *(int*)self = (int)d;
        return self;
    }

    public static unsafe void bju(validation* self)
    {
    }

    public static unsafe int bjv(validation* self, sbyte ch)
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

    public static unsafe int bjw(validation* self, sbyte* inp, int* value)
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
            if (bjv(self, ch) != 0)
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

    public static unsafe int bjy(validation* self, sbyte* ch)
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

        int result = 1;
        return result;
    }

    public static unsafe void* bkc(query_stream* self, uint flags)
    {
        bge(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        query_stream* result = self;
        return (void*)result;
    }

    public static unsafe int bkd(query_stream* self)
    {
        *(int*)((nint)self + 32) = *(int*)((nint)self + 24);
        table* index = bhd((type*)*(int*)((nint)self + 16), (sbyte*)*(int*)((nint)self + 44));
        *(int*)((nint)self + 20) = (int)index;
        if (index == null)
        {
            index = bhe((type*)*(int*)((nint)self + 16));
            *(int*)((nint)self + 20) = (int)index;
            bmz((table*)*(int*)((nint)self + 20), -3, self);
        }
        else
        {
            switch (*(int*)((nint)self + 40))
            {
                case 0:
                    bmz(index, bmw(index, *(int*)((nint)self + 48)), self);
                    break;
                case 1:
                    bmz(index, bmw(index, *(float*)((nint)self + 52)), self);
                    break;
                case 2:
                    break;
                case 3:
                    bmz(index, bmw(index, (sbyte*)*(int*)((nint)self + 56)), self);
                    break;
                case 4:
                    bmz(index, bmw(index, (@object*)*(int*)((nint)self + 60)), self);
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    bmz(index, bmw(index, (collection*)*(int*)((nint)self + 64)), self);
                    break;
            }
        }

        int result = 1;
        return result;
    }

    public static unsafe int bkg(query_stream* self, sbyte* op)
    {
        *(int*)((nint)self + 68) = (int)op;
        int result = 1;
        return result;
    }

    public static unsafe int bkh(query_stream* self, int i)
    {
        *(int*)((nint)self + 4) = i;
        int result = i;
        return result;
    }

    public static unsafe int bki(query_stream* self, linked_list* l)
    {
        *(int*)((nint)self + 12) = (int)l;
        int result = 1;
        return result;
    }

    public static unsafe int bkj(query_stream* self, int s)
    {
        *(int*)((nint)self + 8) = s;
        int result = 1;
        return result;
    }

    public static unsafe int bkk(query_stream* self, @object* o)
    {
        *(int*)((nint)self + 36) = (int)o;
        int result = 1;
        return result;
    }

    public static unsafe int bkl(query_stream* self, type* t)
    {
        *(int*)((nint)self + 16) = (int)t;
        int result = 1;
        return result;
    }

    public static unsafe int bkm(query_stream* self, table* t)
    {
        *(int*)((nint)self + 20) = (int)t;
        int result = 1;
        return result;
    }

    public static unsafe int bkn(query_stream* self, typestp* es)
    {
        *(int*)((nint)self + 24) = (int)es;
        *(int*)((nint)self + 32) = (int)es;
        int result = 1;
        return result;
    }

    public static unsafe int bko(query_stream* self, typestp* ee)
    {
        *(int*)((nint)self + 28) = (int)ee;
        int result = 1;
        return result;
    }

    public static unsafe int bkp(query_stream* self, int i)
    {
        *(int*)((nint)self + 40) = i;
        int result = 1;
        return result;
    }

    public static unsafe int bkq(query_stream* self, sbyte* p)
    {
        if (p != null)
        {
            database* db = bhg((type*)*(int*)((nint)self + 16));
            *(int*)((nint)self + 44) = (int)bco(db, p);
        }
        else
        {
            *(int*)((nint)self + 44) = 0;
        }

        int result = 1;
        return result;
    }

    public static unsafe int bkr(query_stream* self, int i)
    {
        *(int*)((nint)self + 48) = i;
        int result = 1;
        return result;
    }

    public static unsafe int bks(query_stream* self, float f)
    {
        *(float*)((nint)self + 52) = f;
        int result = 1;
        return result;
    }

    public static unsafe int bkt(query_stream* self, sbyte* cv)
    {
        database* db = bhg((type*)*(int*)((nint)self + 16));
        *(int*)((nint)self + 56) = (int)bco(db, cv);
        int result = 1;
        return result;
    }

    public static unsafe int bku(query_stream* self, @object* o)
    {
        *(int*)((nint)self + 60) = (int)o;
        int result = 1;
        return result;
    }

    public static unsafe int bkv(query_stream* self, collection* s)
    {
        *(int*)((nint)self + 64) = (int)s;
        int result = 1;
        return result;
    }

    public static unsafe int bkx(query_stream* self)
    {
        int bucket = *(int*)((nint)self + 4);
        return bucket;
    }

    public static unsafe linked_list* bky(query_stream* self)
    {
        if (*(int*)((nint)self + 12) != 0 && bqd((linked_list*)*(int*)((nint)self + 12)) == null && bqe((linked_list*)*(int*)((nint)self + 12)) == null)
        {
            *(int*)((nint)self + 12) = 0;
        }

        int current = *(int*)((nint)self + 12);
        return (linked_list*)current;
    }

    public static unsafe int bkz(query_stream* self)
    {
        int scanMode = *(int*)((nint)self + 8);
        return scanMode;
    }

    public static unsafe @object* bla(query_stream* self)
    {
        int current = *(int*)((nint)self + 36);
        return (@object*)current;
    }

    public static unsafe type* blb(query_stream* self)
    {
        int objectType = *(int*)((nint)self + 16);
        return (type*)objectType;
    }

    public static unsafe table* blc(query_stream* self)
    {
        int index = *(int*)((nint)self + 20);
        return (table*)index;
    }

    public static unsafe sbyte* bld(query_stream* self)
    {
        int propName = *(int*)((nint)self + 44);
        return (sbyte*)propName;
    }

    public static unsafe int ble(query_stream* self)
    {
        int value = *(int*)((nint)self + 48);
        return value;
    }

    public static unsafe float blf(query_stream* self)
    {
        float value = *(float*)((nint)self + 52);
        return value;
    }

    public static unsafe sbyte* blg(query_stream* self)
    {
        int value = *(int*)((nint)self + 56);
        return (sbyte*)value;
    }

    public static unsafe @object* blh(query_stream* self)
    {
        int value = *(int*)((nint)self + 60);
        return (@object*)value;
    }

    public static unsafe collection* bli(query_stream* self)
    {
        int value = *(int*)((nint)self + 64);
        return (collection*)value;
    }

    public static unsafe int blj(query_stream* self)
    {
        int kind = *(int*)((nint)self + 40);
        return kind;
    }

    public static unsafe int blm(query_stream* self, collection* sv)
    {
        int result;
        if (sv == null)
        {
            result = -1;
        }
        else
        {
            int matches;
            switch (bfa(sv))
            {
                case 0:
                    matches = bln(self, sv, *(int*)((nint)self + 48));
                    break;
                case 1:
                    matches = bln(self, sv, *(float*)((nint)self + 52));
                    break;
                case 3:
                    matches = bln(self, sv, (sbyte*)*(int*)((nint)self + 56));
                    break;
                case 4:
                    matches = bln(self, sv, (@object*)*(int*)((nint)self + 60));
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                    matches = bln(self, sv, (collection*)*(int*)((nint)self + 64));
                    break;
                default:
                    matches = -1;
                    break;
            }

            result = matches;
        }

        return result;
    }

    public static unsafe int bln(query_stream* self, collection* sv, int cmpval)
    {
        int matches = bew(sv, cmpval);
        return matches;
    }

    public static unsafe int bln(query_stream* self, collection* sv, float cmpval)
    {
        int matches = bew(sv, cmpval);
        return matches;
    }

    public static unsafe int bln(query_stream* self, collection* sv, sbyte* cmpval)
    {
        int matches = bew(sv, cmpval);
        return matches;
    }

    public static unsafe int bln(query_stream* self, collection* sv, @object* cmpval)
    {
        int matches = bew(sv, cmpval);
        return matches;
    }

    public static unsafe int bln(query_stream* self, collection* sv, collection* cmpval)
    {
        int matches = bex(sv, cmpval);
        return matches;
    }

    public static unsafe @object* blp(query_stream* self, int inval)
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
            current = bna(blc(self), self);
        }

        if (current != null)
        {
            property = bfo(current, bld(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, inval, subType);
                current = bna(blc(self), self);
                if (current != null)
                {
                    property = bfo(current, bld(self));
                }
            }
        }

        while (finished == 0 && property != null && blo(self, bkw(self), blx(property), inval) == 0)
        {
            current = bna(blc(self), self);
            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, inval, subType);
                current = bna(blc(self), self);
            }

            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) == *(int*)((nint)self + 28))
            {
                finished = 1;
            }

            if (current != null)
            {
                property = bfo(current, bld(self));
            }
        }

        @object* result = current;
        return result;
    }

    public static unsafe @object* blq(query_stream* self, float realval)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = bna(blc(self), self);
        if (current != null)
        {
            property = bfo(current, bld(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, realval, subType);
                current = bna(blc(self), self);
                if (current != null)
                {
                    property = bfo(current, bld(self));
                }
            }
        }

        while (current != null && blo(self, bkw(self), blz(property), realval) == 0)
        {
            current = bna(blc(self), self);
            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, realval, subType);
                current = bna(blc(self), self);
            }

            if (current != null)
            {
                property = bfo(current, bld(self));
            }
        }

        @object* result = current;
        return result;
    }

    public static unsafe @object* blr(query_stream* self, sbyte* charstringval)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = bna(blc(self), self);
        if (current != null)
        {
            property = bfo(current, bld(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, blg(self), subType);
                current = bna(blc(self), self);
                if (current != null)
                {
                    property = bfo(current, bld(self));
                }
            }
        }

        while (current != null && blo(self, bkw(self), bly(property), blg(self)) == 0)
        {
            current = bna(blc(self), self);
            if (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, blg(self), subType);
                current = bna(blc(self), self);
            }

            if (current != null)
            {
                property = bfo(current, bld(self));
            }
        }

        @object* result = current;
        return result;
    }

    public static unsafe @object* bls(query_stream* self, @object* objval)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = bna(blc(self), self);
        if (current != null)
        {
            property = bfo(current, bld(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, objval, subType);
                current = bna(blc(self), self);
                if (current != null)
                {
                    property = bfo(current, bld(self));
                }
            }
        }

        while (current != null && (nint)bma(property) != (nint)objval)
        {
            current = bna(blc(self), self);
            if (current != null)
            {
                property = bfo(current, bld(self));
            }
            else if (*(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, objval, subType);
                current = bna(blc(self), self);
                if (current != null)
                {
                    property = bfo(current, bld(self));
                }
            }
        }

        @object* result = current;
        return result;
    }

    public static unsafe @object* blt(query_stream* self)
    {
        @object* current;
        property_value* property = default;
        type* subType = null;
        current = bna(blc(self), self);
        if (current != null)
        {
            property = bfo(current, bld(self));
        }
        else
        {
            while (current == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, subType);
                current = bna(blc(self), self);
                if (current != null)
                {
                    property = bfo(current, bld(self));
                }
            }
        }

        while (current != null && blm(self, bmb(property)) < 1)
        {
            current = bna(blc(self), self);
            if (current != null)
            {
                property = bfo(current, bld(self));
            }
            else if (*(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
            {
                bll(self, blg(self), subType);
                current = bna(blc(self), self);
                if (current != null)
                {
                    property = bfo(current, bld(self));
                }
            }
        }

        @object* result = current;
        return result;
    }

    public static unsafe int blv(query_stream* self, sbyte* mains, sbyte* subs)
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

        int result = found;
        return result;
    }

    public static unsafe int blw(property_value* self)
    {
        int kind = *(int*)self;
        return kind;
    }

    public static unsafe int blx(property_value* self)
    {
        int value = *(int*)((nint)self + 4);
        return value;
    }

    public static unsafe sbyte* bly(property_value* self)
    {
        int value = *(int*)((nint)self + 12);
        return (sbyte*)value;
    }

    public static unsafe float blz(property_value* self)
    {
        float value = *(float*)((nint)self + 8);
        return value;
    }

    public static unsafe @object* bma(property_value* self)
    {
        int value = *(int*)((nint)self + 16);
        return (@object*)value;
    }

    public static unsafe collection* bmb(property_value* self)
    {
        int value = *(int*)((nint)self + 20);
        return (collection*)value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe property_value* bmc(property_value* self)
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

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe property_value* bmc(property_value* self, int t, sbyte* nm, database* db)
    {
        *(int*)self = t;
        *(int*)((nint)self + 24) = (int)bco(db, nm);
        *(int*)((nint)self + 28) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 4) = 0;
        *(float*)((nint)self + 8) = 0f;
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 32) = 0;
        return self;
    }

    public static unsafe int bmd(property_value* self, int val)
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

    public static unsafe int bme(property_value* self, sbyte* val, database* db)
    {
        int result;
        if (*(int*)self == 3)
        {
            *(int*)((nint)self + 12) = (int)bco(db, val);
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    public static unsafe int bmf(property_value* self, float val)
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

    public static unsafe int bmg(property_value* self, @object* val)
    {
        int result;
        if (*(int*)self == 4)
        {
            *(int*)((nint)self + 16) = (int)val;
            if (val != null)
            {
                *(int*)((nint)self + 32) = (int)axe(val);
            }

            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    public static unsafe int bmh(property_value* self, collection* sv)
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

    public static unsafe int bmi(property_value* self, property_value* next)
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

    public static unsafe int bmj(property_value* self, property_value* next)
    {
        *(int*)((nint)self + 28) = (int)next;
        int result = 1;
        return result;
    }

    public static unsafe void bml(property_value* self, outputbuffer* buf)
    {
        bml(self, buf, 2);
    }

    public static unsafe void bmm(property_value* self, outputbuffer* buf)
    {
        bml(self, buf, 1);
    }

    public static unsafe sbyte* bmn(property_value* self)
    {
        int name = *(int*)((nint)self + 24);
        return (sbyte*)name;
    }

    public static unsafe property_value* bmo(property_value* self)
    {
        int next = *(int*)((nint)self + 28);
        return (property_value*)next;
    }

    public static unsafe void bmq(property_value* self)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe table* bmr(table* self)
    {
        *(int*)((nint)self + 8) = 0;
        *(int*)self = 0;
        return self;
    }

    public static unsafe void bmt(table* self)
    {
        linked_list* entry;
        int bucket;
        linked_list* node;
        int lastBucket = *(int*)self - 1;
        bucket = 0;
        entry = (linked_list*)*(int*)((nint)self + 8);
        while (bucket <= lastBucket)
        {
            if (bqi(entry) == 0)
            {
                while (entry != null)
                {
                    node = entry;
                    entry = bqd(entry);
                    bmu(node, 0u);
                }
            }
            else
            {
                bmu(entry, 0u);
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }
    }

    public static unsafe void* bmu(linked_list* self, uint flags)
    {
        bqc(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        linked_list* result = self;
        return (void*)result;
    }

    public static unsafe void bmv(table* self)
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
            if (bqi(entry) == 0)
            {
                while (entry != null)
                {
                    node = entry;
                    item = bqe(node);
                    entry = bqd(entry);
                    bmu(node, 0u);
                    bft(item);
                }
            }
            else
            {
                bmu(entry, 0u);
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }
    }

    public static unsafe int bmw(table* self, int oid)
    {
        int bucket = (int)((uint)oid % (uint)*(int*)self);
        return bucket;
    }

    public static unsafe int bmw(table* self, float realval)
    {
        int hash = (int)(double)realval * (*(int*)self + 1);
        int bucket = (int)((uint)hash % (uint)*(int*)self);
        return bucket;
    }

    public static unsafe int bmw(table* self, @object* obj)
    {
        int hash = (int)obj;
        int bucket = hash % *(int*)self;
        return bucket;
    }

    public static unsafe int bmw(table* self, sbyte* str)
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

    public static unsafe int bmw(table* self, collection* sv)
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
                switch (bfa(element))
                {
                    case 0:
                        sum = sum + bfb(element);
                        break;
                    case 1:
                        sum = sum + (int)(double)bfd(element);
                        break;
                    case 2:
                        break;
                    case 3:
                        sum = (int)(sum + (nint)bfc(element));
                        break;
                    case 4:
                        sum = (int)(sum + (nint)bfe(element));
                        break;
                    case 5:
                        sum = sum + bmw(self, bff(element));
                        break;
                }

                element = bfg(element);
            }

            bucket = (int)((uint)sum % (uint)*(int*)self);
        }

        return bucket;
    }

    public static unsafe int bmz(table* self, int how, query_stream* qst)
    {
        if (how == -3)
        {
            bkh(qst, -1);
            bki(qst, (linked_list*)*(int*)((nint)self + 8));
            bkj(qst, -3);
        }
        else
        {
            bkh(qst, how);
            bki(qst, (linked_list*)(*(int*)((nint)self + 8) + how * 8));
            bkj(qst, -4);
        }

        int result = 1;
        return result;
    }

    public static unsafe @object* bna(table* self, query_stream* qst)
    {
        @object* found = null;
        @object* result;
        if (bky(qst) == null && bkz(qst) != -3 || bkx(qst) == -2)
        {
            found = null;
            bkk(qst, found);
            result = found;
        }
        else
        {
            if (bkx(qst) == -1)
            {
                bkh(qst, 0);
                bki(qst, (linked_list*)(*(int*)((nint)self + 8) + bkx(qst) * 8));
            }

            while (found == null && bkx(qst) != -2)
            {
                if (bky(qst) != null)
                {
                    found = bqe(bky(qst));
                    bki(qst, bqd(bky(qst)));
                }

                if (bky(qst) == null && bkz(qst) == -3)
                {
                    if (bkx(qst) < *(int*)self - 1)
                    {
                        bkh(qst, bkx(qst) + 1);
                        bki(qst, (linked_list*)(*(int*)((nint)self + 8) + bkx(qst) * 8));
                    }
                    else
                    {
                        bkh(qst, -2);
                    }
                }

                if (bky(qst) == null && bkz(qst) != -3)
                {
                    bkh(qst, -2);
                }
            }

            bkk(qst, found);
            result = found;
        }

        return result;
    }

    public static unsafe @object* bnb(table* self, query_stream* qst)
    {
        bmz(self, -3, qst);
        @object* found = bna(self, qst);
        @object* result = found;
        return result;
    }

    public static unsafe @object* bnc(table* self, query_stream* qst)
    {
        @object* found = bna(self, qst);
        @object* result = found;
        return result;
    }

    public static unsafe int bnd(table* self, @object* obj)
    {
        linked_list* entry;
        int bucket;
        int removed = 0;
        @object* item;
        linked_list* previous;
        int oid = bfi(obj);
        bucket = 0;
        entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        while (removed != 1 && bucket <= *(int*)self - 1)
        {
            previous = entry;
            item = bqe(entry);
            while (removed != 1 && entry != null && item != null)
            {
                item = bqe(entry);
                if (bfi(item) == oid)
                {
                    removed = 1;
                    bqf(previous, bqd(entry));
                    if ((nint)entry != (nint)previous)
                    {
                        bmu(entry, 0u);
                    }
                    else if (bqd(entry) != null)
                    {
                        *(int*)((nint)entry + 4) = (int)bqe(bqd(entry));
                        bqf(entry, bqd(bqd(entry)));
                    }
                    else
                    {
                        bqk(entry);
                    }
                }
                else
                {
                    previous = entry;
                    entry = bqd(entry);
                }
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }

        int result = removed;
        return result;
    }

    public static unsafe int bne(table* self, ofstream* databasefile, int how)
    {
        int bucket = 0;
        linked_list* node, entry;
        @object* item;
        entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        while (bucket < *(int*)self)
        {
            if (bqe(entry) != null)
            {
                node = entry;
                while (node != null)
                {
                    item = bqe(node);
                    bfv(item, databasefile, how);
                    node = bqd(node);
                }
            }

            bucket = bucket + 1;
            entry = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        }

        int result = 1;
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_stringlist* bnf(linked_stringlist* self, sbyte* st)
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
    public static unsafe linked_stringlist* bnf(linked_stringlist* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = 0;
        return self;
    }

    public static unsafe linked_stringlist* bng(linked_stringlist* self)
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

    public static unsafe sbyte* bnh(linked_stringlist* self)
    {
        int text = *(int*)((nint)self + 4);
        return (sbyte*)text;
    }

    public static unsafe void bni(linked_stringlist* self, linked_stringlist* li)
    {
        *(int*)self = (int)li;
    }

    public static unsafe void bnk(scanner* self, int t)
    {
        *(int*)((nint)self + 724) = t;
    }

    public static unsafe void bnl(scanner* self, int i)
    {
        *(int*)((nint)self + 732) = i;
    }

    public static unsafe void bnn(scanner* self)
    {
        *(int*)((nint)self + 732) = *(int*)((nint)self + 732) + 1;
    }

    public static unsafe void bnp(scanner* self)
    {
        if (*(int*)self != 0)
        {
            fclose((_iobuf*)*(int*)self);
            *(int*)self = 0;
        }
    }

    public static unsafe int bnq(scanner* self, sbyte ch)
    {
        int isBlank;
        if (ch <= 32 || ch > 126)
        {
            if (ch == 10)
            {
                bnn(self);
            }

            isBlank = 1;
        }
        else
        {
            isBlank = 0;
        }

        return isBlank;
    }

    public static unsafe int bnr(scanner* self, sbyte ch)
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

    public static unsafe int bnv(scanner* self, sbyte* str)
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

    public static unsafe void bnw(scanner* self)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            free((void*)*(int*)((nint)self + 4));
        }
    }

    public static unsafe int bny(scanner* self)
    {
        int token = *(int*)((nint)self + 724);
        *(int*)((nint)self + 724) = -1;
        int result = token;
        return result;
    }

    public static unsafe int bnz(scanner* self)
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

    public static unsafe int boa(scanner* self, int t)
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

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PropertyDef* bob(PropertyDef* self)
    {
        memset((void*)self, 0, 64u);
        memset((void*)((nint)self + 64), 0, 64u);
        *(int*)((nint)self + 136) = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PropertyDef* bob(PropertyDef* self, sbyte* t, sbyte* n, int tp)
    {
        memset((void*)self, 0, 64u);
        memset((void*)((nint)self + 64), 0, 64u);
        boe(self, t);
        bog(self, n);
        boi(self, tp);
        *(int*)((nint)self + 136) = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe PropertyDef* bob(PropertyDef* self, sbyte* t, sbyte* n)
    {
        memset((void*)self, 0, 64u);
        memset((void*)((nint)self + 64), 0, 64u);
        boe(self, t);
        bog(self, n);
        boi(self, 10);
        *(int*)((nint)self + 136) = 0;
        return self;
    }

    public static unsafe void boc(PropertyDef* self)
    {
        if (*(int*)((nint)self + 136) != 0)
        {
            axc((collection*)*(int*)((nint)self + 136), 1u);
        }
    }

    public static unsafe sbyte* bod(PropertyDef* self)
    {
        PropertyDef* typeName = self;
        return (sbyte*)typeName;
    }

    public static unsafe void boe(PropertyDef* self, sbyte* t)
    {
        strcpy((sbyte*)self, t);
    }

    public static unsafe sbyte* bof(PropertyDef* self)
    {
        nint name = (nint)self + 64;
        return (sbyte*)name;
    }

    public static unsafe void bog(PropertyDef* self, sbyte* p)
    {
        strcpy((sbyte*)((nint)self + 64), p);
    }

    public static unsafe int boh(PropertyDef* self)
    {
        int kind = *(int*)((nint)self + 128);
        return kind;
    }

    public static unsafe void boi(PropertyDef* self, int i)
    {
        *(int*)((nint)self + 128) = i;
    }

    public static unsafe int boj(PropertyDef* self, collection* sv)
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

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe variable* bok(variable* self)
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

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe variable* bok(variable* self, sbyte* tpnm, int tp, type* r)
    {
        if (tpnm != null)
        {
            strcpy((sbyte*)self, tpnm);
        }
        else
        {
            bol(self);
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

    public static unsafe void bom(variable* self)
    {
    }

    public static unsafe sbyte* bon(variable* self)
    {
        variable* name = self;
        return (sbyte*)name;
    }

    public static unsafe int boo(variable* self)
    {
        int kind = *(int*)((nint)self + 64);
        return kind;
    }

    public static unsafe type* bop(variable* self)
    {
        int objectType = *(int*)((nint)self + 68);
        return (type*)objectType;
    }

    public static unsafe int boq(variable* self)
    {
        int value = *(int*)((nint)self + 72);
        return value;
    }

    public static unsafe float bor(variable* self)
    {
        float value = *(float*)((nint)self + 76);
        return value;
    }

    public static unsafe collection* bos(variable* self)
    {
        int value = *(int*)((nint)self + 80);
        return (collection*)value;
    }

    public static unsafe sbyte* bot(variable* self)
    {
        int value = *(int*)((nint)self + 84);
        return (sbyte*)value;
    }

    public static unsafe @object* bou(variable* self)
    {
        int value = *(int*)((nint)self + 88);
        return (@object*)value;
    }

    public static unsafe void bov(variable* self, sbyte* value)
    {
        strcpy((sbyte*)self, value);
    }

    public static unsafe void bow(variable* self, int value)
    {
        *(int*)((nint)self + 64) = value;
    }

    public static unsafe void box(variable* self, type* value)
    {
        *(int*)((nint)self + 68) = (int)value;
    }

    public static unsafe void boy(variable* self, int value)
    {
        *(int*)((nint)self + 72) = value;
    }

    public static unsafe void boz(variable* self, float value)
    {
        *(float*)((nint)self + 76) = value;
    }

    public static unsafe void bpa(variable* self, collection* value)
    {
        *(int*)((nint)self + 80) = (int)value;
    }

    public static unsafe void bpb(variable* self, sbyte* value)
    {
        *(int*)((nint)self + 84) = (int)value;
    }

    public static unsafe void bpc(variable* self, @object* value)
    {
        *(int*)((nint)self + 88) = (int)value;
    }

    public static unsafe void* bpm(select_stream* self, uint flags)
    {
        bpd(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        select_stream* result = self;
        return (void*)result;
    }

    public static unsafe void* bpr(semi_join_stream* self, uint flags)
    {
        bpo(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        semi_join_stream* result = self;
        return (void*)result;
    }

    public static unsafe int bpt(semi_join_stream* self, sbyte* p)
    {
        database* db = bhg((type*)*(int*)((nint)self + 16));
        *(int*)((nint)self + 80) = (int)bco(db, p);
        int result = 1;
        return result;
    }

    public static unsafe sbyte* bpu(semi_join_stream* self)
    {
        int propName = *(int*)((nint)self + 80);
        return (sbyte*)propName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_list* bqb(linked_list* self, @object* o)
    {
        *(int*)((nint)self + 4) = (int)o;
        *(int*)self = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe linked_list* bqb(linked_list* self)
    {
        *(int*)((nint)self + 4) = 0;
        *(int*)self = 0;
        return self;
    }

    public static unsafe void bqc(linked_list* self)
    {
    }

    public static unsafe linked_list* bqd(linked_list* self)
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

    public static unsafe @object* bqe(linked_list* self)
    {
        int item = *(int*)((nint)self + 4);
        return (@object*)item;
    }

    public static unsafe void bqf(linked_list* self, linked_list* li)
    {
        *(int*)self = (int)li;
    }

    public static unsafe void bqh(linked_list* self, outputbuffer* buf)
    {
        if (*(int*)((nint)self + 4) != 0)
        {
            bfk((@object*)*(int*)((nint)self + 4), buf);
            linked_list* next = bqd(self);
            if (next != null)
            {
                bqh(next, buf);
            }
        }
    }

    public static unsafe int bqi(linked_list* self)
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

    public static unsafe void bqk(linked_list* self)
    {
        *(int*)((nint)self + 4) = 0;
    }
}
