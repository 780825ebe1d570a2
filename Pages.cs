/*
 * Builds the shop's HTML pages from template files. Each transaction handler reads its arguments
 * from the request's argument lines, looks up an object or opens a query stream, and passes a page
 * name, a head object and the rows to renderPage. renderPage loads the template afresh on every
 * request and writes its head and tail filled from the head object. It writes the repeated part
 * once per row, then deletes the template and the row stream. renderText does the filling,
 * replacing bracketed references with property values; a missing object or an empty category gives
 * a not-found page instead.
 */
using System;

internal unsafe partial class Module
{
    // Reads a template file into the object: its text (+260, length +256, name +0); +264 and +268 mark the part
    // between <!--repeat--> and <!--end-->, written once a row (both at the end when the template has none).
    public static int loadTemplate(HTMLObject* self, sbyte* fnm)
    {
        _iobuf* file = fopen(fnm, cstr("rb"u8));
        int length = 0;
        if (file != null)
        {
            // The buffer always keeps 4096 bytes beyond the data read, and each read takes at most
            // 4095, so the terminating zero at text[length] always fits. For a 5000-byte file,
            // 4095 bytes are read and the buffer grows to 8191; then 905 are read, length becomes
            // 5000 and the buffer 9096; the next read returns 0.
            sbyte* text = (sbyte*)malloc(4096u);
            int read;
            while ((read = (int)fread((void*)(text + length), 1u, 4095u, file)) > 0)
            {
                length = length + read;
                text = (sbyte*)realloc((void*)text, (uint)length + 4096u);
            }

            fclose(file);
            text[length] = 0;
            replaceText(self, text);
            *(int*)((nint)self + 256) = length;
            strncpy((sbyte*)self, fnm, 254u);
            // The repeated part starts 13 bytes after the opening marker, just past
            // "<!--repeat-->", and ends where "<!--end-->" begins, so the end marker goes out with
            // the tail. An end marker only counts if it comes after the opening one.
            sbyte* repeat = strstr(text, cstr("<!--repeat-->"u8));
            sbyte* end = repeat != null ? strstr(repeat, cstr("<!--end-->"u8)) : null;
            *(int*)((nint)self + 264) = repeat != null && end != null ? (int)(repeat + 13) : (int)(text + length);
            *(int*)((nint)self + 268) = repeat != null && end != null ? (int)end : (int)(text + length);
        }

        // A missing file returns 0 and leaves the object untouched; otherwise the result is the
        // byte count, which is also 0 for an empty file.
        return length;
    }

    // A form field that changes the cart is named by an object's OID, an underscore and the change (12_qty).
    public static int isCartModifier(sbyte* src)
    {
        int pos = 0;
        while (isdigit(src[pos]) != 0)
        {
            pos = pos + 1;
        }

        // At least one digit, then '_' (95), then at least one more character: "12_qty" gives 1,
        // while "_qty", "12qty" and "12_" give 0.
        return pos > 0 && src[pos] == 95 && src[pos + 1] != 0 ? 1 : 0;
    }

    // The value of the argument line "name=value" in the argument list, or null.
    private static sbyte* argument(WebFrontEnd* w, sbyte* argLst, sbyte* name, sbyte* value)
    {
        sbyte* found = null;
        uint length = strlen(name);
        // Lines are read one at a time until the first match, and the rest of the list is not
        // read. The name must be followed at once by '=' (61), so looking for "oid" passes over a
        // line "oidx=5".
        while (found == null && *argLst != 0)
        {
            argLst = readLine(w, argLst, value, 255);
            if (strncmp(value, name, length) == 0 && value[length] == 61)
            {
                // The value is moved to the front of the caller's buffer, which is what gets
                // returned: for the line "oid=12" the buffer ends as "12".
                found = strcpy(value, value + length + 1);
            }
        }

        return found;
    }

