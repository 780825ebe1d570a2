using System;

internal unsafe partial class Module
{
    // A query stream walks the extent list of a type and its subtypes (+24 start, +28 last, +32 current),
    // one table at a time: the type's extent, or for "=" the bucket of the value in the property's index.
    // Its condition: value kind +40 (-1 none), property +44, value +48..+64 by kind, operator +68.
    private static query_stream* newStream(query_stream* self, type* t, sbyte* prop, sbyte* op, int kind)
    {
        bkl(self, t);
        bkq(self, prop);
        bkg(self, op);
        property_value* property = prop != null ? bfo((@object*)((nint)t + 4), prop) : null;
        bkp(self, property != null && blw(property) >= 5 ? blw(property) : kind);
        return self;
    }

    private static query_stream* streamStart(query_stream* self)
    {
        typestp* last = makenewtypestp(subtypesOf(blb(self), null), blb(self));
        bkn(self, last);
        while (*(int*)((nint)last + 4) != 0)
        {
            last = (typestp*)*(int*)((nint)last + 4);
        }

        bko(self, last);
        bkd(self);
        streamUnindexed(self);
        return self;
    }

    // An index only answers "=": any other operator scans the whole extent.
    private static void streamUnindexed(query_stream* self)
    {
        if (bkw(self) != null && strcmp(bkw(self), cstr("="u8)) != 0)
        {
            bkm(self, bhe(blb(self)));
            bmz(blc(self), -3, self);
        }
    }

    // Takes the first element of a set as the value a set-valued condition looks for.
    private static void streamValue(query_stream* self, collection* s)
    {
        bkv(self, s);
        if (s != null && beo(s) == 0)
        {
            bkr(self, bfb(s));
            bks(self, bfd(s));
            bkt(self, bfc(s));
            bku(self, bfe(s));
        }
    }

    public static query_stream* bhk(type* self)
    {
        return streamStart(newStream((query_stream*)@new((uint)sizeof(query_stream)), self, null, null, -1));
    }

    public static query_stream* bhk(type* self, sbyte* prop, sbyte* op, float f)
    {
        query_stream* stream = newStream((query_stream*)@new((uint)sizeof(query_stream)), self, prop, op, 1);
        bks(stream, f);
        return streamStart(stream);
    }

    public static query_stream* bhk(type* self, sbyte* prop, sbyte* ch)
    {
        return bhk(self, prop, null, ch);
    }

    public static query_stream* bhk(type* self, sbyte* prop, sbyte* op, sbyte* ch)
    {
        query_stream* stream = newStream((query_stream*)@new((uint)sizeof(query_stream)), self, prop, op, 3);
        bkt(stream, ch);
        return streamStart(stream);
    }

    public static query_stream* bhk(type* self, sbyte* prop, @object* o)
    {
        query_stream* stream = newStream((query_stream*)@new((uint)sizeof(query_stream)), self, prop, null, 4);
        bku(stream, o);
        return streamStart(stream);
    }

