/*
 * Answers queries over a type's objects, subtypes included. openQuery sets up a query stream with
 * an optional condition and starts it. nextObject then pulls objects one table at a time, moving
 * along the list of types when a table runs out. narrowQuery wraps a stream in a select stream
 * that tests each object of the wrapped stream against a further condition, and the operator
 * helpers decide whether a value meets it. findIndex, addEmptyIndex and fillIndex keep
 * per-property index tables on a type.
 */
using System;

internal unsafe partial class Module
{
    // A query stream walks the extent list of a type and its subtypes (+24 start, +28 last, +32 current),
    // one table at a time: the type's extent, or for "=" the bucket of the value in the property's index.
    // Its condition: value kind +40 (-1 none), property +44, value +48..+64 by kind, operator +68.
    private static query_stream* newStream(query_stream* self, type* t, sbyte* prop, sbyte* op, int kind)
    {
        setCurrentType(self, t);
        setPropertyName(self, prop);
        setOperator(self, op);
        // The property is looked up on the object at +4 of the type. A set-valued property makes
        // the stream's kind that set kind whatever value kind was given, so such a condition is
        // matched through nextSetMatch.
        property_value* property = prop != null ? findProperty((@object*)((nint)t + 4), prop) : null;
        setValueKind(self, property != null && getKind(property) >= 5 ? getKind(property) : kind);
        return self;
    }

    private static query_stream* streamStart(query_stream* self)
    {
        // The list holds the subtypes of the type and the type itself. Its last element is found
        // by following the next links at +4, so nextObject can tell when the final type is
        // reached.
        typestp* last = makenewtypestp(subtypesOf(getCurrentType(self), null), getCurrentType(self));
        setExtentList(self, last);
        while (*(int*)((nint)last + 4) != 0)
        {
            last = (typestp*)*(int*)((nint)last + 4);
        }

        setExtentListEnd(self, last);
        // openCurrentTable chooses the first type's table, which streamUnindexed replaces for any
        // comparison other than '='.
        openCurrentTable(self);
        streamUnindexed(self);
        return self;
    }

    // An index only answers "=": any other operator scans the whole extent.
    private static void streamUnindexed(query_stream* self)
    {
        // No operator or "=" keeps the table openCurrentTable chose. "<", "like" and the rest
        // switch to the current type's full extent and begin a scan of it.
        if (getOperator(self) != null && strcmp(getOperator(self), cstr("="u8)) != 0)
        {
            setCurrentTable(self, getExtent(getCurrentType(self)));
            beginScan(getCurrentTable(self), -3, self);
        }
    }

    // Takes the first element of a set as the value a set-valued condition looks for.
    private static void streamValue(query_stream* self, collection* s)
    {
        setSetValue(self, s);
        // A null or empty set leaves the scalar values as they were.
        if (s != null && isEmpty(s) == 0)
        {
            setIntValue(self, getIntValue(s));
            setRealValue(self, getRealValue(s));
            setStringValue(self, getStringValue(s));
            setObjectValue(self, getObjectValue(s));
        }
    }

    public static query_stream* openQuery(type* self)
    {
        // Kind -1 means no condition: every object of the type and its subtypes.
        return streamStart(newStream((query_stream*)@new((uint)sizeof(query_stream)), self, null, null, -1));
    }

    public static query_stream* openQuery(type* self, sbyte* prop, sbyte* op, float f)
    {
        query_stream* stream = newStream((query_stream*)@new((uint)sizeof(query_stream)), self, prop, op, 1);
        setRealValue(stream, f);
        return streamStart(stream);
    }

    public static query_stream* openQuery(type* self, sbyte* prop, sbyte* ch)
    {
        // No operator means equality.
        return openQuery(self, prop, null, ch);
    }

    public static query_stream* openQuery(type* self, sbyte* prop, sbyte* op, sbyte* ch)
    {
        query_stream* stream = newStream((query_stream*)@new((uint)sizeof(query_stream)), self, prop, op, 3);
        setStringValue(stream, ch);
        return streamStart(stream);
    }

    public static query_stream* openQuery(type* self, sbyte* prop, @object* o)
    {
        // Reference conditions take no operator, so only the same object matches.
        query_stream* stream = newStream((query_stream*)@new((uint)sizeof(query_stream)), self, prop, null, 4);
        setObjectValue(stream, o);
        return streamStart(stream);
    }

    public static query_stream* openQuery(type* self, sbyte* prop, collection* s)
    {
        query_stream* stream = newStream((query_stream*)@new((uint)sizeof(query_stream)), self, prop, null, 5);
        streamValue(stream, s);
        return streamStart(stream);
    }

