/*
 * Saves a database as the text store file described below and loads it back. writeStoreFile writes
 * the header and then makes three passes over the type tree through saveTypes: types with their
 * properties and indexes, then every object, then every value. This order lets a reader meet each
 * type before its subtypes and every object before a value refers to it. readStoreFile dispatches
 * on each record's first word and rebuilds the store through newDatabase, newType, addProperty,
 * createIndex, newObject and setPropertyValue. writeValue and readValue/readSet are the matching
 * pair for one value, and both entry points return 1 on success and -1 otherwise.
 */
using System;

internal unsafe partial class Module
{
    // The store file (plain text): the line "shop store file", the store's name, table size and OID counter, then
    // records that each begin with a word:
    //   type <name> <supertype, "-" under the root>, followed by its  property <kind> <name>  and  index <property>
    //   object <type> <OID>
    //   value <OID> <property> <value>
    // A value is a number (int, real, OID of the object referred to), a string as "<length> <text>", or a set as
    // "<element kind> <elements> }". Types come before their subtypes, all objects before the first value.
    public static int writeStoreFile(database* self, sbyte* filename)
    {
        // The stream is allocated here and destroyed and freed at the end, whether or not it
        // opens.
        ofstream* file = (ofstream*)malloc((uint)sizeof(ofstream));
        ostream* output = (ostream*)file;
        initOfstream(file, 1);
        open(file, filename, 2, 0x1B6);
        int result = -1;
        if (fail((ios*)((nint)file + 8)) == 0)
        {
            *(int*)((nint)file + 48) = 9;
            op_LeftShift(output, cstr("shop store file\n"u8));
            // The name goes out as a string value, " <length> <text>", so a name with spaces reads
            // back whole; a store "shop" of size 7 with counter 3 gives the line " 4 shop 7 3".
            writeValue(output, 3, 0, 0f, getName(self), null, null);
            op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(output, cstr(" "u8)), getTableSize(self)), cstr(" "u8)), *(int*)((nint)self + 4)), cstr("\n"u8));
            // The three passes must run in this order, because readStoreFile looks objects up by
            // OID when it meets a value record.
            for (int how = 0; how < 3; how++)
            {
                // Offset 52 of the root type holds its list of subtypes, so the root itself is
                // never written.
                saveTypes((typestp*)*(int*)((nint)getRootType(self) + 52), file, how);
            }

            close(file);
            result = 1;
        }

        destroyOfstreamAndIos(file);
        free((void*)file);
        return result;
    }

    public static int readStoreFile(database* self, sbyte* filename)
    {
        // typeName keeps the name from the last type record, and the property and index records
        // that follow are attached to it, so those records must come after their type.
        sbyte* word = stackalloc sbyte[256];
        sbyte* typeName = stackalloc sbyte[256];
        ifstream* file = (ifstream*)malloc((uint)sizeof(ifstream));
        istream* input = (istream*)file;
        initIfstream(file, 1);
        open(file, filename, 1, 0x1B6);
        *(int*)((nint)file + 4) = 1;
        get(input, word, 256, '\n');
        int result = -1;
        // Reading fails with -1 if the file doesn't open or its first line isn't exactly the
        // header.
        if (fail((ios*)((nint)file + 12)) == 0 && strcmp(word, cstr("shop store file"u8)) == 0)
        {
            int size = 0, counter = 0, number = 0;
            op_RightShift(input, word);
            // The first word is the name's length, and readString takes that many bytes after the
            // separating space.
            sbyte* name = readString(self, input, atoi(word));
            op_RightShift(input, &size);
            op_RightShift(input, &counter);
            newDatabase(self, name, size);
            // The loop ends when a read leaves an empty word.
            for (op_RightShift(input, word); *word != 0; op_RightShift(input, word))
            {
                if (strcmp(word, cstr("type"u8)) == 0)
                {
                    op_RightShift(op_RightShift(input, typeName), word);
                    // "-" marks a type directly under the root, passed on as a null supertype.
                    newType(self, typeName, strcmp(word, cstr("-"u8)) != 0 ? word : null);
                }
                else if (strcmp(word, cstr("property"u8)) == 0)
                {
                    // number is the property's kind.
                    op_RightShift(op_RightShift(input, &number), word);
                    addProperty(self, typeName, word, number);
                }
                else if (strcmp(word, cstr("index"u8)) == 0)
                {
                    op_RightShift(input, word);
                    createIndex(self, typeName, word);
                }
                else if (strcmp(word, cstr("object"u8)) == 0)
                {
                    // The saved OID goes into the counter that newObject takes it from.
                    op_RightShift(op_RightShift(input, word), (int*)((nint)self + 4));
                    // Each object record overwrites the counter, so the saved counter is put back
                    // after the loop; objects created later then take OIDs from it and not from
                    // the last one loaded.
                    newObject(self, word);
                }
                else
                {
                    // Any other first word is taken as a value record: OID, property name, then
                    // the value. The object is looked up by OID under the empty type name.
                    op_RightShift(op_RightShift(input, &number), word);
                    @object* o = findObjectByOid(self, cstr(""u8), number);
                    readValue(self, input, o, findProperty(o, word));
                }
            }

            *(int*)((nint)self + 4) = counter;
            result = 1;
        }

        // The stream is closed and freed on every path, including a failed open or a wrong header.
        close(file);
        destroyIfstreamAndIos(file);
        free((void*)file);
        return result;
    }

    // how 1 writes the object's type and OID, how 2 its values.
    public static int save(@object* self, ofstream* databasefile, int how)
    {
        ostream* output = (ostream*)databasefile;
        // Pass 0 writes nothing for an object.
        if (how == 1)
        {
            op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(output, cstr("object "u8)), getName(getType(self))), cstr(" "u8)), getOid(self)), cstr("\n"u8));
        }

        // Values are written only on pass 2; offset 4 of the object holds its property list.
        for (property_value* property = (property_value*)*(int*)((nint)self + 4); how == 2 && property != null; property = getNext(property))
        {
            int kind = getKind(property);
            // Int and real values are always written. A string, object or set value is written
            // only when its pointer isn't null, so an unset one gets no record and stays unset
            // after loading.
            if (kind <= 1 || (kind == 3 ? getStringValue(property) : kind == 4 ? (void*)getObjectValue(property) : getSetValue(property)) != null)
            {
                // A record looks like "value 12 price", then writeValue adds " 2.5".
                op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(output, cstr("value "u8)), getOid(self)), cstr(" "u8)), getName(property));
                writeValue(output, kind, getIntValue(property), getRealValue(property), getStringValue(property), getObjectValue(property), getSetValue(property));
                op_LeftShift(output, cstr("\n"u8));
            }
        }

        return 1;
    }

    // The last type of a list goes first, as loading puts each new type in front; how 0 writes the types,
    // 1 their objects, 2 the objects' values.
    private static void saveTypes(typestp* list, ofstream* file, int how)
    {
        if (list != null)
        {
            saveTypes((typestp*)*(int*)((nint)list + 4), file, how);
            type* t = (type*)*(int*)list;
            ostream* output = (ostream*)file;
            if (how == 0)
            {
                // A type whose supertype has an empty name, which is the root, is written with
                // "-".
                sbyte* super = getName(getSupertype(t));
                op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(output, cstr("type "u8)), getName(t)), cstr(" "u8)), *super != 0 ? super : cstr("-"u8)), cstr("\n"u8));
                saveProperties(output, getProperties(t));
                // Offset 44 holds the type's index list; each entry starts with the indexed
                // property's name and links on at offset 24.
                for (indextp* index = (indextp*)*(int*)((nint)t + 44); index != null; index = (indextp*)*(int*)((nint)index + 24))
                {
                    op_LeftShift(op_LeftShift(op_LeftShift(output, cstr("index "u8)), (sbyte*)index), cstr("\n"u8));
                }
            }
            else
            {
                // Passes 1 and 2 hand the type's extent to saveObjects with the same how.
                saveObjects(getExtent(t), file, how);
            }

            // The subtypes at offset 52 follow the type itself, which keeps every type ahead of
            // its subtypes.
            saveTypes((typestp*)*(int*)((nint)t + 52), file, how);
        }
    }

    private static void saveProperties(ostream* output, property_value* property)
    {
        if (property != null)
        {
            // Recursing first writes the list from its end, as saveTypes does with types.
            saveProperties(output, getNext(property));
            op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(op_LeftShift(output, cstr("property "u8)), getKind(property)), cstr(" "u8)), getName(property)), cstr("\n"u8));
        }
    }

    // A value of its kind (kinds 5 and up: a set), after a space.
    private static void writeValue(ostream* output, int kind, int i, float r, sbyte* s, @object* o, collection* set)
    {
        op_LeftShift(output, cstr(" "u8));
        if (kind == 0)
        {
            op_LeftShift(output, i);
        }
        else if (kind == 1)
        {
            op_LeftShift(output, r);
        }
        else if (kind == 3)
        {
            // The length is strlen, a count of bytes, so text with multi-byte characters reads
            // back through readString byte for byte.
            op_LeftShift(op_LeftShift(op_LeftShift(output, strlen(s)), cstr(" "u8)), s);
        }
        else if (kind == 4)
        {
            op_LeftShift(output, getOid(o));
        }
        else
        {
            // A set is written as its element kind, then each element through writeValue with its
            // own leading space, then " }". A string set of "maps" and "gift" gives " 3 4 maps 4
            // gift }", and an empty head set gives " 3 }".
            op_LeftShift(output, getKind(set));
            for (; set != null && isEmpty(set) == 0; set = getNext(set))
            {
                writeValue(output, getKind(set), getIntValue(set), getRealValue(set), getStringValue(set), getObjectValue(set), getSetValue(set));
            }

            op_LeftShift(output, cstr(" }"u8));
        }
    }

    private static sbyte* readString(database* db, istream* input, int length)
    {
        sbyte* text = (sbyte*)malloc((uint)length + 1);
        get(input);
        for (int pos = 0; pos < length; pos++)
        {
            text[pos] = (sbyte)get(input);
        }

        text[length] = 0;
        // The returned string is the interned copy, and the temporary buffer is freed.
        sbyte* stored = internString(db, text);
        free((void*)text);
        return stored;
    }

    private static void readValue(database* db, istream* input, @object* o, property_value* property)
    {
        sbyte* word = stackalloc sbyte[256];
        // The word is the value itself for int, real and object; for a string it is the length and
        // for a set the element kind.
        op_RightShift(input, word);
        if (getKind(property) == 0)
        {
            setPropertyValue(o, getName(property), atoi(word));
        }
        else if (getKind(property) == 1)
        {
            setPropertyValue(o, getName(property), (float)atof(word));
        }
        else if (getKind(property) == 3)
        {
            setPropertyValue(o, getName(property), readString(db, input, atoi(word)));
        }
        else if (getKind(property) == 4)
        {
            setPropertyValue(o, getName(property), findObjectByOid(db, cstr(""u8), atoi(word)));
        }
        else
        {
            // The set is read into the property's current set value.
            readSet(db, input, getSetValue(property), atoi(word));
        }
    }

    // Reads a set's elements up to "}" into set, or into a new set of that element kind when set is null.
    private static collection* readSet(database* db, istream* input, collection* set, int kind)
    {
        sbyte* word = stackalloc sbyte[256];
        // When set is given, its own kind decides how elements are read, and kind is unused.
        set = set != null ? set : initCollection((collection*)@new((uint)sizeof(collection)), kind);
        // Reading stops at "}" or at an empty word when input runs out.
        for (op_RightShift(input, word); *word != 0 && strcmp(word, cstr("}"u8)) != 0; op_RightShift(input, word))
        {
            if (getKind(set) == 0)
            {
                addElement(set, atoi(word));
            }
            else if (getKind(set) == 1)
            {
                addElement(set, (float)atof(word));
            }
            else if (getKind(set) == 3)
            {
                addElement(set, readString(db, input, atoi(word)));
            }
            else if (getKind(set) == 4)
            {
                addElement(set, findObjectByOid(db, cstr(""u8), atoi(word)));
            }
            else
            {
                // A nested set's word is its element kind, and the call reads up to that set's own
                // "}", so the outer loop carries on after it.
                addElement(set, readSet(db, input, null, atoi(word)));
            }
        }

        return set;
    }
}
