using System;

internal unsafe partial class Module
{
    [System.Runtime.CompilerServices.SpecialName]
    public static HTMLOdbReference* ic(HTMLOdbReference* self)
    {
        id(self);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static HTMLOdbReference* ic(HTMLOdbReference* self, sbyte* @ref)
    {
        id(self, @ref);
        return self;
    }

    public static int id(HTMLOdbReference* self)
    {
        memset((void*)self, 0, 255u);
        memset((void*)((nint)self + 656), 0, 255u);
        memset((void*)((nint)self + 256), 0, 100u);
        *(int*)((nint)self + 912) = 0;
        return 1;
    }

    public static int id(HTMLOdbReference* self, sbyte* @ref)
    {
        int partCount = 0;
        int pos = 0;
        partCount = 0;
        int result;
        if (@ref == null || strlen(@ref) == 0u)
        {
            result = id(self);
        }
        else
        {
            if (*@ref == 91)
            {
                @ref = @ref + 1;
            }

            id(self);
            strncpy((sbyte*)self, @ref, 255u);
            while (pos < 255 && *((sbyte*)self + pos) != 0 && *((sbyte*)self + (nint)pos) != 93)
            {
                if (*((sbyte*)self + (nint)pos) == 46 && pos > 0 && partCount < 100 / 4 - 1)
                {
                    *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + (pos - 1));
                    partCount++;
                    *(int*)((nint)self + 912) = *(int*)((nint)self + 912) + 1;
                }

                if (partCount == 0 && pos == 0)
                {
                    *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + pos);
                    partCount++;
                }

                pos++;
            }

            *(int*)((nint)self + 256 + partCount * 4) = (int)((nint)self + (int)strlen((sbyte*)self));
            partCount++;
            memset((void*)((nint)self + 656), 0, 255u);
            strncpy((sbyte*)((nint)self + 656), (sbyte*)self, (uint)(*(int*)((nint)self + 260) - *(int*)((nint)self + 256) + 1));
            if (*((sbyte*)((nint)self + 656) + (int)(strlen((sbyte*)((nint)self + 656)) - 1u)) == 93)
            {
                *((sbyte*)((nint)self + 656) + (int)(strlen((sbyte*)((nint)self + 656)) - 1u)) = 0;
            }

            result = 1;
        }