    // The stream's next object, or null at its end.
    public static @object* nextObject(query_stream* self)
    {
        @object* found;
        do
        {
            // Kind -1 scans the tables directly, and the other kinds leave matching to the
            // next...Match methods. The loop retries while nothing is found and the current type
            // is set and is not the last, so types without matches are skipped; an empty result at
            // the last type is the stream's end.
            switch (getValueKind(self))
            {
                case -1:
                    found = scanNext(getCurrentTable(self), self);
                    // When a table runs out and the current type is not the last, the stream moves
                    // on and scans the next table at once.
                    if (found == null && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
                    {
                        moveToNextType(self, (type*)null);
                        found = scanNext(getCurrentTable(self), self);
                    }

                    break;
                case 0:
                    found = nextIntMatch(self, getIntValue(self));
                    break;
                case 1:
                    found = nextRealMatch(self, getRealValue(self));
                    break;
                case 3:
                    found = nextStringMatch(self, getStringValue(self));
                    break;
                case 4:
                    found = nextReferenceMatch(self, getObjectValue(self));
                    break;
                default:
                    found = nextSetMatch(self);
                    break;
            }
        }
        while (found == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28));

        return found;
    }

    public static table* findIndex(type* self, sbyte* prop)
    {
        // Indexes form a list starting at +44: the name in the first 20 bytes, the table at +20,
        // the next index at +24. A null property returns the first index's table, whatever its
        // property.
        indextp* index = (indextp*)*(int*)((nint)self + 44);
        while (index != null && (prop == null || strncmp((sbyte*)index, prop, 20u) != 0))
        {
            index = (indextp*)*(int*)((nint)index + 24);
        }

        // null when no index exists for the property.
        return index != null ? (table*)*(int*)((nint)index + 20) : null;
    }

    public static table* addEmptyIndex(type* self, sbyte* prop)
    {
        indextp* index = (indextp*)malloc((uint)sizeof(indextp));
        // The name keeps at most 19 characters. The new index goes to the front of the list, with
        // an empty table from the type's database.
        strncpy((sbyte*)index, prop, 19u);
        *(int*)((nint)index + 20) = (int)newTable(getDatabase(self));
        *(int*)((nint)index + 24) = *(int*)((nint)self + 44);
        *(int*)((nint)self + 44) = (int)index;
        return (table*)*(int*)((nint)index + 20);
    }

    public static int fillIndex(type* self, sbyte* prop, table* index)
    {
        query_stream* scan = (query_stream*)@new((uint)sizeof(query_stream));
        // Only the type's own extent is scanned, not its subtypes. Each object goes into the index
        // under its value of the property, which is null when it has none.
        for (@object* o = firstInTable(getExtent(self), scan); o != null; o = nextInTable(getExtent(self), scan))
        {
            indexInsert(index, o, findProperty(o, prop));
        }

        delete((void*)scan);
        // Always reports 1.
        return 1;
    }

    // Moves a stream on to the next type of its extent list and opens that type's table.
    public static int moveToNextType(query_stream* self, type* t)
    {
        // The start at +24 is saved across setExtentList and restored, keeping the head from which
        // destroyQueryStream frees the list.
        int start = *(int*)((nint)self + 24);
        // The next type comes from the current element at +32; nextObject only moves on while the
        // current type is not the last.
        typestp* next = (typestp*)*(int*)(*(int*)((nint)self + 32) + 4);
        setExtentList(self, next);
        setCurrentType(self, (type*)*(int*)next);
        openCurrentTable(self);
        *(int*)((nint)self + 24) = start;
        // Reapplies the full-extent scan for a non-"=" operator on the new type.
        streamUnindexed(self);
        return 1;
    }

    public static int moveToNextType(query_stream* self, int inval, type* t)
    {
        return moveToNextType(self, t);
    }

    public static int moveToNextType(query_stream* self, float realval, type* t)
    {
        return moveToNextType(self, t);
    }

    public static int moveToNextType(query_stream* self, sbyte* charstringval, type* t)
    {
        return moveToNextType(self, t);
    }

    public static int moveToNextType(query_stream* self, @object* objval, type* t)
    {
        return moveToNextType(self, t);
    }

    // Operators: = (also no operator), !=, <, >, <=, >=; for strings also "like", a case-blind substring.
    private static int compare(sbyte* op, int order)
    {
        // order is the sign of a comparison. An operator not listed here, "like" included, never
        // holds.
        int holds = 0;
        if (op == null || strcmp(op, cstr("="u8)) == 0)
        {
            holds = order == 0 ? 1 : 0;
        }
        else if (strcmp(op, cstr("!="u8)) == 0)
        {
            holds = order != 0 ? 1 : 0;
        }
        else if (strcmp(op, cstr("<"u8)) == 0)
        {
            holds = order < 0 ? 1 : 0;
        }
        else if (strcmp(op, cstr(">"u8)) == 0)
        {
            holds = order > 0 ? 1 : 0;
        }
        else if (strcmp(op, cstr("<="u8)) == 0)
        {
            holds = order <= 0 ? 1 : 0;
        }
        else if (strcmp(op, cstr(">="u8)) == 0)
        {
            holds = order >= 0 ? 1 : 0;
        }

        return holds;
    }

    public static int isOperatorSatisfied(query_stream* self, sbyte* op, int a, int b)
    {
        // In selects, a is the object's value and b the condition's, so "<" holds when the
        // property is below the given value: a=3 and b=5 give order -1, and "<" gives 1.
        return compare(op, a < b ? -1 : a > b ? 1 : 0);
    }

