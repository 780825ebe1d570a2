using System;
using System.Globalization;

internal unsafe partial class Module
{
    // A database: its name +0, OID counter +4, table size +8, root type +12, string table +96 (bucket count +0,
    // buckets +8), validation +1128, parser +1132, file name +2412, name text +2672. size > 0.
    public static database* newDatabase(database* self, sbyte* nm, int size)
    {
        memset((void*)self, 0, (uint)sizeof(database));
        *(int*)((nint)self + 4) = 1;
        bdl(self, size);
        stringtable* names = bia((stringtable*)((nint)self + 96));
        *(int*)names = size;
        *(int*)((nint)names + 8) = (int)malloc((uint)(size * 8));
        typeInit(bck(self), self, cstr(""u8), null);
        bcc((validation*)((nint)self + 1128), self);
        bcb((parser*)((nint)self + 1132), self);
        strncpy((sbyte*)((nint)self + 2672), nm, 255u);
        bdk(self, nm);
        return self;
    }

    public static sbyte* bco(database* self, sbyte* s)
    {
        sbyte* stored = null;
        if (s != null)
        {
            stored = bic((stringtable*)((nint)self + 96), s);
        }

        return stored;
    }

    public static linked_stringlist* bnj(linked_stringlist* self, sbyte* st)
    {
        linked_stringlist* entry = self;
        if (bnh(entry) == null)
        {
            *(int*)((nint)entry + 4) = (int)strdup(st);
        }
        else
        {
            while (strcmp(bnh(entry), st) != 0 && bng(entry) != null)
            {
                entry = bng(entry);
            }

            if (strcmp(bnh(entry), st) != 0)
            {
                linked_stringlist* added = bnf((linked_stringlist*)@new(8u));
                *(int*)((nint)added + 4) = (int)strdup(st);
                bni(entry, added);
                entry = added;
            }
        }

        return entry;
    }

    // A type: its own object +4 (OID, properties +8, type +12), name +20, extent +40, indexes +44, supertype +48,
    // subtypes +52, database +56, subtype cursor +64, all-subtypes list +68 and cursor +72, property cursor +80.
    private static type* typeInit(type* self, database* db, sbyte* nm, type* super)
    {
        memset((void*)self, 0, (uint)sizeof(type));
        bfh((@object*)((nint)self + 4));
        *(int*)((nint)self + 12) = (int)self;
        strncpy((sbyte*)((nint)self + 20), nm, 19u);
        *(int*)((nint)self + 40) = (int)newTable(db);
        *(int*)((nint)self + 48) = (int)super;
        bgo(self, db);
        return self;
    }

    private static table* newTable(database* db)
    {
        table* created = bmr((table*)@new((uint)sizeof(table)));
        *(int*)created = bcj(db);
        *(int*)((nint)created + 8) = (int)malloc((uint)(bcj(db) * 8));
        return created;
    }

    // Creates a type under the root (supernm null) or under another type; null when the name is taken or the
    // supertype unknown. It inherits the supertype's properties and indexes.
    public static type* newType(database* db, sbyte* nm, sbyte* supernm)
    {
        type* super = supernm == null ? bck(db) : bcn(db, supernm);
        type* created = null;
        if (super != null && bcn(db, nm) == null)
        {
            created = typeInit((type*)@new((uint)sizeof(type)), db, nm, super);
            *(int*)((nint)super + 52) = (int)makenewtypestp((typestp*)*(int*)((nint)super + 52), created);
            property_value* inherited = bhf(super);
            while (inherited != null)
            {
                bgr(created, blw(inherited), bmn(inherited));
                inherited = bmo(inherited);
            }

            indextp* index = (indextp*)*(int*)((nint)super + 44);
            while (index != null)
            {
                bgv(created, (sbyte*)index);
                index = (indextp*)*(int*)((nint)index + 24);
            }
        }

        return created;
    }