    // Writes text [from, to) of a template with every reference [Type.property] or [Type.reference.property]
    // filled from o when o is of that type (an attribute "oid" gives an object's OID); other references stay empty.
    private static void renderText(WebFrontEnd* w, database* db, sbyte* from, sbyte* to, @object* o)
    {
        HTMLOdbReference* reference = (HTMLOdbReference*)@new((uint)sizeof(HTMLOdbReference));
        outputbuffer* value = initOutputBuffer((outputbuffer*)@new((uint)sizeof(outputbuffer)));
        sbyte* name = (sbyte*)malloc(256u);
        while (from < to)
        {
            sbyte* end = from + 1;
            // end runs over letters, digits, '.' and '_' for at most 250 bytes, so a reference's
            // name, brackets included, fits the 256-byte name buffer.
            while (end < to && end - from < 250 && (isalpha(*end) != 0 || isdigit(*end) != 0 || *end == 46 || *end == 95))
            {
                end = end + 1;
            }

            // A run is a reference only when '[' (91) starts it and ']' (93) ends it.
            // "[Shop.name]" qualifies, while "[ x]" or a lone '[' falls to the else branch and is
            // written as plain text.
            if (*from == 91 && end < to && *end == 93)
            {
                strncpy(name, from, (uint)(end - from + 1));
                name[end - from + 1] = 0;
                initHTMLOdbReference(reference, name);
                // name now holds the reference's type name. The object must be of that type or a
                // subtype, or the reference writes nothing at all.
                getTypeName(reference, name);
                if (o != null && getDepth(reference) > 0 && isSubtype(db, name, getName(getType(o))) != 0)
                {
                    @object* current = o;
                    property_value* property = null;
                    // Follows the reference one attribute at a time, and every attribute but the
                    // last must be an object reference (kind 4) to move current on.
                    // "[Product.shop.name]" reads shop from the product and name from that shop. A
                    // missing or non-reference link leaves current null and the output empty.
                    for (int i = 1; i <= getDepth(reference) && current != null; i++)
                    {
                        getAttribute(reference, i, name);
                        property = findProperty(current, name);
                        if (i < getDepth(reference))
                        {
                            current = property != null && getKind(property) == 4 ? getObjectValue(property) : null;
                        }
                    }

                    // The one buffer is reused for every reference, so it is cleared before each.
                    clear(value);
                    if (current != null && property != null)
                    {
                        writeValueToBuffer(property, value);
                    }
                    else if (current != null && strcmp(name, cstr("oid"u8)) == 0)
                    {
                        append(value, getOid(current).ToString());
                    }

                    replyText(w, getText(value));
                }

                // Steps past ']' so the next run starts after the reference.
                end = end + 1;
            }
            else
            {
                // end already sits past from, so a '[' that did not open a reference is written
                // along with the plain text after it, up to the next '['.
                while (end < to && *end != 91)
                {
                    end = end + 1;
                }

                replyText(w, from, (int)(end - from));
            }

            from = end;
        }

        free((void*)name);
        delete((void*)value);
        delete((void*)reference);
    }

    // A page: the template's head and tail filled from head, its repeated part once for first and for each further
    // object of rows. A continuation (cont 1) writes the repeated part alone.
    private static void renderPage(WebFrontEnd* w, database* db, inistuff* ini, sbyte* name, @object* head, @object* first, query_stream* rows, int cont)
    {
        // The template is looked up in the directory string found at +32 of the settings, joined
        // to the page name with '/'.
        sbyte* path = newCString(new string((sbyte*)*(int*)((nint)ini + 32)) + "/" + new string(name));
        HTMLObject* page = initHTMLObject((HTMLObject*)@new((uint)sizeof(HTMLObject)), path);
        sbyte* text = (sbyte*)*(int*)((nint)page + 260);
        // A missing file leaves the text null. An error page is written instead, and the row
        // stream is still deleted below.
        if (text == null)
        {
            replyText(w, cstr("<html><body><h1>The page's template is missing</h1></body></html>\n"u8));
        }
        else
        {
            // The head runs from the template's start to the repeated part and is filled from
            // head. getShops passes no head, so its references there write nothing.
            if (cont == 0)
            {
                renderText(w, db, text, (sbyte*)*(int*)((nint)page + 264), head);
            }

            // first is rendered even without a row stream; with a stream, the loop goes on until
            // nextObject returns null. Without repeat markers both bounds sit at the text's end,
            // so the head takes the whole template and each row renders nothing.
            for (@object* o = first; o != null; o = rows != null ? nextObject(rows) : null)
            {
                renderText(w, db, (sbyte*)*(int*)((nint)page + 264), (sbyte*)*(int*)((nint)page + 268), o);
            }

            if (cont == 0)
            {
                renderText(w, db, (sbyte*)*(int*)((nint)page + 268), text + getLength(page), head);
            }
        }

        if (rows != null)
        {
            // renderPage owns the row stream and deletes it, so callers must not.
            deleteQueryStream(rows, 1u);
        }

        // The template is loaded and freed on every request, and nothing is kept between requests.
        deleteHTMLObject(page, 1u);
        free((void*)path);
    }

