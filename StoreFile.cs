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
    public static int bcp(database* self, sbyte* filename)
    {
        ofstream* file = (ofstream*)malloc((uint)sizeof(ofstream));
        ostream* output = (ostream*)file;
        bqo(file, 1);
        bqn(file, filename, 2, 0x1B6);
        int result = -1;
        if (awy((ios*)((nint)file + 8)) == 0)
        {
            *(int*)((nint)file + 48) = 9;
            awz(output, cstr("shop store file\n"u8));
            writeValue(output, 3, 0, 0f, bce(self), null, null);
            awz(awz(awz(awz(awz(output, cstr(" "u8)), bcj(self)), cstr(" "u8)), *(int*)((nint)self + 4)), cstr("\n"u8));
            for (int how = 0; how < 3; how++)
            {
                saveTypes((typestp*)*(int*)((nint)bck(self) + 52), file, how);
            }

            bqm(file);
            result = 1;
        }

        axd(file);
        free((void*)file);
        return result;
    }

    public static int bcq(database* self, sbyte* filename)
    {
        sbyte* word = stackalloc sbyte[256];
        sbyte* typeName = stackalloc sbyte[256];
        ifstream* file = (ifstream*)malloc((uint)sizeof(ifstream));
        istream* input = (istream*)file;
        bqw(file, 1);
        bqv(file, filename, 1, 0x1B6);
        *(int*)((nint)file + 4) = 1;
        bqs(input, word, 256, '\n');
        int result = -1;
        if (awy((ios*)((nint)file + 12)) == 0 && strcmp(word, cstr("shop store file"u8)) == 0)
        {
            int size = 0, counter = 0, number = 0;
            bqu(input, word);
            sbyte* name = readString(self, input, atoi(word));
            bqu(input, &size);
            bqu(input, &counter);
            newDatabase(self, name, size);
            for (bqu(input, word); *word != 0; bqu(input, word))
            {
                if (strcmp(word, cstr("type"u8)) == 0)
                {
                    bqu(bqu(input, typeName), word);
                    newType(self, typeName, strcmp(word, cstr("-"u8)) != 0 ? word : null);
                }
                else if (strcmp(word, cstr("property"u8)) == 0)
                {
                    bqu(bqu(input, &number), word);
                    bdh(self, typeName, word, number);
                }
                else if (strcmp(word, cstr("index"u8)) == 0)
                {
                    bqu(input, word);
                    bdn(self, typeName, word);
                }
                else if (strcmp(word, cstr("object"u8)) == 0)
                {
                    // The saved OID goes into the counter that newObject takes it from.
                    bqu(bqu(input, word), (int*)((nint)self + 4));
                    newObject(self, word);
                }
                else
                {
                    bqu(bqu(input, &number), word);
                    @object* o = bdi(self, cstr(""u8), number);
                    readValue(self, input, o, bfo(o, word));
                }
            }

            *(int*)((nint)self + 4) = counter;
            result = 1;
        }

        bqr(file);
        bcr(file);
        free((void*)file);
        return result;
    }

    // how 1 writes the object's type and OID, how 2 its values.
    public static int bfv(@object* self, ofstream* databasefile, int how)
    {
        ostream* output = (ostream*)databasefile;
        if (how == 1)
        {
            awz(awz(awz(awz(awz(output, cstr("object "u8)), bho(axe(self))), cstr(" "u8)), bfi(self)), cstr("\n"u8));
        }

        for (property_value* property = (property_value*)*(int*)((nint)self + 4); how == 2 && property != null; property = bmo(property))
        {
            int kind = blw(property);
            if (kind <= 1 || (kind == 3 ? bly(property) : kind == 4 ? (void*)bma(property) : bmb(property)) != null)
            {
                awz(awz(awz(awz(output, cstr("value "u8)), bfi(self)), cstr(" "u8)), bmn(property));
                writeValue(output, kind, blx(property), blz(property), bly(property), bma(property), bmb(property));
                awz(output, cstr("\n"u8));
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
                sbyte* super = bho(bgp(t));
                awz(awz(awz(awz(awz(output, cstr("type "u8)), bho(t)), cstr(" "u8)), *super != 0 ? super : cstr("-"u8)), cstr("\n"u8));
                saveProperties(output, bhf(t));
                for (indextp* index = (indextp*)*(int*)((nint)t + 44); index != null; index = (indextp*)*(int*)((nint)index + 24))
                {
                    awz(awz(awz(output, cstr("index "u8)), (sbyte*)index), cstr("\n"u8));
                }
            }
            else
            {
                bne(bhe(t), file, how);
            }

            saveTypes((typestp*)*(int*)((nint)t + 52), file, how);
        }
    }

    private static void saveProperties(ostream* output, property_value* property)
    {
        if (property != null)
        {
            saveProperties(output, bmo(property));
            awz(awz(awz(awz(awz(output, cstr("property "u8)), blw(property)), cstr(" "u8)), bmn(property)), cstr("\n"u8));
        }
    }

    // A value of its kind (kinds 5 and up: a set), after a space.
    private static void writeValue(ostream* output, int kind, int i, float r, sbyte* s, @object* o, collection* set)
    {
        awz(output, cstr(" "u8));
        if (kind == 0)
        {
            awz(output, i);
        }
        else if (kind == 1)
        {
            awz(output, r);
        }
        else if (kind == 3)
        {
            awz(awz(awz(output, strlen(s)), cstr(" "u8)), s);
        }
        else if (kind == 4)
        {
            awz(output, bfi(o));
        }
        else
        {
            awz(output, bfa(set));
            for (; set != null && beo(set) == 0; set = bfg(set))
            {
                writeValue(output, bfa(set), bfb(set), bfd(set), bfc(set), bfe(set), bff(set));
            }

            awz(output, cstr(" }"u8));
        }
    }

    private static sbyte* readString(database* db, istream* input, int length)
    {
        sbyte* text = (sbyte*)malloc((uint)length + 1);
        bqs(input);
        for (int pos = 0; pos < length; pos++)
        {
            text[pos] = (sbyte)bqs(input);
        }

        text[length] = 0;
        sbyte* stored = bco(db, text);
        free((void*)text);
        return stored;
    }

    private static void readValue(database* db, istream* input, @object* o, property_value* property)
    {
        sbyte* word = stackalloc sbyte[256];
        bqu(input, word);
        if (blw(property) == 0)
        {
            bfp(o, bmn(property), atoi(word));
        }
        else if (blw(property) == 1)
        {
            bfp(o, bmn(property), (float)atof(word));
        }
        else if (blw(property) == 3)
        {
            bfp(o, bmn(property), readString(db, input, atoi(word)));
        }
        else if (blw(property) == 4)
        {
            bfp(o, bmn(property), bdi(db, cstr(""u8), atoi(word)));
        }
        else
        {
            readSet(db, input, bmb(property), atoi(word));
        }
    }

    // Reads a set's elements up to "}" into set, or into a new set of that element kind when set is null.
    private static collection* readSet(database* db, istream* input, collection* set, int kind)
    {
        sbyte* word = stackalloc sbyte[256];
        set = set != null ? set : bem((collection*)@new((uint)sizeof(collection)), kind);
        for (bqu(input, word); *word != 0 && strcmp(word, cstr("}"u8)) != 0; bqu(input, word))
        {
            if (bfa(set) == 0)
            {
                bep(set, atoi(word));
            }
            else if (bfa(set) == 1)
            {
                bep(set, (float)atof(word));
            }
            else if (bfa(set) == 3)
            {
                bep(set, readString(db, input, atoi(word)));
            }
            else if (bfa(set) == 4)
            {
                bep(set, bdi(db, cstr(""u8), atoi(word)));
            }
            else
            {
                bep(set, readSet(db, input, null, atoi(word)));
            }
        }

        return set;
    }
}
