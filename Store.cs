/*
 * Keeps an in-memory object database in which types form a tree under a root type. Each type has
 * an extent hash table holding its objects and may have indexes, which are hash tables keyed by a
 * property's value. newDatabase must prepare the database before newType or newObject is used. A
 * new type copies its supertype's properties and indexes, and a new object is filed in its type's
 * extent and every index. Setting a value moves the object between index buckets, and adding a
 * property to a type reaches all its existing objects and every subtype. Other helpers build
 * linked sets, walk subtypes with cursors stored in the type, find objects by OID down the type
 * tree and write objects as text into a bounded buffer.
 */
using System;
using System.Globalization;

internal unsafe partial class Module
{
    // A database: its name +0, OID counter +4, table size +8, root type +12, string table +96 (bucket count +0,
    // buckets +8), validation +1128, parser +1132, file name +2412, name text +2672. size > 0.
    public static database* newDatabase(database* self, sbyte* nm, int size)
    {
        // Zeroing first leaves every list, cursor and pointer null. It also keeps the last byte of
        // the fixed name field a terminator for the strncpy below.
        memset((void*)self, 0, (uint)sizeof(database));
        *(int*)((nint)self + 4) = 1;
        // This size sets the bucket count of every extent and index table made by newTable, and of
        // the string table.
        setTableSize(self, size);
        // The string table gets size buckets of 8 bytes each, the same layout as the other tables.
        stringtable* names = initStringTable((stringtable*)((nint)self + 96));
        *(int*)names = size;
        *(int*)((nint)names + 8) = (int)malloc((uint)(size * 8));
        // The root type has an empty name and no supertype; newType uses it when no supertype name
        // is given.
        initType(getRootType(self), self, cstr(""u8), null);
        setDatabase((validation*)((nint)self + 1128), self);
        setDatabase((parser*)((nint)self + 1132), self);
        strncpy((sbyte*)((nint)self + 2672), nm, 255u);
        setName(self, nm);
        return self;
    }

    /// <summary>
    /// A null string gives null; any other is passed to the database's string table, and that
    /// table's result is returned.
    /// </summary>
    public static sbyte* internString(database* self, sbyte* s)
    {
        sbyte* stored = null;
        if (s != null)
        {
            stored = internString((stringtable*)((nint)self + 96), s);
        }

        return stored;
    }

    /// <summary>
    /// An empty head takes a copy of st in place. Otherwise the list is walked until st matches or
    /// the last node is reached, and a new node with a copy of st is added only when st is absent.
    /// The node holding st is returned, so the same text is never stored twice.
    /// </summary>
    public static linked_stringlist* findOrAppend(linked_stringlist* self, sbyte* st)
    {
        linked_stringlist* entry = self;
        if (getText(entry) == null)
        {
            *(int*)((nint)entry + 4) = (int)strdup(st);
        }
        else
        {
            while (strcmp(getText(entry), st) != 0 && getNext(entry) != null)
            {
                entry = getNext(entry);
            }

            if (strcmp(getText(entry), st) != 0)
            {
                linked_stringlist* added = initLinkedStringList((linked_stringlist*)@new((uint)sizeof(linked_stringlist)));
                *(int*)((nint)added + 4) = (int)strdup(st);
                setNext(entry, added);
                entry = added;
            }
        }

        return entry;
    }

    // A type: its own object +4 (OID, properties +8, type +12), name +20, extent +40, indexes +44, supertype +48,
    // subtypes +52, database +56, subtype cursor +64, all-subtypes list +68 and cursor +72, property cursor +80.
    private static type* initType(type* self, database* db, sbyte* nm, type* super)
    {
        // Zeroing leaves the index list, subtype list and all cursors null.
        memset((void*)self, 0, (uint)sizeof(type));
        // The type's own object, at +4, has its type field point back to this type, and it holds
        // the property definitions that new objects copy.
        initObject((@object*)((nint)self + 4));
        *(int*)((nint)self + 12) = (int)self;
        // Names longer than 19 characters are cut; the zeroed last byte ends them.
        strncpy((sbyte*)((nint)self + 20), nm, 19u);
        *(int*)((nint)self + 40) = (int)newTable(db);
        *(int*)((nint)self + 48) = (int)super;
        setDatabase(self, db);
        return self;
    }

