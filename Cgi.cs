/*
 * Reads the CGI request. cgiReadEnvironment copies the server's environment variables into the
 * globals below. For a GET it then parses the query string, and for a url-encoded POST the request
 * body, into a singly linked list of decoded name/value entries. Other Module methods search that
 * list by name through cgiFindFirstEntry and cgiFindNextEntry, which share one cursor. Separate
 * helpers split a string on whitespace into tokens held in an args block, and write a raw integer
 * to a stream.
 */
using System;

internal unsafe partial class Module
{
    /// <summary>
    /// Byte count the form parser reads. It is taken from CONTENT_LENGTH, then replaced by the
    /// query string's length for GET requests.
    /// </summary>
    public static int cgiContentLength;
    /// <summary>
    /// Heap copies of CGI environment variables, empty strings when unset, released by
    /// cgiFreeResources once cgiEnvironmentCopied is set.
    /// </summary>
    public static sbyte* cgiServerSoftware, cgiServerName, cgiGatewayInterface, cgiServerProtocol, cgiServerPort;
    public static sbyte* cgiRequestMethod, cgiPathInfo, cgiPathTranslated, cgiScriptName, cgiQueryString;
    public static sbyte* cgiRemoteHost, cgiRemoteAddr, cgiAuthType, cgiRemoteUser, cgiRemoteIdent;
    public static sbyte* cgiContentType, cgiAccept, cgiUserAgent, cgiReferrer, cgiCookie;
    /// <summary>
    /// Stream the POST body is read from; cgiReadEnvironment points it at stdin.
    /// </summary>
    public static _iobuf* cgiIn;
    /// <summary>
    /// Head of the parsed entry list, and the search cursor at which the next cgiFindNextEntry call
    /// resumes.
    /// </summary>
    public static cgiFormEntryStruct* cgiFormEntryFirst, cgiFindPosition;
    public static sbyte* cgiFindTarget;
    /// <summary>
    /// Nonzero once the environment strings are heap copies that cgiFreeResources must free.
    /// </summary>
    public static int cgiEnvironmentCopied;

    /// <summary>
    /// Scans from the cursor for the next entry whose name equals cgiFindTarget ignoring case, then
    /// moves the cursor past the match, or to null when none is left. Repeated calls therefore
    /// yield each match once, in list order, but only after cgiFindFirstEntry has set the target
    /// and cursor.
    /// </summary>
    public static cgiFormEntryStruct* cgiFindNextEntry()
    {
        cgiFormEntryStruct* entry = cgiFindPosition;
        while (entry != null && isEqualIgnoringCase(entry->attr, cgiFindTarget) == 0)
        {
            entry = entry->next;
        }

        cgiFindPosition = entry != null ? entry->next : null;
        return entry;
    }

    /// <summary>
    /// Skips leading whitespace and returns the first other character, or 0 for an empty or
    /// all-blank string.
    /// </summary>
    public static int getFirstNonSpaceCharacter(sbyte* s)
    {
        while (isspace(*s) != 0)
        {
            s++;
        }

        return *s;
    }

    /// <summary>
    /// Splits data on '&amp;' (38) into entries, and each entry on its first '=' (61) into name and
    /// value, appending them in input order. Later '=' stay in the value, so "a=1&amp;b=2=3" gives
    /// b the value "2=3". The input is not modified and need not be zero-terminated.
    /// </summary>
    public static int cgiParseFormInput(sbyte* data, int length)
    {
        cgiFormEntryStruct* last = null;
        cgiFormEntryFirst = null;
        int pos = 0;
        while (pos < length)
        {
            int start = pos;
            int equals = -1;
            while (pos < length && data[pos] != 38)
            {
                if (data[pos] == 61 && equals < 0)
                {
                    equals = pos;
                }

                pos++;
            }

            // With no '=', equals becomes the segment end, so the whole segment is the name and
            // the value length works out to -1. For example, "flag&x=1" gives name "flag" with an
            // empty value.
            if (equals < 0)
            {
                equals = pos;
            }

            cgiFormEntryStruct* entry = (cgiFormEntryStruct*)malloc((uint)sizeof(cgiFormEntryStruct));
            entry->attr = decodeFormText(data + start, equals - start);
            entry->value = decodeFormText(data + equals + 1, pos - equals - 1);
            entry->next = null;
            if (last == null)
            {
                cgiFormEntryFirst = entry;
            }
            else
            {
                last->next = entry;
            }

            last = entry;
            pos++;
        }

        return 0;
    }