    // Creates an instance of a type with its properties, in its type's extent and indexes; null for an unknown type.
    public static @object* newObject(database* db, sbyte* tpnm)
    {
        type* objectType = bcn(db, tpnm);
        @object* created = null;
        if (objectType != null)
        {
            created = bfh((@object*)@new((uint)sizeof(@object)), objectType, db);
            property_value* property = bhf(objectType);
            while (property != null)
            {
                bfn(created, newProperty(blw(property), bmn(property), db));
                property = bmo(property);
            }

            tableInsert(bhe(objectType), bmw(bhe(objectType), bfi(created)), created);
            indextp* index = (indextp*)*(int*)((nint)objectType + 44);
            while (index != null)
            {
                indexInsert((table*)*(int*)((nint)index + 20), created, bfo(created, (sbyte*)index));
                index = (indextp*)*(int*)((nint)index + 24);
            }
        }

        return created;
    }

    // A set-valued property (kinds 5 to 9: sets of ints, reals, strings, objects, sets) starts with an empty set.
    private static property_value* newProperty(int tp, sbyte* nm, database* db)
    {
        property_value* created = bmc((property_value*)@new((uint)sizeof(property_value)), tp, nm, db);
        if (tp >= 5 && tp <= 9)
        {
            int element = tp == 5 ? 0 : tp == 6 ? 1 : tp == 7 ? 3 : tp == 8 ? 4 : 5;
            *(int*)((nint)created + 20) = (int)bem((collection*)@new((uint)sizeof(collection)), element);
        }

        return created;
    }

    private static void tableInsert(table* self, int bucket, @object* o)
    {
        linked_list* head = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        if (bqi(head) != 0)
        {
            *(int*)((nint)head + 4) = (int)o;
        }
        else
        {
            linked_list* added = bqb((linked_list*)@new((uint)sizeof(linked_list)), o);
            bqf(added, bqd(head));
            bqf(head, added);
        }
    }

    private static void indexInsert(table* index, @object* o, property_value* value)
    {
        int bucket = 0;
        switch (blw(value))
        {
            case 0:
                bucket = bmw(index, blx(value));
                break;
            case 1:
                bucket = bmw(index, blz(value));
                break;
            case 3:
                bucket = bmw(index, bly(value));
                break;
            case 4:
                bucket = bmw(index, bma(value));
                break;
        }

        tableInsert(index, bucket, o);
    }

    public static int bgr(type* self, int tp, sbyte* nm)
    {
        database* db = bhg(self);
        bfn((@object*)((nint)self + 4), newProperty(tp, nm, db));
        query_stream* scan = (query_stream*)@new((uint)sizeof(query_stream));
        for (@object* o = bnb(bhe(self), scan); o != null; o = bnc(bhe(self), scan))
        {
            bfn(o, newProperty(tp, nm, db));
        }

        delete((void*)scan);
        typestp* subtypes = (typestp*)*(int*)((nint)self + 52);
        while (subtypes != null)
        {
            bgr((type*)*(int*)subtypes, tp, nm);
            subtypes = (typestp*)*(int*)((nint)subtypes + 4);
        }

        return 1;
    }

    public static type* bgp(type* self)
    {
        int super = *(int*)((nint)self + 48);
        return (type*)super;
    }

    public static sbyte* bhp(type* self)
    {
        *(int*)((nint)self + 64) = *(int*)((nint)self + 52);
        return bhq(self);
    }

    public static sbyte* bhq(type* self)
    {
        typestp* current = (typestp*)*(int*)((nint)self + 64);
        sbyte* name = null;
        if (current != null)
        {
            name = bho((type*)*(int*)current);
            *(int*)((nint)self + 64) = *(int*)((nint)current + 4);
        }

        return name;
    }

    public static sbyte* bhr(type* self)
    {
        freeTypeList((typestp*)*(int*)((nint)self + 68));
        *(int*)((nint)self + 68) = (int)subtypesOf(self, null);
        *(int*)((nint)self + 72) = *(int*)((nint)self + 68);
        return bhs(self);
    }