    /// <summary>
    /// The bucket count comes from the database's table size, and each bucket is 8 bytes, matching
    /// the addressing in tableInsert and objectById.
    /// </summary>
    private static table* newTable(database* db)
    {
        table* created = initTable((table*)@new((uint)sizeof(table)));
        *(int*)created = getTableSize(db);
        *(int*)((nint)created + 8) = (int)malloc((uint)(getTableSize(db) * 8));
        return created;
    }

    // Creates a type under the root (supernm null) or under another type; null when the name is taken or the
    // supertype unknown. It inherits the supertype's properties and indexes.
    public static type* newType(database* db, sbyte* nm, sbyte* supernm)
    {
        type* super = supernm == null ? getRootType(db) : findType(db, supernm);
        type* created = null;
        // A duplicate name or an unknown supertype gives null without allocating.
        if (super != null && findType(db, nm) == null)
        {
            created = initType((type*)@new((uint)sizeof(type)), db, nm, super);
            *(int*)((nint)super + 52) = (int)makenewtypestp((typestp*)*(int*)((nint)super + 52), created);
            property_value* inherited = getProperties(super);
            while (inherited != null)
            {
                // The new type has no objects or subtypes yet, so this only adds to its own
                // property list.
                addProperty(created, getKind(inherited), getName(inherited));
                inherited = getNext(inherited);
            }

            indextp* index = (indextp*)*(int*)((nint)super + 44);
            while (index != null)
            {
                // The index name is the text at the start of each indextp, and the next index is
                // at +24.
                buildIndex(created, (sbyte*)index);
                index = (indextp*)*(int*)((nint)index + 24);
            }
        }

        return created;
    }

    // Creates an instance of a type with its properties, in its type's extent and indexes; null for an unknown type.
    public static @object* newObject(database* db, sbyte* tpnm)
    {
        type* objectType = findType(db, tpnm);
        @object* created = null;
        if (objectType != null)
        {
            created = initObject((@object*)@new((uint)sizeof(@object)), objectType, db);
            property_value* property = getProperties(objectType);
            while (property != null)
            {
                // Each object gets fresh property values with the kinds and names of its type's
                // definitions, so objects never share values.
                addProperty(created, newProperty(getKind(property), getName(property), db));
                property = getNext(property);
            }

            // The extent bucket comes from the object's OID, which objectById relies on.
            tableInsert(getExtent(objectType), getBucket(getExtent(objectType), getOid(created)), created);
            indextp* index = (indextp*)*(int*)((nint)objectType + 44);
            while (index != null)
            {
                // Each index table, at +20 of its indextp, files the object under its value for
                // the property the index is named after.
                indexInsert((table*)*(int*)((nint)index + 20), created, findProperty(created, (sbyte*)index));
                index = (indextp*)*(int*)((nint)index + 24);
            }
        }

        return created;
    }

    // A set-valued property (kinds 5 to 9: sets of ints, reals, strings, objects, sets) starts with an empty set.
    private static property_value* newProperty(int tp, sbyte* nm, database* db)
    {
        property_value* created = initPropertyValue((property_value*)@new((uint)sizeof(property_value)), tp, nm, db);
        if (tp >= 5 && tp <= 9)
        {
            // Maps set kinds to element kinds: 5 to 0 (int), 6 to 1 (real), 7 to 3 (string), 8 to
            // 4 (object) and 9 to 5 (set). The empty set goes to +20.
            int element = tp == 5 ? 0 : tp == 6 ? 1 : tp == 7 ? 3 : tp == 8 ? 4 : 5;
            *(int*)((nint)created + 20) = (int)initCollection((collection*)@new((uint)sizeof(collection)), element);
        }

        return created;
    }