    private static void notFound(WebFrontEnd* w, sbyte* what, sbyte* value)
    {
        // Writes the message, the value asked for or "(none given)", and a link back to the list
        // of shops.
        replyText(w, cstr("<html><head><title>Not found</title></head><body><h1>Not found</h1><p>"u8));
        replyText(w, what);
        replyText(w, value != null ? value : cstr("(none given)"u8));
        replyText(w, cstr("</p><p><a href=\"?transaction=getShops\">All shops</a></p></body></html>\n"u8));
    }

    // The object of a type whose OID the argument "oid" gives, or null.
    private static @object* objectArgument(WebFrontEnd* w, sbyte* argLst, database* db, sbyte* typeName, sbyte* text)
    {
        @object* found = null;
        // With no "oid" argument, found stays null. Otherwise findObjectByOidText looks the text
        // up and returns the object through found.
        if (argument(w, argLst, cstr("oid"u8), text) != null)
        {
            findObjectByOidText(findType(db, typeName), text, &found);
        }

        return found;
    }

    public static void getShops(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        query_stream* shops = openQuery(db, cstr("Shop"u8));
        // All shops are the rows, with no head object.
        renderPage(w, db, ini, cstr("shops.html"u8), null, nextObject(shops), shops, cont);
    }

    public static void visitShop(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        sbyte* text = (sbyte*)malloc(256u);
        @object* shop = objectArgument(w, argLst, db, cstr("Shop"u8), text);
        if (shop == null)
        {
            notFound(w, cstr("There is no shop with the OID "u8), *text != 0 ? text : null);
        }
        else
        {
            // Products whose shop property refers to this shop; the shop itself fills the head and
            // the tail.
            query_stream* products = openQuery(db, cstr("Product"u8), cstr("shop"u8), shop);
            renderPage(w, db, ini, cstr("shop.html"u8), shop, nextObject(products), products, cont);
        }

        free((void*)text);
    }

    public static void getProduct(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        sbyte* text = (sbyte*)malloc(256u);
        @object* product = objectArgument(w, argLst, db, cstr("Product"u8), text);
        if (product == null)
        {
            notFound(w, cstr("There is no product with the OID "u8), *text != 0 ? text : null);
        }
        else
        {
            // The product fills the head, the tail and a single row; with no stream, the loop in
            // renderPage runs once.
            renderPage(w, db, ini, cstr("product.html"u8), product, product, null, cont);
        }

        free((void*)text);
    }

    public static void getProductbyCategory(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        sbyte* category = (sbyte*)malloc(256u);
        // No category argument means no stream, which gives the same not-found page as an empty
        // category.
        query_stream* products = argument(w, argLst, cstr("category"u8), category) != null ? openQuery(db, cstr("Product"u8), cstr("category"u8), category) : null;
        @object* first = products != null ? nextObject(products) : null;
        if (first == null)
        {
            notFound(w, cstr("There are no products in the category "u8), *category != 0 ? category : null);
            // The page is not rendered on this path, so the stream that renderPage would have
            // deleted is deleted here.
            if (products != null)
            {
                deleteQueryStream(products, 1u);
            }
        }
        else
        {
            // The first product also stands as head, so Product references in the head and tail
            // show that product.
            renderPage(w, db, ini, cstr("category.html"u8), first, first, products, cont);
        }

        free((void*)category);
    }
}