    public static sbyte* bhs(type* self)
    {
        typestp* current = (typestp*)*(int*)((nint)self + 72);
        sbyte* name = null;
        if (current != null)
        {
            name = bco(bhg(self), bho((type*)*(int*)current));
            *(int*)((nint)self + 72) = *(int*)((nint)current + 4);
        }

        return name;
    }

    // Puts every type below self, at any depth, in front of list.
    private static typestp* subtypesOf(type* self, typestp* list)
    {
        typestp* subtypes = (typestp*)*(int*)((nint)self + 52);
        while (subtypes != null)
        {
            list = subtypesOf((type*)*(int*)subtypes, makenewtypestp(list, (type*)*(int*)subtypes));
            subtypes = (typestp*)*(int*)((nint)subtypes + 4);
        }

        return list;
    }

    private static void freeTypeList(typestp* list)
    {
        while (list != null)
        {
            typestp* next = (typestp*)*(int*)((nint)list + 4);
            free((void*)list);
            list = next;
        }
    }

    public static void bgy(type* self, @object* o)
    {
        bnd(bhe(self), o);
        indextp* index = (indextp*)*(int*)((nint)self + 44);
        while (index != null)
        {
            bnd((table*)*(int*)((nint)index + 20), o);
            index = (indextp*)*(int*)((nint)index + 24);
        }
    }

    // A value set on an object moves the object to its new bucket of the property's index, if there is one.
    private static property_value* propertySet(@object* self, property_value* property, int done)
    {
        table* index = null;
        if (done != 0)
        {
            index = bhd(axe(self), bmn(property));
        }

        if (index != null)
        {
            bnd(index, self);
            indexInsert(index, self, property);
        }

        return done != 0 ? property : null;
    }

    public static property_value* bfp(@object* self, sbyte* name, int intval)
    {
        property_value* property = bfo(self, name);
        return propertySet(self, property, property != null ? bmd(property, intval) : 0);
    }

    public static property_value* bfp(@object* self, sbyte* name, float realval)
    {
        property_value* property = bfo(self, name);
        return propertySet(self, property, property != null ? bmf(property, realval) : 0);
    }

    public static property_value* bfp(@object* self, sbyte* name, sbyte* charval)
    {
        property_value* property = bfo(self, name);
        return propertySet(self, property, property != null ? bme(property, charval, bhg(axe(self))) : 0);
    }

    public static property_value* bfp(@object* self, sbyte* name, @object* refval)
    {
        property_value* property = bfo(self, name);
        return propertySet(self, property, property != null ? bmg(property, refval) : 0);
    }

    public static property_value* bfp(@object* self, sbyte* name, collection* setval)
    {
        property_value* property = bfo(self, name);
        return propertySet(self, property, property != null ? bmh(property, setval) : 0);
    }

    // The node that takes a new element: the head while the collection is empty, else a node added at its end.
    private static collection* collectionSlot(collection* self)
    {
        collection* slot = self;
        if (beo(self) == 0)
        {
            while (bfg(slot) != null)
            {
                slot = bfg(slot);
            }

            collection* added = bem((collection*)@new((uint)sizeof(collection)), bfa(self));
            beq(slot, added);
            slot = added;
        }

        *(int*)((nint)slot + 28) = 0;
        return slot;
    }

    public static int bep(collection* self, int iv)
    {
        *(int*)((nint)collectionSlot(self) + 16) = iv;
        return 1;
    }

    public static int bep(collection* self, float rv)
    {
        *(float*)((nint)collectionSlot(self) + 20) = rv;
        return 1;
    }

    public static int bep(collection* self, sbyte* cv)
    {
        *(int*)((nint)collectionSlot(self) + 8) = (int)cv;
        return 1;
    }

    public static int bep(collection* self, @object* o)
    {
        *(int*)((nint)collectionSlot(self) + 4) = (int)o;
        return 1;
    }