    private static void tableInsert(table* self, int bucket, @object* o)
    {
        // Bucket heads live inside the table's array. An empty head takes the object directly;
        // otherwise a new node goes right after the head, so a bucket is not kept in insertion
        // order.
        linked_list* head = (linked_list*)(*(int*)((nint)self + 8) + bucket * 8);
        if (isEmpty(head) != 0)
        {
            *(int*)((nint)head + 4) = (int)o;
        }
        else
        {
            linked_list* added = initLinkedList((linked_list*)@new((uint)sizeof(linked_list)), o);
            setNext(added, getNext(head));
            setNext(head, added);
        }
    }

    private static void indexInsert(table* index, @object* o, property_value* value)
    {
        int bucket = 0;
        // Kinds other than 0, 1, 3 and 4, such as sets, leave bucket 0, so all such objects share
        // it.
        switch (getKind(value))
        {
            case 0:
                bucket = getBucket(index, getIntValue(value));
                break;
            case 1:
                bucket = getBucket(index, getRealValue(value));
                break;
            case 3:
                bucket = getBucket(index, getStringValue(value));
                break;
            case 4:
                bucket = getBucket(index, getObjectValue(value));
                break;
        }

        tableInsert(index, bucket, o);
    }

    public static int addProperty(type* self, int tp, sbyte* nm)
    {
        database* db = getDatabase(self);
        // The definition on the type's own object is what objects created later copy.
        addProperty((@object*)((nint)self + 4), newProperty(tp, nm, db));
        query_stream* scan = (query_stream*)@new((uint)sizeof(query_stream));
        // Existing objects in the extent get the property too, walked with a temporary cursor that
        // is deleted afterwards.
        for (@object* o = firstInTable(getExtent(self), scan); o != null; o = nextInTable(getExtent(self), scan))
        {
            addProperty(o, newProperty(tp, nm, db));
        }

        delete((void*)scan);
        typestp* subtypes = (typestp*)*(int*)((nint)self + 52);
        while (subtypes != null)
        {
            // Recursing into each subtype reaches every descendant type and its objects. The
            // result is always 1.
            addProperty((type*)*(int*)subtypes, tp, nm);
            subtypes = (typestp*)*(int*)((nint)subtypes + 4);
        }

        return 1;
    }

    public static type* getSupertype(type* self)
    {
        int super = *(int*)((nint)self + 48);
        return (type*)super;
    }

    /// <summary>
    /// Resets the cursor at +64 to the start of the subtype list; nextSubtypeName then gives names
    /// in list order and null at the end.
    /// </summary>
    public static sbyte* firstSubtypeName(type* self)
    {
        *(int*)((nint)self + 64) = *(int*)((nint)self + 52);
        return nextSubtypeName(self);
    }

    public static sbyte* nextSubtypeName(type* self)
    {
        typestp* current = (typestp*)*(int*)((nint)self + 64);
        sbyte* name = null;
        if (current != null)
        {
            name = getName((type*)*(int*)current);
            *(int*)((nint)self + 64) = *(int*)((nint)current + 4);
        }

        return name;
    }

    public static sbyte* firstDescendantName(type* self)
    {
        // The earlier descendant list is freed and rebuilt on each first call, so types added
        // since are included.
        freeTypeList((typestp*)*(int*)((nint)self + 68));
        *(int*)((nint)self + 68) = (int)subtypesOf(self, null);
        *(int*)((nint)self + 72) = *(int*)((nint)self + 68);
        return nextDescendantName(self);
    }

    public static sbyte* nextDescendantName(type* self)
    {
        typestp* current = (typestp*)*(int*)((nint)self + 72);
        sbyte* name = null;
        if (current != null)
        {
            // Names are returned through the database's string table.
            name = internString(getDatabase(self), getName((type*)*(int*)current));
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
            // The child is added before recursing into it, and the recursion reaches descendants
            // at every depth.
            list = subtypesOf((type*)*(int*)subtypes, makenewtypestp(list, (type*)*(int*)subtypes));
            subtypes = (typestp*)*(int*)((nint)subtypes + 4);
        }

        return list;
    }

    private static void freeTypeList(typestp* list)
    {
        while (list != null)
        {
            // The next pointer is read before the node is freed; only list nodes are freed, not
            // the types.
            typestp* next = (typestp*)*(int*)((nint)list + 4);
            free((void*)list);
            list = next;
        }
    }

