/*
 * Reads form values out of the entry list built from the request. Each lookup starts with
 * cgiFindFirstEntry, which resets the shared cursor, and walks matches with cgiFindNextEntry,
 * comparing names ignoring case. The typed getters write a result through a pointer, falling back
 * to a caller default, and return a status: 0 success, 4 name absent, 3 empty value, 2 non-numeric
 * value, 5 clamped, 6 unmatched choice, 7 failed allocation, 1 truncation. Also here are the POST
 * body reader, release of the list and environment copies, length-prefixed binary I/O, helpers
 * that free fields of ini and transaction blocks, and the native bindings.
 */
using System;

internal unsafe partial class Module
{
    /// <summary>
    /// Reads exactly cgiContentLength bytes of body from cgiIn and parses them. It returns 0 with
    /// no entries for an empty body, 1 if the buffer can't be allocated, 2 on a short read, and
    /// otherwise the parser's result. The body buffer is freed on every path because the parser
    /// copies names and values into buffers of their own.
    /// </summary>
    public static int cgiParsePostFormInput()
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
                int parseResult = cgiParseFormInput(body, cgiContentLength);
                free((void*)body);
                result = parseResult;
            }
        }

        return result;
    }

    public static int cgiParseGetFormInput()
    {
        // Relies on cgiReadEnvironment having set cgiContentLength to the query string's length.
        // The query string is read in place and left unchanged.
        return cgiParseFormInput(cgiQueryString, cgiContentLength);
    }

    /// <summary>
    /// Frees every entry with its name and value, then the environment copies, but only when
    /// cgiEnvironmentCopied shows they were strdup'ed.
    /// </summary>
    public static void cgiFreeResources()
    {
        cgiFormEntryStruct* entry = cgiFormEntryFirst;
        while (entry != null)
        {
            cgiFormEntryStruct* next = entry->next;
            free(entry->attr);
            free(entry->value);
            free((void*)entry);
            entry = next;
        }

        if (cgiEnvironmentCopied != 0)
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

    /// <summary>
    /// Collects every value of name into a new null-terminated array written through
    /// ptrToStringArray, in two passes that each restart the shared cursor: the first counts
    /// matches, the second copies them. It returns 0 with the array, 4 with an array holding only
    /// the null slot when the name is absent, or 7 with a null result if allocation fails. The
    /// caller frees a returned array with cgiStringArrayFree; three entries named "c" give 4 slots,
    /// the last null.
    /// </summary>
    public static int cgiFormStringMultiple(sbyte* name, sbyte*** ptrToStringArray)
    {
        cgiFormEntryStruct* entry = cgiFindFirstEntry(name);
        int count = 0;
        if (entry != null)
        {
            do
            {
                count++;
                entry = cgiFindNextEntry();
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
            // All count + 1 slots start null, so the array stays terminated even if a later copy
            // fails, and cgiStringArrayFree stops at the first unfilled slot.
            for (index = 0; index <= count; index++)
            {
                stringArray[index] = null;
            }

            entry = cgiFindFirstEntry(name);
            if (entry != null)
            {
                int slot = 0;
                do
                {
                    // Room for the raw value plus terminator; the newline rewrite by
                    // cgiCopyEntryValue only shortens text, so it fits.
                    int size = (int)strlen(entry->value) + 1;
                    stringArray[slot] = (sbyte*)malloc((uint)size);
                    if (stringArray[slot] == null)
                    {
                        // Frees the strings copied so far and the array; the null in this slot
                        // ends that walk.
                        cgiStringArrayFree(stringArray);
                        *(int*)ptrToStringArray = 0;
                        status = 7;
                        return status;
                    }

                    strcpy(stringArray[slot], entry->value);
                    cgiCopyEntryValue(entry, stringArray[slot], size, 1);
                    slot++;
                    entry = cgiFindNextEntry();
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

    /// <summary>
    /// Reports the buffer size the first value of name needs, including its terminator, e.g. 6 for
    /// "hello". A missing name gives 1, room for an empty string, with status 4.
    /// </summary>
    public static int cgiFormStringSpaceNeeded(sbyte* name, int* length)
    {
        cgiFormEntryStruct* entry = cgiFindFirstEntry(name);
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

    /// <summary>
    /// Copies e's value into result, which holds max bytes counting the terminator, so at most max
    /// − 1 characters are written. Each run of CR and LF bytes becomes as many LFs as the larger of
    /// its CR and LF counts, so "\r\n" gives one LF and "\n\n" two; with newlines 0 the runs are
    /// dropped. Returns 1 once the output has reached max − 1 characters, 3 when nothing was
    /// written, else 0.
    /// </summary>
    public static int cgiCopyEntryValue(cgiFormEntryStruct* e, sbyte* result, int max, int newlines)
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
                // A run ends at the first other byte, including the terminator, so trailing
                // newlines are still written before the copy stops. Example with max 5: "a\r\nb"
                // counts one CR and one LF, emits one LF, and yields "a\nb".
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
                        // The limit is checked per newline, so a long run can be cut partway.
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

    /// <summary>
    /// Parses the first value of name with atoi, which skips leading blanks and stops at the first
    /// non-digit, so " -12x" gives -12. The default is used with status 2 when the first non-blank
    /// character is not a digit, '-' (45) or '+' (43). An absent name gives 4 and an empty value 3,
    /// both with the default.
    /// </summary>
    public static int cgiFormInteger(sbyte* name, int* result, int defaultV)
    {
        cgiFormEntryStruct* entry = cgiFindFirstEntry(name);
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
            int firstChar = getFirstNonSpaceCharacter(entry->value);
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

    /// <summary>
    /// Clamps a parsed integer into min..max and returns 5 when it had to, e.g. 15 with bounds 1
    /// and 10 becomes 10. A failed parse passes its status through with the default left unclamped.
    /// </summary>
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

    /// <summary>
    /// Same checks as cgiFormInteger, but a value may also start with '.' (46) and is converted
    /// with atof, so ".5" gives 0.5.
    /// </summary>
    public static int cgiFormDouble(sbyte* name, double* result, double defaultV)
    {
        cgiFormEntryStruct* entry = cgiFindFirstEntry(name);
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
            int firstChar = getFirstNonSpaceCharacter(entry->value);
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

    /// <summary>
    /// Clamps a parsed double the same way as cgiFormIntegerBounded, with the same statuses.
    /// </summary>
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

    /// <summary>
    /// Looks only at the first value of name and returns the index of the first choice equal to it
    /// by case-sensitive strcmp; with choices {"red","blue"}, a value "blue" gives 1. A value
    /// matching no choice gives the default with 6, and an absent name the default with 4.
    /// </summary>
    public static int cgiFormSelectSingle(sbyte* name, sbyte** choicesText, int choicesTotal, int* result,
        int defaultV)
    {
        cgiFormEntryStruct* entry = cgiFindFirstEntry(name);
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

    /// <summary>
    /// result needs choicesTotal ints. All are zeroed, then every value of name sets the flag of
    /// the first choice it equals, and values matching no choice are counted into *invalid. Returns
    /// 0 if any value matched and 4 otherwise, even when values were present. With choices
    /// {"r","g","b"} and values "g","x","g", the flags are {0,1,0}, *invalid is 1 and the status is
    /// 0.
    /// </summary>
    public static int cgiFormSelectMultiple(sbyte* name, sbyte** choicesText, int choicesTotal, int* result,
        int* invalid)
    {
        cgiFormEntryStruct* entry = cgiFindFirstEntry(name);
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

                entry = cgiFindNextEntry();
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

    /// <summary>
    /// Returns 0 when name is present at all, whatever its value, else 4.
    /// </summary>
    public static int cgiFormCheckboxSingle(sbyte* name)
    {
        cgiFormEntryStruct* entry = cgiFindFirstEntry(name);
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
        return cgiFormSelectMultiple(name, valuesText, valuesTotal, result, invalid);
    }

    public static int cgiFormRadio(sbyte* name, sbyte** valuesText, int valuesTotal, int* result, int defaultV)
    {
        return cgiFormSelectSingle(name, valuesText, valuesTotal, result, defaultV);
    }

    /// <summary>
    /// Writes s as a 4-byte length from cgiWriteInteger followed by its bytes without the
    /// terminator. Returns 1 when all bytes were written, 0 otherwise.
    /// </summary>
    public static int cgiWriteString(_iobuf* @out, sbyte* s)
    {
        int length = (int)strlen(s);
        cgiWriteInteger(@out, length);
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

    public static int cgiReadInteger(_iobuf* @out, int* i)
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

    /// <summary>
    /// Returns 1 when both strings have the same length and match, folding case where s1 holds a
    /// letter and comparing other bytes exactly. So "Get" and "GET" give 1, while "GET" and "GETS"
    /// give 0. Entry names and the request method are matched this way.
    /// </summary>
    public static int isEqualIgnoringCase(sbyte* s1, sbyte* s2)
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

    /// <summary>
    /// Starts a search: it stores the name pointer without copying it, rewinds the cursor to the
    /// list head, then returns the first match. The name must stay valid until the search ends, and
    /// because the cursor is shared, starting another search abandons this one.
    /// </summary>
    public static cgiFormEntryStruct* cgiFindFirstEntry(sbyte* name)
    {
        cgiFindTarget = name;
        cgiFindPosition = cgiFormEntryFirst;
        return cgiFindNextEntry();
    }

    /// <summary>
    /// Frees each string up to the first null slot, then the array, so the array must be
    /// null-terminated as cgiFormStringMultiple builds it.
    /// </summary>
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

    /// <summary>
    /// Releases the heap blocks referenced by 4-byte fields at fixed offsets of ini, skipping zero
    /// fields and a null ini. The field at offset 40 goes to deleteArgs instead of free, and ini
    /// itself is not freed.
    /// </summary>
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
                    deleteArgs((args*)transactions, 1u);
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

    /// <summary>
    /// Frees each nonzero 4-byte pointer in the array at offset 128, for as many slots as the count
    /// at offset 384 holds; trans itself is not freed.
    /// </summary>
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

    /// <summary>
    /// Bindings to C runtime functions called above, resolved by name from libc or msvcrt where
    /// DllImport names a library.
    /// </summary>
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

    /// <summary>
    /// _localtime64 and _time64 bind to libc's localtime and time through EntryPoint.
    /// </summary>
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

    /// <summary>
    /// Win32 kernel functions for events, mutexes, file mappings, handle waits and profile reads.
    /// </summary>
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