    public static query_stream* bhk(type* self, sbyte* prop, collection* s)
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
            switch (blj(self))
            {
                case -1:
                    found = bna(blc(self), self);
                    if (found == null && *(int*)((nint)self + 32) != *(int*)((nint)self + 28))
                    {
                        bll(self, (type*)null);
                        found = bna(blc(self), self);
                    }

                    break;
                case 0:
                    found = blp(self, ble(self));
                    break;
                case 1:
                    found = blq(self, blf(self));
                    break;
                case 3:
                    found = blr(self, blg(self));
                    break;
                case 4:
                    found = bls(self, blh(self));
                    break;
                default:
                    found = blt(self);
                    break;
            }
        }
        while (found == null && *(int*)((nint)self + 32) != 0 && *(int*)((nint)self + 32) != *(int*)((nint)self + 28));

        return found;
    }

    public static table* bhd(type* self, sbyte* prop)
    {
        indextp* index = (indextp*)*(int*)((nint)self + 44);
        while (index != null && (prop == null || strncmp((sbyte*)index, prop, 20u) != 0))
        {
            index = (indextp*)*(int*)((nint)index + 24);
        }

        return index != null ? (table*)*(int*)((nint)index + 20) : null;
    }

    public static table* bgt(type* self, sbyte* prop)
    {
        indextp* index = (indextp*)malloc((uint)sizeof(indextp));
        strncpy((sbyte*)index, prop, 19u);
        *(int*)((nint)index + 20) = (int)newTable(bhg(self));
        *(int*)((nint)index + 24) = *(int*)((nint)self + 44);
        *(int*)((nint)self + 44) = (int)index;
        return (table*)*(int*)((nint)index + 20);
    }

    public static int bgu(type* self, sbyte* prop, table* index)
    {
        query_stream* scan = (query_stream*)@new((uint)sizeof(query_stream));
        for (@object* o = bnb(bhe(self), scan); o != null; o = bnc(bhe(self), scan))
        {
            indexInsert(index, o, bfo(o, prop));
        }

        delete((void*)scan);
        return 1;
    }

    // Moves a stream on to the next type of its extent list and opens that type's table.
    public static int bll(query_stream* self, type* t)
    {
        int start = *(int*)((nint)self + 24);
        typestp* next = (typestp*)*(int*)(*(int*)((nint)self + 32) + 4);
        bkn(self, next);
        bkl(self, (type*)*(int*)next);
        bkd(self);
        *(int*)((nint)self + 24) = start;
        streamUnindexed(self);
        return 1;
    }

    public static int bll(query_stream* self, int inval, type* t)
    {
        return bll(self, t);
    }

    public static int bll(query_stream* self, float realval, type* t)
    {
        return bll(self, t);
    }

    public static int bll(query_stream* self, sbyte* charstringval, type* t)
    {
        return bll(self, t);
    }

    public static int bll(query_stream* self, @object* objval, type* t)
    {
        return bll(self, t);
    }

    // Operators: = (also no operator), !=, <, >, <=, >=; for strings also "like", a case-blind substring.
    private static int compare(sbyte* op, int order)
    {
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

    public static int blo(query_stream* self, sbyte* op, int a, int b)
    {
        return compare(op, a < b ? -1 : a > b ? 1 : 0);
    }

    public static int blo(query_stream* self, sbyte* op, float a, float b)
    {
        return compare(op, a < b ? -1 : a > b ? 1 : 0);
    }

    public static int blo(query_stream* self, sbyte* op, sbyte* a, sbyte* b)
    {
        a = a != null ? a : cstr(""u8);
        b = b != null ? b : cstr(""u8);
        return op != null && strcmp(op, cstr("like"u8)) == 0 ? blv(self, a, b) : compare(op, strcmp(a, b));
    }

    public static sbyte* bkw(query_stream* self)
    {
        int op = *(int*)((nint)self + 68);
        return (sbyte*)op;
    }

    public static void bge(query_stream* self)
    {
        freeTypeList((typestp*)*(int*)((nint)self + 24));
    }

    // A select stream narrows the query stream at +72 to the objects that also meet its own condition.
    private static select_stream* newSelect(query_stream* qst, sbyte* prop, sbyte* op, int kind)
    {
        select_stream* stream = (select_stream*)@new((uint)sizeof(select_stream));
        newStream((query_stream*)stream, blb(qst), prop, op, kind);
        *(int*)((nint)stream + 72) = (int)qst;
        return stream;
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, sbyte* op, int i)
    {
        select_stream* stream = newSelect(self, prop, op, 0);
        bkr((query_stream*)stream, i);
        return stream;
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, sbyte* op, float f)
    {
        select_stream* stream = newSelect(self, prop, op, 1);
        bks((query_stream*)stream, f);
        return stream;
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, sbyte* ch)
    {
        select_stream* stream = newSelect(self, prop, null, 3);
        bkt((query_stream*)stream, ch);
        return stream;
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, @object* o)
    {
        select_stream* stream = newSelect(self, prop, null, 4);
        bku((query_stream*)stream, o);
        return stream;
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, collection* s)
    {
        select_stream* stream = newSelect(self, prop, null, 5);
        streamValue((query_stream*)stream, s);
        return stream;
    }

    // The select stream's next object, or null at its end.
    public static @object* nextSelected(select_stream* self)
    {
        query_stream* condition = (query_stream*)self;
        @object* found = nextObject((query_stream*)*(int*)((nint)self + 72));
        while (found != null && selects(condition, bfo(found, bld(condition))) == 0)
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
            switch (blj(condition))
            {
                case 0:
                    holds = blo(condition, bkw(condition), blx(property), ble(condition));
                    break;
                case 1:
                    holds = blo(condition, bkw(condition), blz(property), blf(condition));
                    break;
                case 3:
                    holds = blo(condition, bkw(condition), bly(property), blg(condition));
                    break;
                case 4:
                    holds = bma(property) == blh(condition) ? 1 : 0;
                    break;
                default:
                    holds = blm(condition, bmb(property)) > 0 ? 1 : 0;
                    break;
            }
        }

        return holds;
    }

    // Select and semi-join streams own the stream they were made over (+72).
    public static void bpd(select_stream* self)
    {
        bkc((query_stream*)*(int*)((nint)self + 72), 1u);
    }

    public static void bpo(semi_join_stream* self)
    {
        bkc((query_stream*)*(int*)((nint)self + 72), 1u);
    }
}