    public static int bep(collection* self, collection* sv)
    {
        *(int*)((nint)collectionSlot(self) + 12) = (int)sv;
        return 1;
    }

    // The object of a type, or of one of its subtypes, with that OID.
    public static @object* bdi(database* self, sbyte* tpnm, int oid)
    {
        type* objectType = bcn(self, tpnm);
        @object* found = null;
        if (objectType != null)
        {
            found = objectById(objectType, oid);
        }

        return found;
    }

    private static @object* objectById(type* self, int oid)
    {
        table* extent = bhe(self);
        linked_list* node = (linked_list*)(*(int*)((nint)extent + 8) + bmw(extent, oid) * 8);
        @object* found = null;
        while (node != null && found == null)
        {
            if (bqe(node) != null && bfi(bqe(node)) == oid)
            {
                found = bqe(node);
            }

            node = bqd(node);
        }

        typestp* subtypes = (typestp*)*(int*)((nint)self + 52);
        while (subtypes != null && found == null)
        {
            found = objectById((type*)*(int*)subtypes, oid);
            subtypes = (typestp*)*(int*)((nint)subtypes + 4);
        }

        return found;
    }

    // Appends text to an output buffer (text +0, write position +1024, length +1028, capacity +1032).
    public static void append(outputbuffer* self, sbyte* text)
    {
        int length = (int)strlen(text);
        int room = *(int*)((nint)self + 1032) - *(int*)((nint)self + 1028) - 1;
        if (length > room)
        {
            length = room;
        }

        memcpy((void*)*(int*)((nint)self + 1024), text, (uint)length);
        *(int*)((nint)self + 1024) = *(int*)((nint)self + 1024) + length;
        *(int*)((nint)self + 1028) = *(int*)((nint)self + 1028) + length;
        *(sbyte*)*(int*)((nint)self + 1024) = 0;
    }

    private static void append(outputbuffer* self, string text)
    {
        fixed (byte* bytes = System.Text.Encoding.UTF8.GetBytes(text + "\0"))
        {
            append(self, (sbyte*)bytes);
        }
    }

    // An object as "Type#OID" and its properties as name=value.
    public static void bfk(@object* self, outputbuffer* buf)
    {
        append(buf, bho(axe(self)));
        append(buf, "#" + bfi(self));
        property_value* property = (property_value*)*(int*)((nint)self + 4);
        while (property != null)
        {
            append(buf, cstr(" "u8));
            bml(property, buf, 2);
            property = bmo(property);
        }

        append(buf, cstr("\n"u8));
    }

    // A property's value as text (how 1), or as name=value (how 2); an object as its OID, a set as its elements.
    public static void bml(property_value* self, outputbuffer* buf, int how)
    {
        if (how == 2)
        {
            append(buf, bmn(self));
            append(buf, cstr("="u8));
        }

        switch (blw(self))
        {
            case 0:
                append(buf, blx(self).ToString(CultureInfo.InvariantCulture));
                break;
            case 1:
                append(buf, blz(self).ToString("0.00", CultureInfo.InvariantCulture));
                break;
            case 3:
                if (bly(self) != null)
                {
                    append(buf, bly(self));
                }

                break;
            case 4:
                if (bma(self) != null)
                {
                    append(buf, bfi(bma(self)).ToString(CultureInfo.InvariantCulture));
                }

                break;
            default:
                collection* element = bmb(self);
                while (element != null && beo(element) == 0)
                {
                    string text = bfa(element) == 0 ? bfb(element).ToString(CultureInfo.InvariantCulture)
                        : bfa(element) == 1 ? bfd(element).ToString("0.00", CultureInfo.InvariantCulture)
                        : bfa(element) == 3 ? new string(bfc(element))
                        : bfa(element) == 4 ? bfi(bfe(element)).ToString(CultureInfo.InvariantCulture) : "{}";
                    append(buf, element == bmb(self) ? text : ", " + text);
                    element = bfg(element);
                }

                break;
        }
    }
}
