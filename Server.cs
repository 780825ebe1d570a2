/*
 * Runs as one of two processes that share one settings file: a CGI front end that turns a web form
 * into a request, and a long-running shop server that answers those requests. The front end
 * creates its own named reply mapping and two events. It takes the server's named mutex, writes
 * the names, the transaction and the form's name=value lines into the server's named request
 * mapping, and signals the ready event. The server waits on that event, opens the named reply
 * channel, signals taken, runs the handler registered under the transaction's name, and signals
 * replied.
 */
using System;
using unsafe Handler = delegate*<sbyte*, WebFrontEnd*, database*, inistuff*, sbyte*, int, void>;

internal unsafe partial class Module
{
    // With a CGI environment the program is the front end, else the shop server; both read the settings file.
    public static int Main(string[] argv)
    {
        // The first argument, when given, is the settings file path; otherwise data/shop.ini is
        // used.
        sbyte* settings = newCString(argv.Length > 0 ? argv[0] : "data/shop.ini");
        // The presence of REQUEST_METHOD is taken to mean the program was started by a web server
        // as CGI.
        return getenv(cstr("REQUEST_METHOD"u8)) != null ? frontEndMain(settings) : serverMain(settings);
    }

    public static sbyte* newCString(string text)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
        // One byte more than the UTF-8 length is allocated, and the caller owns the buffer.
        sbyte* copy = (sbyte*)malloc((uint)bytes.Length + 1u);
        System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (nint)copy, bytes.Length);
        return copy;
    }

    private static sbyte* iniString(sbyte* section, sbyte* key, sbyte* defaultValue, sbyte* file)
    {
        // Each value gets its own 256-byte buffer, owned by the returned inistuff;
        // GetPrivateProfileStringA cuts longer values to fit.
        sbyte* value = (sbyte*)malloc(256u);
        GetPrivateProfileStringA(section, key, defaultValue, value, 256u, file);
        return value;
    }

    // Settings: the request channel's mutex +0, mapping +4 and event +8, its size +16 and time-out in ms +20;
    // the store file +12, script +28, name +52 and table size +24; the template folder +32, the form field that
    // names the transaction +36 and the known transactions +40.
    public static inistuff* readSettings(inistuff* ini, sbyte* file)
    {
        // Zeroing first means that any field not set below reads as zero.
        memset((void*)ini, 0, (uint)sizeof(inistuff));
        *(int*)ini = (int)iniString(cstr("channel"u8), cstr("mutex"u8), cstr("shop-channel"u8), file);
        *(int*)((nint)ini + 4) = (int)iniString(cstr("channel"u8), cstr("mapping"u8), cstr("shop-requests"u8), file);
        *(int*)((nint)ini + 8) = (int)iniString(cstr("channel"u8), cstr("event"u8), cstr("shop-request-ready"u8), file);
        *(int*)((nint)ini + 16) = (int)GetPrivateProfileIntA(cstr("channel"u8), cstr("size"u8), 262144, file);
        *(int*)((nint)ini + 20) = (int)GetPrivateProfileIntA(cstr("channel"u8), cstr("timeout"u8), 5000, file);
        *(int*)((nint)ini + 12) = (int)iniString(cstr("store"u8), cstr("file"u8), cstr("shop.db"u8), file);
        *(int*)((nint)ini + 28) = (int)iniString(cstr("store"u8), cstr("script"u8), cstr("shop.def"u8), file);
        *(int*)((nint)ini + 52) = (int)iniString(cstr("store"u8), cstr("name"u8), cstr("shop"u8), file);
        *(int*)((nint)ini + 24) = (int)GetPrivateProfileIntA(cstr("store"u8), cstr("tablesize"u8), 31, file);
        *(int*)((nint)ini + 32) = (int)iniString(cstr("pages"u8), cstr("templates"u8), cstr("templates"u8), file);
        *(int*)((nint)ini + 36) = (int)iniString(cstr("pages"u8), cstr("field"u8), cstr("transaction"u8), file);
        // The transaction list goes into a temporary buffer. initArgs parses it into a new args
        // object stored at +40, and the buffer is freed once that is done.
        sbyte* transactions = iniString(cstr("pages"u8), cstr("transactions"u8), cstr(""u8), file);
        *(int*)((nint)ini + 40) = (int)initArgs((args*)@new((uint)sizeof(args)), transactions);
        free((void*)transactions);
        return ini;
    }

    public static void* findHandler(Transactions* self, sbyte* name)
    {
        int index = 0;
        // The count of registered transactions sits at +1020, and their pointers sit in 4-byte
        // slots from +0. The search stops at the first equal name, so with duplicate names the
        // earliest registration wins.
        while (index < *(int*)((nint)self + 1020) && strcmp(name, getName((DatabaseTransaction*)*(int*)((nint)self + index * 4))) != 0)
        {
            index = index + 1;
        }

        // Gives the address of the cell that holds the function pointer, not the function itself;
        // null when no name matches.
        return index < *(int*)((nint)self + 1020) ? getHandler((DatabaseTransaction*)*(int*)((nint)self + index * 4)) : null;
    }

    // The handler is kept in a cell of its own, whose address the transaction holds at +68.
    public static void addTransaction(Transactions* self, sbyte* name, int id, Handler handler)
    {
        DatabaseTransaction* transaction = initDatabaseTransaction((DatabaseTransaction*)@new((uint)sizeof(DatabaseTransaction)));
        // The name is copied at offset 0, at most 63 bytes, and the id goes to +64.
        strncpy((sbyte*)transaction, name, 63u);
        *(int*)((nint)transaction + 64) = id;
        // The transaction's slot is only 4 bytes, so the full function pointer goes into an 8-byte
        // cell of its own.
        nint* cell = (nint*)malloc(8u);
        *cell = (nint)handler;
        *(int*)((nint)transaction + 68) = (int)cell;
        *(int*)((nint)self + *(int*)((nint)self + 1020) * 4) = (int)transaction;
        *(int*)((nint)self + 1020) = *(int*)((nint)self + 1020) + 1;
    }

    // Appends text to the reply the front end waits for (WebFrontEnd +8, its capacity +0).
    public static void replyText(WebFrontEnd* w, sbyte* text)
    {
        // Measures the text with strlen and defers to the length-taking overload.
        replyText(w, text, (int)strlen(text));
    }

    public static void replyText(WebFrontEnd* w, sbyte* text, int length)
    {
        sbyte* reply = (sbyte*)*(int*)((nint)w + 8);
        int used = (int)strlen(reply);
        // Clips the text to the space left, keeping one byte for the terminator. For example, with
        // capacity 100, 90 bytes used and 20 to add, only 9 bytes are copied and the terminator
        // lands at index 99.
        if (length > getReplyCapacity(w) - used - 1)
        {
            length = getReplyCapacity(w) - used - 1;
        }

        memcpy((void*)(reply + used), (void*)text, (uint)length);
        reply[used + length] = 0;
    }

    public static int serverMain(sbyte* inifile)
    {
        inistuff* ini = readSettings((inistuff*)@new((uint)sizeof(inistuff)), inifile);
        // The database takes its name from +52 and its table size from +24.
        database* db = newDatabase((database*)@new((uint)sizeof(database)), (sbyte*)*(int*)((nint)ini + 52), *(int*)((nint)ini + 24));
        sbyte* store = (sbyte*)*(int*)((nint)ini + 12);
        sbyte* script = (sbyte*)*(int*)((nint)ini + 28);
        // The saved store file is preferred. If it cannot be loaded, the store is built from the
        // script and saved, so the next start can load it directly.
        if (loadStore(db, store) != 1)
        {
            int built = parseScript(db, script);
            if (built != 1)
            {
                // A parseScript result of 0 adds a message naming both files; any other result but
                // 1 prints only the database's error.
                if (built == 0)
                {
                    op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(cout, cstr("shop server: cannot read the store file "u8)), store), cstr(" or the script "u8)), script);
                }

                op_LeftShift(op_LeftShift(cout, getErrorMessage(db)), cstr("\n"u8));
                return 1;
            }

            saveStore(db, store);
        }

        WebFrontEnd* w = (WebFrontEnd*)@new((uint)sizeof(WebFrontEnd));
        // The transaction table lives inside the WebFrontEnd, 24 bytes in.
        Transactions* transactions = initTransactions((Transactions*)((nint)w + 24));
        // Registers eight transactions under ids 1 to 8, in order.
        addTransaction(transactions, cstr("getShops"u8), 1, &getShops);
        addTransaction(transactions, cstr("getShopsCont"u8), 2, &getShopsCont);
        addTransaction(transactions, cstr("visitShop"u8), 3, &visitShop);
        addTransaction(transactions, cstr("visitShopCont"u8), 4, &visitShopCont);
        addTransaction(transactions, cstr("getProduct"u8), 5, &getProduct);
        addTransaction(transactions, cstr("getProductCont"u8), 6, &getProductCont);
        addTransaction(transactions, cstr("getProductbyCategory"u8), 7, &getProductbyCategory);
        addTransaction(transactions, cstr("getProductbyCategoryCont"u8), 8, &getProductbyCategoryCont);
        // Win32 error 183 means the named mutex already existed, so another server owns this
        // channel.
        CreateMutexA(null, 0, (sbyte*)*(int*)ini);
        if (GetLastError() == 183u)
        {
            op_LeftShift(cout, cstr("shop server: another server is serving this channel\n"u8));
            return 1;
        }

        // A handle of -1 backs the named request mapping with the paging file; its size comes from
        // +16.
        void* mapping = CreateFileMappingA((void*)-1, null, 4u, 0u, (uint)*(int*)((nint)ini + 16), (sbyte*)*(int*)((nint)ini + 4));
        sbyte* requests = (sbyte*)MapViewOfFile(mapping, 983071u, 0u, 0u, 0u);
        void* ready = CreateEventA(null, 0, 0, (sbyte*)*(int*)((nint)ini + 8));
        op_LeftShift(op_LeftShift(op_LeftShift(cout, cstr("shop server: serving "u8)), getName(db)), cstr("\n"u8));
        while (true)
        {
            // The ready event is auto-reset, so each signal releases one wait and leads to exactly
            // one request being served.
            if (WaitForSingleObject(ready, 0xFFFFFFFFu) == 0u)
            {
                serveRequest(w, requests, db, ini);
            }
        }
    }

    // A request: the front end's reply mapping, reply event and taken event, the transaction, then its arguments,
    // a line each. The server takes the request, runs the transaction's handler and signals the reply.
    private static void serveRequest(WebFrontEnd* w, sbyte* request, database* db, inistuff* ini)
    {
        // Four 256-byte slots hold the reply mapping name, the replied event name, the taken event
        // name and the transaction name, each up to 255 characters.
        sbyte* names = (sbyte*)malloc(1024u);
        sbyte* rest = readLine(w, request, names, 255);
        rest = readLine(w, rest, names + 256, 255);
        rest = readLine(w, rest, names + 512, 255);
        rest = readLine(w, rest, names + 768, 255);
        // Whatever follows the four lines is the argument list; it is copied so the handler gets a
        // string of its own.
        sbyte* argLst = strdup(rest);
        // openReplyChannel fills in the reply mapping handle (+4), its view (+8), the replied
        // event (+12) and the taken event (+16) in the WebFrontEnd.
        if (openReplyChannel(w, names, names + 256, names + 512, (void**)((nint)w + 4), (sbyte**)((nint)w + 8), (void**)((nint)w + 12), (void**)((nint)w + 16)) != 0)
        {
            // Signalling taken lets the front end release the channel mutex while this request is
            // still being handled.
            SetEvent((void*)*(int*)((nint)w + 16));
            *(int*)w = *(int*)((nint)ini + 16);
            void* handler = findHandler(w, names + 768);
            if (handler != null)
            {
                ((Handler)(*(nint*)handler))(argLst, w, db, ini, names + 768, 0);
            }
            else
            {
                replyText(w, cstr("<html><body><h1>Unknown transaction</h1></body></html>\n"u8));
            }

            // Tells the front end that the reply in the mapped view is complete.
            SetEvent((void*)*(int*)((nint)w + 12));
        }

        // These handles are closed after every request, whether or not the channel opened.
        UnmapViewOfFile((void*)*(int*)((nint)w + 8));
        CloseHandle((void*)*(int*)((nint)w + 4));
        CloseHandle((void*)*(int*)((nint)w + 12));
        CloseHandle((void*)*(int*)((nint)w + 16));
        free((void*)argLst);
        free((void*)names);
    }

    /// <summary>
    /// Writes a CGI Status header and a small HTML page that repeats the status. The 1 it returns
    /// becomes the process's exit code.
    /// </summary>
    private static int errorPage(sbyte* status, sbyte* message)
    {
        op_LeftShift(op_LeftShift(op_LeftShift(cout, cstr("Status: "u8)), status), cstr("\r\nContent-Type: text/html\r\n\r\n<html><head><title>"u8));
        op_LeftShift(op_LeftShift(op_LeftShift(cout, status), cstr("</title></head><body><h1>"u8)), status);
        op_LeftShift(op_LeftShift(op_LeftShift(cout, cstr("</h1><p>"u8)), message), cstr("</p></body></html>\n"u8));
        return 1;
    }

    // The front end: the form names the transaction; a known one goes to the server with the form's other fields
    // (name=value, a line each, in a transactiondata: name +0, values +128, count +384), the reply to stdout.
    public static int frontEndMain(sbyte* inifile)
    {
        cgiReadEnvironment();
        inistuff* ini = readSettings((inistuff*)@new((uint)sizeof(inistuff)), inifile);
        transactiondata* request = (transactiondata*)@new((uint)sizeof(transactiondata));
        // Only the first form entry with the configured field name selects the transaction.
        cgiFormEntryStruct* field = cgiFindFirstEntry((sbyte*)*(int*)((nint)ini + 36));
        if (field != null)
        {
            // Copies up to 128 bytes into the name area at offset 0.
            cgiCopyEntryValue(field, (sbyte*)request, 128, 0);
        }

        int result;
        // A missing field or a name that isn't in the configured list gives 400 without contacting
        // the server.
        if (field == null || isKnownTransaction((sbyte*)request, ini) == 0)
        {
            result = errorPage(cstr("400 Bad Request"u8), cstr("Unknown transaction."u8));
        }
        else
        {
            // Takes at most 64 fields and skips the entry that named the transaction.
            for (cgiFormEntryStruct* entry = cgiFormEntryFirst; entry != null && *(int*)((nint)request + 384) < 64; entry = entry->next)
            {
                if (entry != field)
                {
                    // Room for the name, the equals sign, the value and the terminator.
                    sbyte* line = (sbyte*)malloc(strlen(entry->attr) + strlen(entry->value) + 2u);
                    strcat(strcpy(line, entry->attr), cstr("="u8));
                    cgiCopyEntryValue(entry, line + strlen(line), (int)strlen(entry->value) + 1, 0);
                    *(int*)((nint)request + 128 + *(int*)((nint)request + 384) * 4) = (int)line;
                    *(int*)((nint)request + 384) = *(int*)((nint)request + 384) + 1;
                }
            }

            // exchange gives 0 when a reply was written and 1 for an error page; this becomes the
            // exit code.
            result = exchange(request, ini);
        }

        freeTransactionData(request);
        delete((void*)request);
        freeIniStuff(ini);
        delete((void*)ini);
        cgiFreeResources();
        return result;
    }

    // Makes the request's own reply channel (names unique to it), hands the request to the server over the
    // server's channel and writes the reply; 503 when the server is not there or does not answer in time.
    private static int exchange(transactiondata* request, inistuff* ini)
    {
        uint timeout = (uint)*(int*)((nint)ini + 20);
        srand((uint)_time64(null));
        // The name is made unique per request from the mapping name, the process id and a random
        // number, for example shop-requests-4120-17.
        string unique = new string((sbyte*)*(int*)((nint)ini + 4)) + "-" + Environment.ProcessId + "-" + rand();
        sbyte* replyName = newCString(unique), repliedName = newCString(unique + "-replied"), takenName = newCString(unique + "-taken");
        void* replyMapping = CreateFileMappingA((void*)-1, null, 4u, 0u, (uint)*(int*)((nint)ini + 16), replyName);
        sbyte* reply = (sbyte*)MapViewOfFile(replyMapping, 983071u, 0u, 0u, 0u);
        // Manual-reset events stay signalled once set, so a signal sent before the wait begins is
        // not lost.
        void* replied = CreateEventA(null, 1, 0, repliedName);
        void* taken = CreateEventA(null, 1, 0, takenName);
        void* mutex = OpenMutexA(2031617u, 0, (sbyte*)*(int*)ini);
        void* requests = OpenFileMappingA(983071u, 0, (sbyte*)*(int*)((nint)ini + 4));
        sbyte* requestView = requests != null ? (sbyte*)MapViewOfFile(requests, 983071u, 0u, 0u, 0u) : null;
        void* ready = OpenEventA(2031619u, 0, (sbyte*)*(int*)((nint)ini + 8));
        int result;
        // If any of the server's objects is missing, or the mutex isn't won within the time-out,
        // the result is a 503 page.
        if (mutex == null || requestView == null || ready == null || WaitForSingleObject(mutex, timeout) != 0u)
        {
            result = errorPage(cstr("503 Service Unavailable"u8), cstr("The shop server is not running."u8));
        }
        else
        {
            // The request is the reply mapping name, the replied event name, the taken event name,
            // the transaction and each field, one per line, with a final newline.
            strcat(strcat(strcpy(requestView, replyName), cstr("\n"u8)), repliedName);
            strcat(strcat(strcat(strcat(requestView, cstr("\n"u8)), takenName), cstr("\n"u8)), (sbyte*)request);
            for (int index = 0; index < *(int*)((nint)request + 384); index++)
            {
                strcat(strcat(requestView, cstr("\n"u8)), (sbyte*)*(int*)((nint)request + 128 + index * 4));
            }

            strcat(requestView, cstr("\n"u8));
            SetEvent(ready);
            // The mutex is held until the server has taken the request or the time-out passes, so
            // the next front end does not overwrite the request view before it is read.
            WaitForSingleObject(taken, timeout);
            ReleaseMutex(mutex);
            // A reply that doesn't come within the time-out becomes a 503 page.
            if (WaitForSingleObject(replied, timeout) != 0u)
            {
                result = errorPage(cstr("503 Service Unavailable"u8), cstr("The shop server did not answer in time."u8));
            }
            else
            {
                op_LeftShift(op_LeftShift(cout, cstr("Content-Type: text/html\r\n\r\n"u8)), reply);
                result = 0;
            }
        }

        // The request's own reply objects are released on every path.
        UnmapViewOfFile((void*)reply);
        CloseHandle(replyMapping);
        CloseHandle(replied);
        CloseHandle(taken);
        // The request view is unmapped only if it was mapped.
        if (requestView != null)
        {
            UnmapViewOfFile((void*)requestView);
        }

        CloseHandle(requests);
        CloseHandle(ready);
        CloseHandle(mutex);
        return result;
    }
}