    // '+' is a space, %xx the byte of hex xx.
    public static sbyte* decodeFormText(sbyte* text, int length)
    {
        // Decoding never lengthens the text, so length bytes plus a terminator suffice; a negative
        // length yields just the terminator. Example: "x+y%20z" becomes "x y z".
        sbyte* decoded = (sbyte*)malloc((uint)(length < 0 ? 0 : length) + 1);
        int size = 0;
        for (int pos = 0; pos < length; pos++)
        {
            if (text[pos] == 43)
            {
                decoded[size] = 32;
            }
            else if (text[pos] == 37 && pos + 2 < length)
            {
                decoded[size] = (sbyte)(hexDigitValue(text[pos + 1]) * 16 + hexDigitValue(text[pos + 2]));
                pos += 2;
            }
            else
            {
                decoded[size] = text[pos];
            }

            size++;
        }

        decoded[size] = 0;
        return decoded;
    }

    public static int hexDigitValue(int digit)
    {
        // '0'–'9' map to 0–9 by subtracting 48; other characters are lowered and 87 is subtracted,
        // so 'a'–'f' and 'A'–'F' map to 10–15, e.g. 'B' gives 98 − 87 = 11.
        return isdigit(digit) != 0 ? digit - 48 : tolower(digit) - 87;
    }

    public static int cgiWriteInteger(_iobuf* @out, int i)
    {
        // Writes the int's 4 bytes in host byte order and returns fwrite's item count, 1 on
        // success.
        return (int)fwrite((void*)&i, 4u, 1u, @out);
    }

    public static sbyte* cgiEnvironmentValue(sbyte* name)
    {
        sbyte* value = getenv(name);
        // An unset variable yields an empty literal rather than null, so callers can always strdup
        // or compare the result.
        return value != null ? value : cstr(""u8);
    }