    public static int isOperatorSatisfied(query_stream* self, sbyte* op, float a, float b)
    {
        return compare(op, a < b ? -1 : a > b ? 1 : 0);
    }

    public static int isOperatorSatisfied(query_stream* self, sbyte* op, sbyte* a, sbyte* b)
    {
        // A null string counts as empty, so a missing string equals "" under "=".
        a = a != null ? a : cstr(""u8);
        b = b != null ? b : cstr(""u8);
        // "like" goes to isLike; every other operator compares by strcmp.
        return op != null && strcmp(op, cstr("like"u8)) == 0 ? isLike(self, a, b) : compare(op, strcmp(a, b));
    }

    public static sbyte* getOperator(query_stream* self)
    {
        int op = *(int*)((nint)self + 68);
        return (sbyte*)op;
    }

    public static void destroyQueryStream(query_stream* self)
    {
        // Frees the extent list from its head at +24.
        freeTypeList((typestp*)*(int*)((nint)self + 24));
    }

    // A select stream narrows the query stream at +72 to the objects that also meet its own condition.
    private static select_stream* newSelect(query_stream* qst, sbyte* prop, sbyte* op, int kind)
    {
        // A select stream begins with a query stream's layout, set up by newStream but never
        // started, so its objects come only from the stream at +72.
        select_stream* stream = (select_stream*)@new((uint)sizeof(select_stream));
        newStream((query_stream*)stream, getCurrentType(qst), prop, op, kind);
        *(int*)((nint)stream + 72) = (int)qst;
        return stream;
    }

    public static select_stream* narrowQuery(query_stream* self, sbyte* prop, sbyte* op, int i)
    {
        select_stream* stream = newSelect(self, prop, op, 0);
        setIntValue((query_stream*)stream, i);
        return stream;
    }

    public static select_stream* narrowQuery(query_stream* self, sbyte* prop, sbyte* op, float f)
    {
        select_stream* stream = newSelect(self, prop, op, 1);
        setRealValue((query_stream*)stream, f);
        return stream;
    }

    public static select_stream* narrowQuery(query_stream* self, sbyte* prop, sbyte* ch)
    {
        // Equality only, with no operator.
        select_stream* stream = newSelect(self, prop, null, 3);
        setStringValue((query_stream*)stream, ch);
        return stream;
    }

    public static select_stream* narrowQuery(query_stream* self, sbyte* prop, @object* o)
    {
        select_stream* stream = newSelect(self, prop, null, 4);
        setObjectValue((query_stream*)stream, o);
        return stream;
    }

    public static select_stream* narrowQuery(query_stream* self, sbyte* prop, collection* s)
    {
        select_stream* stream = newSelect(self, prop, null, 5);
        streamValue((query_stream*)stream, s);
        return stream;
    }

    // The select stream's next object, or null at its end.
    public static @object* nextSelected(select_stream* self)
    {
        query_stream* condition = (query_stream*)self;
        // Objects of the wrapped stream are tested in order, and one without the property never
        // passes.
        @object* found = nextObject((query_stream*)*(int*)((nint)self + 72));
        while (found != null && selects(condition, findProperty(found, getPropertyName(condition))) == 0)
        {
            found = nextObject((query_stream*)*(int*)((nint)self + 72));
        }

        return found;
    }

    private static int selects(query_stream* condition, property_value* property)
    {
        int holds = 0;
        if (property != null)
        {
            switch (getValueKind(condition))
            {
                case 0:
                    holds = isOperatorSatisfied(condition, getOperator(condition), getIntValue(property), getIntValue(condition));
                    break;
                case 1:
                    holds = isOperatorSatisfied(condition, getOperator(condition), getRealValue(property), getRealValue(condition));
                    break;
                case 3:
                    holds = isOperatorSatisfied(condition, getOperator(condition), getStringValue(property), getStringValue(condition));
                    break;
                case 4:
                    // Reference conditions compare object identity and ignore the operator.
                    holds = getObjectValue(property) == getObjectValue(condition) ? 1 : 0;
                    break;
                default:
                    // A set condition holds when the property's set contains the condition's value
                    // at least once.
                    holds = countValueInSet(condition, getSetValue(property)) > 0 ? 1 : 0;
                    break;
            }
        }

        return holds;
    }

    // Select and semi-join streams own the stream they were made over (+72).
    public static void destroySelectStream(select_stream* self)
    {
        // Deleting a select stream deletes the stream it wraps, so a chain of narrowings is freed
        // from its outermost stream and the inner streams must not be deleted separately.
        deleteQueryStream((query_stream*)*(int*)((nint)self + 72), 1u);
    }

    public static void destroySemiJoinStream(semi_join_stream* self)
    {
        // Same ownership as a select stream: the stream at +72 is deleted with it.
        deleteQueryStream((query_stream*)*(int*)((nint)self + 72), 1u);
    }
}
