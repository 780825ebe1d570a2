using System;

internal unsafe partial class Module
{
    public static int bal(Validation* self, sbyte c)
    {
        throw new NotImplementedException("bal");
    }

    public static void bay(Validation* self, sbyte* nm)
    {
        throw new NotImplementedException("bay");
    }

    public static void baz(Validation* self, sbyte* no)
    {
        throw new NotImplementedException("baz");
    }

    public static int bbb(Validation* self, sbyte* no, int length)
    {
        throw new NotImplementedException("bbb");
    }
}