        return result;
    }

    public static int ie(HTMLOdbReference* self, int i, sbyte* attr)
    {
        int length;
        if (attr == null)
        {
            length = 0;
        }
        else if (*(int*)((nint)self + 256 + i * 4) == 0 || *(int*)((nint)self + 256 + (i + 1) * 4) == 0)
        {
            length = 0;
        }
        else
        {
            memset((void*)attr, 0, (uint)(*(int*)((nint)self + 256 + (i + 1) * 4) - *(int*)((nint)self + 256 + i * 4)));
            strncpy(attr, (sbyte*)(*(int*)((nint)self + 256 + i * 4) + 2),
                (uint)(*(int*)((nint)self + 256 + (i + 1) * 4) - *(int*)((nint)self + 256 + i * 4) - 1));
            if (*(attr + (int)(strlen(attr) - 1u)) == 93)
            {
                *(attr + (int)(strlen(attr) - 1u)) = 0;
            }

            length = (int)strlen(attr);
        }

        return length;
    }

    public static int ig(HTMLOdbReference* self, sbyte* tp)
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
    public static HTMLObject* ih(HTMLObject* self)
    {
        memset((void*)self, 0, 255u);
        *(int*)((nint)self + 256) = 0;
        *(int*)((nint)self + 260) = 0;
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static HTMLObject* ih(HTMLObject* self, sbyte* fnm)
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

    public static void ii(HTMLObject* self)
    {
        *(int*)((nint)self + 268) = *(int*)((nint)self + 260);
        *(int*)((nint)self + 264) = *(int*)((nint)self + 268);
    }

    public static void ij(HTMLObject* self)
    {
        ik(self);
    }

    public static int ik(HTMLObject* self)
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

    public static int im(HTMLObject* self, sbyte* bnm)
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
    public static ostream* ip(ostream* self, sbyte value)
    {
        ostream* result = awz(self, (byte)value);
        return result;
    }

    public static int iq(args* self)
    {
        int result = *(int*)((nint)self + 4);
        return result;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static args* ir(args* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static args* ir(args* self, sbyte* argstring)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        axx(self, (sbyte*)argstring);
        return self;
    }

    public static int iz(args* self, sbyte* arg)
    {
        int index = 0;
        int found = 0;
        int count = 0;
        found = 0;
        int result;
        if (arg == null)
        {
            result = -1;
        }
        else
        {
            count = iq(self);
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

    public static int jd()
    {
        int result;
        if (cgiContentLength == 0)
        {
            result = 0;
        }
        else
        {
            sbyte* body = (sbyte*)malloc((uint)cgiContentLength);
            if (body == null)
            {
                result = 1;
            }
            else if ((int)fread((void*)body, 1u, (uint)cgiContentLength, cgiIn) != cgiContentLength)
            {
                free((void*)body);
                result = 2;
            }
            else
            {
                int parseResult = jf(body, cgiContentLength);
                free((void*)body);
                result = parseResult;
            }
        }

        return result;
    }

    public static int je()
    {
        int result = jf(cgiQueryString, cgiContentLength);
        return result;
    }

    public static void ji()
    {
        cgiFormEntryStruct* entry = cw;
        while (entry != null)
        {
            cgiFormEntryStruct* next = entry->next;
            free(entry->attr);
            free(entry->value);
            free((void*)entry);
            entry = next;
        }

        if (cv != 0)
        {
            free((void*)cgiServerSoftware);
            free((void*)cgiServerName);
            free((void*)cgiGatewayInterface);
            free((void*)cgiServerProtocol);
            free((void*)cgiServerPort);
            free((void*)cgiRequestMethod);
            free((void*)cgiPathInfo);
            free((void*)cgiPathTranslated);
            free((void*)cgiScriptName);
            free((void*)cgiQueryString);
            free((void*)cgiRemoteHost);
            free((void*)cgiRemoteAddr);
            free((void*)cgiAuthType);
            free((void*)cgiRemoteUser);
            free((void*)cgiRemoteIdent);
            free((void*)cgiContentType);
            free((void*)cgiAccept);
            free((void*)cgiUserAgent);
            free((void*)cgiReferrer);
            free((void*)cgiCookie);
        }
    }

    public static int cgiFormStringMultiple(sbyte* name, sbyte*** ptrToStringArray)
    {
        cgiFormEntryStruct* entry = jp(name);
        int count = 0;
        if (entry != null)
        {
            do
            {
                count++;
                entry = jq();
            } while (entry != null);
        }

        int status;
        sbyte** stringArray = (sbyte**)malloc((uint)((count + 1) * sizeof(sbyte*)));
        if (stringArray == null)
        {
            *(int*)ptrToStringArray = 0;
            status = 7;
        }
        else
        {
            int index = 0;
            for (index = 0; index <= count; index++)
            {
                stringArray[index] = null;
            }

            entry = jp(name);
            if (entry != null)
            {
                int slot = 0;
                do
                {
                    int size = (int)strlen(entry->value) + 1;
                    stringArray[slot] = (sbyte*)malloc((uint)size);
                    if (stringArray[slot] == null)
                    {
                        cgiStringArrayFree(stringArray);
                        *(int*)ptrToStringArray = 0;
                        status = 7;
                        return status;
                    }

                    strcpy(stringArray[slot], entry->value);
                    jj(entry, stringArray[slot], size, 1);
                    slot++;
                    entry = jq();
                } while (entry != null);

                *(int*)ptrToStringArray = (int)stringArray;
                status = 0;
            }
            else
            {
                *(int*)ptrToStringArray = (int)stringArray;
                status = 4;
            }
        }

        return status;
    }

    public static int cgiFormStringSpaceNeeded(sbyte* name, int* length)
    {
        cgiFormEntryStruct* entry = jp(name);
        int result;
        if (entry == null)
        {
            *length = 1;
            result = 4;
        }
        else
        {
            *length = (int)(strlen(entry->value) + 1u);
            result = 0;
        }

        return result;
    }

    public static int jj(cgiFormEntryStruct* e, sbyte* result, int max, int newlines)
    {
        int written = 0;
        int lfCount = 0;
        sbyte* src = e->value;
        sbyte* dest = result;
        int limit = max - 1;
        bool truncated = false;
        int crCount = 0;
        while (true)
        {
            int ch = *src;
            if (written >= limit)
            {
                truncated = true;
                break;
            }

            if (ch == 13 || ch == 10)
            {
                if (ch == 13)
                {
                    crCount++;
                }
                else
                {
                    lfCount++;
                }
            }
            else
            {
                if (crCount != 0 || lfCount != 0)
                {
                    int newlineCount = crCount;
                    if (lfCount > crCount)
                    {
                        newlineCount = lfCount;
                    }

                    if (newlines == 0)
                    {
                        newlineCount = 0;
                    }

                    while (newlineCount != 0)
                    {
                        if (written >= limit)
                        {
                            truncated = true;
                            break;
                        }

                        *dest = 10;
                        dest++;
                        newlineCount--;
                        written++;
                    }

                    crCount = 0;
                    lfCount = 0;
                }

                if (ch == 0)
                {
                    break;
                }

                if (written >= limit)
                {
                    truncated = true;
                    break;
                }

                *dest = (sbyte)ch;
                dest++;
                written++;
            }

            src++;
        }

        *dest = 0;
        int status;
        if (truncated)
        {
            status = 1;
        }
        else if (written == 0)
        {
            status = 3;
        }
        else
        {
            status = 0;
        }

        return status;
    }

    public static int cgiFormInteger(sbyte* name, int* result, int defaultV)
    {
        cgiFormEntryStruct* entry = jp(name);
        int status;
        if (entry == null)
        {
            *result = defaultV;
            status = 4;
        }
        else if (strlen(entry->value) == 0u)
        {
            *result = defaultV;
            status = 3;
        }
        else
        {
            int firstChar = jr(entry->value);
            if (isdigit(firstChar) == 0 && firstChar != 45 && firstChar != 43)
            {
                *result = defaultV;
                status = 2;
            }
            else
            {
                *result = atoi(entry->value);
                status = 0;
            }
        }

        return status;
    }

    public static int cgiFormIntegerBounded(sbyte* name, int* result, int min, int max, int defaultV)
    {
        int formStatus = cgiFormInteger(name, result, defaultV);
        int status;
        if (formStatus != 0)
        {
            status = formStatus;
        }
        else if (*result < min)
        {
            *result = min;
            status = 5;
        }
        else if (*result > max)
        {
            *result = max;
            status = 5;
        }
        else
        {
            status = 0;
        }

        return status;
    }

    public static int cgiFormDouble(sbyte* name, double* result, double defaultV)
    {
        cgiFormEntryStruct* entry = jp(name);
        int status;
        if (entry == null)
        {
            *result = defaultV;
            status = 4;
        }
        else if (strlen(entry->value) == 0u)
        {
            *result = defaultV;
            status = 3;
        }
        else
        {
            int firstChar = jr(entry->value);
            if (isdigit(firstChar) == 0 && firstChar != 46 && firstChar != 45 && firstChar != 43)
            {
                *result = defaultV;
                status = 2;
            }
            else
            {
                *result = atof(entry->value);
                status = 0;
            }
        }

        return status;
    }

    public static int cgiFormDoubleBounded(sbyte* name, double* result, double min, double max, double defaultV)
    {
        int formStatus = cgiFormDouble(name, result, defaultV);
        int status;
        if (formStatus != 0)
        {
            status = formStatus;
        }
        else if (*result < min)
        {
            *result = min;
            status = 5;
        }
        else if (*result > max)
        {
            *result = max;
            status = 5;
        }
        else
        {
            status = 0;
        }

        return status;
    }

    public static int cgiFormSelectSingle(sbyte* name, sbyte** choicesText, int choicesTotal, int* result,
        int defaultV)
    {
        cgiFormEntryStruct* entry = jp(name);
        int status;
        if (entry == null)
        {
            *result = defaultV;
            status = 4;
        }
        else
        {
            int choice;
            for (choice = 0; choice < choicesTotal; choice++)
            {
                if (strcmp(choicesText[choice], entry->value) == 0)
                {
                    break;
                }
            }

            if (choice < choicesTotal)
            {
                *result = choice;
                status = 0;
            }
            else
            {
                *result = defaultV;
                status = 6;
            }
        }

        return status;
    }

    public static int cgiFormSelectMultiple(sbyte* name, sbyte** choicesText, int choicesTotal, int* result,
        int* invalid)
    {
        cgiFormEntryStruct* entry = jp(name);
        int matched = 0;
        int invalidCount = 0;
        int index = 0;
        for (index = 0; index < choicesTotal; index++)
        {
            result[index] = 0;
        }

        int status;
        if (entry == null)
        {
            *invalid = invalidCount;
            status = 4;
        }
        else
        {
            do
            {
                bool found = false;
                int choice;
                for (choice = 0; choice < choicesTotal; choice++)
                {
                    if (strcmp(choicesText[choice], entry->value) == 0)
                    {
                        result[choice] = 1;
                        matched++;
                        found = true;
                        break;
                    }
                }

                if (found == false)
                {
                    invalidCount++;
                }

                entry = jq();
            } while (entry != null);

            *invalid = invalidCount;
            if (matched != 0)
            {
                status = 0;
            }
            else
            {
                status = 4;
            }
        }

        return status;
    }

    public static int cgiFormCheckboxSingle(sbyte* name)
    {
        cgiFormEntryStruct* entry = jp(name);
        int result;
        if (entry == null)
        {
            result = 4;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    public static int cgiFormCheckboxMultiple(sbyte* name, sbyte** valuesText, int valuesTotal, int* result,
        int* invalid)
    {
        int status = cgiFormSelectMultiple(name, valuesText, valuesTotal, result, invalid);
        return status;
    }

    public static int cgiFormRadio(sbyte* name, sbyte** valuesText, int valuesTotal, int* result, int defaultV)
    {
        int status = cgiFormSelectSingle(name, valuesText, valuesTotal, result, defaultV);
        return status;
    }

    public static int jk(_iobuf* @out, sbyte* s)
    {
        int length = (int)strlen(s);
        jl(@out, length);
        int result;
        if ((int)fwrite((void*)s, 1u, (uint)length, @out) != length)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    public static int jn(_iobuf* @out, int* i)
    {
        int result;
        if (fread((void*)i, 4u, 1u, @out) == 0u)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    public static int jo(sbyte* s1, sbyte* s2)
    {
        int result;
        while (true)
        {
            if (*s1 == 0)
            {
                if (*s2 != 0)
                {
                    result = 0;
                    break;
                }

                result = 1;
                break;
            }

            if (*s2 == 0)
            {
                result = 0;
                break;
            }

            if (isalpha(*s1) != 0)
            {
                if (tolower(*s1) != tolower(*s2))
                {
                    result = 0;
                    break;
                }
            }
            else if (*s1 != *s2)
            {
                result = 0;
                break;
            }

            s1++;
            s2++;
        }

        return result;
    }

    public static cgiFormEntryStruct* jp(sbyte* name)
    {
        cx = name;
        ct = cw;
        cgiFormEntryStruct* result = jq();
        return result;
    }

    public static void cgiStringArrayFree(sbyte** stringArray)
    {
        sbyte** array = stringArray;
        sbyte* ptr = *stringArray;
        while (ptr != null)
        {
            free((void*)ptr);
            stringArray = (sbyte**)((nint)stringArray + sizeof(sbyte*));
            ptr = *stringArray;
        }

        free((void*)array);
    }

    public static int js(args* self)
    {
        int result = *(int*)((nint)self + 4);
        return result;
    }

    public static void* jt(args* self, uint flags)
    {
        axu(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self);
        }

        args* result = self;
        return (void*)result;
    }

    public static void freeIniStuff(inistuff* ini)
    {
        if (ini != null)
        {
            if (*(int*)ini != 0)
            {
                free((void*)*(int*)ini);
            }

            if (*(int*)((nint)ini + 4) != 0)
            {
                free((void*)*(int*)((nint)ini + 4));
            }

            if (*(int*)((nint)ini + 8) != 0)
            {
                free((void*)*(int*)((nint)ini + 8));
            }

            if (*(int*)((nint)ini + 12) != 0)
            {
                free((void*)*(int*)((nint)ini + 12));
            }

            if (*(int*)((nint)ini + 28) != 0)
            {
                free((void*)*(int*)((nint)ini + 28));
            }

            if (*(int*)((nint)ini + 32) != 0)
            {
                free((void*)*(int*)((nint)ini + 32));
            }

            if (*(int*)((nint)ini + 36) != 0)
            {
                free((void*)*(int*)((nint)ini + 36));
            }

            if (*(int*)((nint)ini + 52) != 0)
            {
                free((void*)*(int*)((nint)ini + 52));
            }

            if (*(int*)((nint)ini + 56) != 0)
            {
                free((void*)*(int*)((nint)ini + 56));
            }

            if (*(int*)((nint)ini + 40) != 0)
            {
                int transactions = *(int*)((nint)ini + 40);
                if (transactions != 0)
                {
                    jt((args*)transactions, 1u);
                }
            }

            if (*(int*)((nint)ini + 64) != 0)
            {
                free((void*)*(int*)((nint)ini + 64));
            }

            if (*(int*)((nint)ini + 68) != 0)
            {
                free((void*)*(int*)((nint)ini + 68));
            }

            if (*(int*)((nint)ini + 72) != 0)
            {
                free((void*)*(int*)((nint)ini + 72));
            }
        }
    }

    public static void freeTransactionData(transactiondata* trans)
    {
        int i = 0;
        if (trans != null)
        {
            while (i < *(int*)((nint)trans + 384))
            {
                if ((nint)trans + 128 != 0 && *(int*)((nint)trans + 128 + i * 4) != 0)
                {
                    free((void*)*(int*)((nint)trans + 128 + i * 4));
                }

                i++;
            }
        }
    }

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void* memset(void* p0, int p1, uint p2);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint strlen(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* strcpy(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void free(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial int fclose(_iobuf* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial int fgetc(_iobuf* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* malloc(uint p0);

    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int stat(sbyte* p0, stat* p1);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial _iobuf* fopen(sbyte* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* _strdup(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial sbyte* strdup(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ostream* ip(ostream* p0, int p1);

    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ostream* ip(ostream* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ostream* ip(ostream* p0, byte p1);

    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern ostream* ju(ostream* p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int strcmp(sbyte* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* realloc(void* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int atoi(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* getenv(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int isdigit(int p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern double atof(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int unlink(sbyte* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int tolower(int p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int isalpha(int p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint strspn(sbyte* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int rand();

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "localtime")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern tm* _localtime64(long* p0);

    [System.Runtime.InteropServices.DllImport("libc", EntryPoint = "time")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern long _time64(long* p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern sbyte* strstr(sbyte* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* CreateEventA(_SECURITY_ATTRIBUTES* p0, int p1, int p2, sbyte* p3);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* MapViewOfFile(void* p0, uint p1, uint p2, uint p3, uint p4);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* CreateFileMappingA(void* p0, _SECURITY_ATTRIBUTES* p1, uint p2, uint p3, uint p4,
        sbyte* p5);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* OpenEventA(uint p0, int p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* OpenMutexA(uint p0, int p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* OpenFileMappingA(uint p0, int p1, sbyte* p2);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial int UnmapViewOfFile(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial int CloseHandle(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial int ReleaseMutex(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial uint GetLastError();

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial int SetEvent(void* p0);

    [System.Runtime.InteropServices.DllImport("kernel32")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern int FlushViewOfFile(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial uint WaitForSingleObject(void* p0, uint p1);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void* @new(uint p0);

    [System.Runtime.InteropServices.DllImport("libc")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern void srand(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial void delete(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial uint GetPrivateProfileStringA(sbyte* p0, sbyte* p1, sbyte* p2, sbyte* p3, uint p4, sbyte* p5);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static partial uint GetPrivateProfileIntA(sbyte* p0, sbyte* p1, int p2, sbyte* p3);

    [System.Runtime.InteropServices.DllImport("msvcrt")]
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute]
    public static extern uint _mainCRTStartup();
}