    public static void removeObject(type* self, @object* o)
    {
        // The object is removed from the extent and from every index table of the type.
        removeObject(getExtent(self), o);
        indextp* index = (indextp*)*(int*)((nint)self + 44);
        while (index != null)
        {
            removeObject((table*)*(int*)((nint)index + 20), o);
            index = (indextp*)*(int*)((nint)index + 24);
        }
    }

    // A value set on an object moves the object to its new bucket of the property's index, if there is one.
    private static property_value* propertySet(@object* self, property_value* property, int done)
    {
        table* index = null;
        if (done != 0)
        {
            // The index is looked up only when the setter reported success.
            index = findIndex(getType(self), getName(property));
        }

        if (index != null)
        {
            // Removing and then reinserting files the object under the bucket for its new value.
            removeObject(index, self);
            indexInsert(index, self, property);
        }

        // Null means either no property of that name or a setter that returned 0.
        return done != 0 ? property : null;
    }

    public static property_value* setPropertyValue(@object* self, sbyte* name, int intval)
    {
        property_value* property = findProperty(self, name);
        // A missing property name skips the setter and passes 0 as done.
        return propertySet(self, property, property != null ? setIntValue(property, intval) : 0);
    }

    public static property_value* setPropertyValue(@object* self, sbyte* name, float realval)
    {
        property_value* property = findProperty(self, name);
        return propertySet(self, property, property != null ? setRealValue(property, realval) : 0);
    }

    public static property_value* setPropertyValue(@object* self, sbyte* name, sbyte* charval)
    {
        property_value* property = findProperty(self, name);
        // The string setter also receives the database of the object's type.
        return propertySet(self, property, property != null ? setStringValue(property, charval, getDatabase(getType(self))) : 0);
    }

    public static property_value* setPropertyValue(@object* self, sbyte* name, @object* refval)
    {
        property_value* property = findProperty(self, name);
        return propertySet(self, property, property != null ? setObjectValue(property, refval) : 0);
    }

    public static property_value* setPropertyValue(@object* self, sbyte* name, collection* setval)
    {
        property_value* property = findProperty(self, name);
        return propertySet(self, property, property != null ? setSetValue(property, setval) : 0);
    }

    // The node that takes a new element: the head while the collection is empty, else a node added at its end.
    private static collection* collectionSlot(collection* self)
    {
        collection* slot = self;
        // While empty, the head takes the element; otherwise a node of the same element kind is
        // added after the last one.
        if (isEmpty(self) == 0)
        {
            while (getNext(slot) != null)
            {
                slot = getNext(slot);
            }

            collection* added = initCollection((collection*)@new((uint)sizeof(collection)), getKind(self));
            setNextIfUnset(slot, added);
            slot = added;
        }

        *(int*)((nint)slot + 28) = 0;
        return slot;
    }

    /// <summary>
    /// Each overload writes one field of the slot: int at +16, real at +20, string pointer at +8,
    /// object at +4 and set at +12. Each returns 1.
    /// </summary>
    public static int addElement(collection* self, int iv)
    {
        *(int*)((nint)collectionSlot(self) + 16) = iv;
        return 1;
    }

    public static int addElement(collection* self, float rv)
    {
        *(float*)((nint)collectionSlot(self) + 20) = rv;
        return 1;
    }

    public static int addElement(collection* self, sbyte* cv)
    {
        *(int*)((nint)collectionSlot(self) + 8) = (int)cv;
        return 1;
    }

    public static int addElement(collection* self, @object* o)
    {
        *(int*)((nint)collectionSlot(self) + 4) = (int)o;
        return 1;
    }

    public static int addElement(collection* self, collection* sv)
    {
        *(int*)((nint)collectionSlot(self) + 12) = (int)sv;
        return 1;
    }

    // The object of a type, or of one of its subtypes, with that OID.
    public static @object* findObjectByOid(database* self, sbyte* tpnm, int oid)
    {
        type* objectType = findType(self, tpnm);
        @object* found = null;
        if (objectType != null)
        {
            found = objectById(objectType, oid);
        }

        return found;
    }