    /// <summary>
    /// Must run before any form lookup. It fills the globals, sets the copied flag, and parses form
    /// input into the entry list, returning 0 or the parser's status. Only GET, and POST with
    /// content type application/x-www-form-urlencoded (both compared ignoring case), build entries.
    /// </summary>
    public static int cgiReadEnvironment()
    {
        cgiServerSoftware = strdup(cgiEnvironmentValue(cstr("SERVER_SOFTWARE"u8)));
        cgiServerName = strdup(cgiEnvironmentValue(cstr("SERVER_NAME"u8)));
        cgiGatewayInterface = strdup(cgiEnvironmentValue(cstr("GATEWAY_INTERFACE"u8)));
        cgiServerProtocol = strdup(cgiEnvironmentValue(cstr("SERVER_PROTOCOL"u8)));
        cgiServerPort = strdup(cgiEnvironmentValue(cstr("SERVER_PORT"u8)));
        cgiRequestMethod = strdup(cgiEnvironmentValue(cstr("REQUEST_METHOD"u8)));
        cgiPathInfo = strdup(cgiEnvironmentValue(cstr("PATH_INFO"u8)));
        cgiPathTranslated = strdup(cgiEnvironmentValue(cstr("PATH_TRANSLATED"u8)));
        cgiScriptName = strdup(cgiEnvironmentValue(cstr("SCRIPT_NAME"u8)));
        cgiQueryString = strdup(cgiEnvironmentValue(cstr("QUERY_STRING"u8)));
        cgiRemoteHost = strdup(cgiEnvironmentValue(cstr("REMOTE_HOST"u8)));
        cgiRemoteAddr = strdup(cgiEnvironmentValue(cstr("REMOTE_ADDR"u8)));
        cgiAuthType = strdup(cgiEnvironmentValue(cstr("AUTH_TYPE"u8)));
        cgiRemoteUser = strdup(cgiEnvironmentValue(cstr("REMOTE_USER"u8)));
        cgiRemoteIdent = strdup(cgiEnvironmentValue(cstr("REMOTE_IDENT"u8)));
        cgiContentType = strdup(cgiEnvironmentValue(cstr("CONTENT_TYPE"u8)));
        cgiAccept = strdup(cgiEnvironmentValue(cstr("HTTP_ACCEPT"u8)));
        cgiUserAgent = strdup(cgiEnvironmentValue(cstr("HTTP_USER_AGENT"u8)));
        cgiReferrer = strdup(cgiEnvironmentValue(cstr("HTTP_REFERER"u8)));
        cgiCookie = strdup(cgiEnvironmentValue(cstr("HTTP_COOKIE"u8)));
        cgiEnvironmentCopied = 1;
        // A missing or non-numeric CONTENT_LENGTH gives 0 through atoi.
        cgiContentLength = atoi(cgiEnvironmentValue(cstr("CONTENT_LENGTH"u8)));
        cgiIn = stdin;
        int result = 0;
        if (isEqualIgnoringCase(cgiRequestMethod, cstr("GET"u8)) != 0)
        {
            // cgiParseGetFormInput reads cgiContentLength bytes of the query string
            cgiContentLength = (int)strlen(cgiQueryString);
            result = cgiParseGetFormInput();
        }
        else if (isEqualIgnoringCase(cgiRequestMethod, cstr("POST"u8)) != 0 && isEqualIgnoringCase(cgiContentType, cstr("application/x-www-form-urlencoded"u8)) != 0)
        {
            result = cgiParsePostFormInput();
        }

        return result;
    }

    // args: +0 the stored argument string, +4 the token count, +8 the token array, +12 the copy the tokens lie in.
    public static int parseArguments(args* self, sbyte* argstring)
    {
        *(int*)self = (int)strdup(argstring);
        // Tokens point into this second copy: its whitespace is overwritten with 0, so each token
        // ends where the next blank was.
        sbyte* tokens = strdup(argstring);
        *(int*)((nint)self + 12) = (int)tokens;
        // Tokens need a separator between them, so at most length/2 + 1 can occur; "a b c" (5
        // bytes) gets 5/2 + 1 = 3 slots for its 3 tokens. Each slot is 4 bytes.
        int* tokenArray = (int*)malloc((strlen(argstring) / 2u + 1u) * 4u);
        *(int*)((nint)self + 8) = (int)tokenArray;
        int count = 0;
        for (sbyte* pos = tokens; *pos != 0; pos++)
        {
            if (isspace(*pos) != 0)
            {
                *pos = 0;
            }
            else if (pos == tokens || *(pos - 1) == 0)
            {
                // A non-blank byte at the start, or right after a zeroed blank, begins a token.
                tokenArray[count] = (int)pos;
                count++;
            }
        }

        *(int*)((nint)self + 4) = count;
        return count;
    }

    public static sbyte* getArgument(args* self, int i)
    {
        // An index out of range, including any index after destroyArgs zeroes the count, returns
        // null.
        if (i < 0 || i >= *(int*)((nint)self + 4))
        {
            return null;
        }

        return (sbyte*)*(int*)(*(int*)((nint)self + 8) + i * 4);
    }

    public static void destroyArgs(args* self)
    {
        // Frees the stored string, the token array and the token copy, then zeroes the count so
        // getArgument returns null for every index.
        free((void*)*(int*)self);
        free((void*)*(int*)((nint)self + 8));
        free((void*)*(int*)((nint)self + 12));
        *(int*)((nint)self + 4) = 0;
    }

    public static sbyte* findArgument(args* self, sbyte* arg)
    {
        // getArgument range-checks the index from findArgumentIndex, so an index outside the
        // tokens yields null.
        return getArgument(self, findArgumentIndex(self, arg));
    }
}
