using System;

internal unsafe partial class Module
{
    public static sbyte* bco(database* self, sbyte* s)
    {
        throw new NotImplementedException("bco");
    }

    public static linked_stringlist* bnj(linked_stringlist* self, sbyte* st)
    {
        throw new NotImplementedException("bnj");
    }

    public static int bgr(type* self, int tp, sbyte* nm)
    {
        throw new NotImplementedException("bgr");
    }

    public static type* bgp(type* self)
    {
        throw new NotImplementedException("bgp");
    }

    public static sbyte* bhp(type* self)
    {
        throw new NotImplementedException("bhp");
    }

    public static sbyte* bhq(type* self)
    {
        throw new NotImplementedException("bhq");
    }

    public static sbyte* bhr(type* self)
    {
        throw new NotImplementedException("bhr");
    }

    public static sbyte* bhs(type* self)
    {
        throw new NotImplementedException("bhs");
    }

    public static void bgy(type* self, @object* o)
    {
        throw new NotImplementedException("bgy");
    }

    public static property_value* bfp(@object* self, sbyte* name, int intval)
    {
        throw new NotImplementedException("bfp");
    }

    public static property_value* bfp(@object* self, sbyte* name, float realval)
    {
        throw new NotImplementedException("bfp");
    }

    public static property_value* bfp(@object* self, sbyte* name, sbyte* charval)
    {
        throw new NotImplementedException("bfp");
    }

    public static property_value* bfp(@object* self, sbyte* name, @object* refval)
    {
        throw new NotImplementedException("bfp");
    }

    public static property_value* bfp(@object* self, sbyte* name, collection* setval)
    {
        throw new NotImplementedException("bfp");
    }

    public static int bep(collection* self, int iv)
    {
        throw new NotImplementedException("bep");
    }

    public static int bep(collection* self, float rv)
    {
        throw new NotImplementedException("bep");
    }

    public static int bep(collection* self, sbyte* cv)
    {
        throw new NotImplementedException("bep");
    }

    public static int bep(collection* self, @object* o)
    {
        throw new NotImplementedException("bep");
    }

    public static int bep(collection* self, collection* sv)
    {
        throw new NotImplementedException("bep");
    }

    public static @object* bdi(database* self, sbyte* tpnm, int oid)
    {
        throw new NotImplementedException("bdi");
    }

    public static void bfk(@object* self, outputbuffer* buf)
    {
        throw new NotImplementedException("bfk");
    }

    public static void bml(property_value* self, outputbuffer* buf, int how)
    {
        throw new NotImplementedException("bml");
    }
}