    private static @object* objectById(type* self, int oid)
    {
        table* extent = getExtent(self);
        // Only the bucket for this OID is searched; a head with no object is skipped.
        linked_list* node = (linked_list*)(*(int*)((nint)extent + 8) + getBucket(extent, oid) * 8);
        @object* found = null;
        while (node != null && found == null)
        {
            if (getObject(node) != null && getOid(getObject(node)) == oid)
            {
                found = getObject(node);
            }

            node = getNext(node);
        }

        // Subtypes are searched, each recursively, only if this type's extent lacks the OID.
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
        // One byte is reserved for the terminator. With capacity 10 and length 7, room is 2, so
        // "abc" adds only "ab".
        int room = *(int*)((nint)self + 1032) - *(int*)((nint)self + 1028) - 1;
        if (length > room)
        {
            length = room;
        }

        // Text is copied at the write position, then the position and length both advance by the
        // count written.
        memcpy((void*)*(int*)((nint)self + 1024), text, (uint)length);
        *(int*)((nint)self + 1024) = *(int*)((nint)self + 1024) + length;
        *(int*)((nint)self + 1028) = *(int*)((nint)self + 1028) + length;
        *(sbyte*)*(int*)((nint)self + 1024) = 0;
    }

    private static void append(outputbuffer* self, string text)
    {
        // The string is converted to UTF-8 with a terminator and pinned during the call.
        fixed (byte* bytes = System.Text.Encoding.UTF8.GetBytes(text + "\0"))
        {
            append(self, (sbyte*)bytes);
        }
    }

    // An object as "Type#OID" and its properties as name=value.
    public static void writeToBuffer(@object* self, outputbuffer* buf)
    {
        // An object of type Item with OID 7 and price 3.5 is written as "Item#7 price=3.50"
        // followed by a newline.
        append(buf, getName(getType(self)));
        append(buf, "#" + getOid(self));
        property_value* property = (property_value*)*(int*)((nint)self + 4);
        while (property != null)
        {
            append(buf, cstr(" "u8));
            writeToBuffer(property, buf, 2);
            property = getNext(property);
        }

        append(buf, cstr("\n"u8));
    }

    // A property's value as text (how 1), or as name=value (how 2); an object as its OID, a set as its elements.
    public static void writeToBuffer(property_value* self, outputbuffer* buf, int how)
    {
        if (how == 2)
        {
            append(buf, getName(self));
            append(buf, cstr("="u8));
        }

        switch (getKind(self))
        {
            case 0:
                // The invariant culture makes the decimal point always '.', and reals always show
                // two decimals.
                append(buf, getIntValue(self).ToString(CultureInfo.InvariantCulture));
                break;
            case 1:
                append(buf, getRealValue(self).ToString("0.00", CultureInfo.InvariantCulture));
                break;
            case 3:
                if (getStringValue(self) != null)
                {
                    append(buf, getStringValue(self));
                }

                break;
            // A reference is written as the referenced object's OID; a null reference writes
            // nothing.
            case 4:
                if (getObjectValue(self) != null)
                {
                    append(buf, getOid(getObjectValue(self)).ToString(CultureInfo.InvariantCulture));
                }

                break;
            default:
                // The default case covers sets. Elements are written until the first empty node,
                // with ", " before all but the head, and a set element is written as "{}".
                collection* element = getSetValue(self);
                while (element != null && isEmpty(element) == 0)
                {
                    string text = getKind(element) == 0 ? getIntValue(element).ToString(CultureInfo.InvariantCulture)
                        : getKind(element) == 1 ? getRealValue(element).ToString("0.00", CultureInfo.InvariantCulture)
                        : getKind(element) == 3 ? new string(getStringValue(element))
                        : getKind(element) == 4 ? getOid(getObjectValue(element)).ToString(CultureInfo.InvariantCulture) : "{}";
                    append(buf, element == getSetValue(self) ? text : ", " + text);
                    element = getNext(element);
                }

                break;
        }
    }
}
