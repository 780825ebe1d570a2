using System;

internal unsafe partial class Module
{
    public static int bno(scanner* self, sbyte* fnm)
    {
        throw new NotImplementedException("bno");
    }

    public static int bnu(scanner* self)
    {
        throw new NotImplementedException("bnu");
    }

    public static int bip(parser* self, int expected, int actual, int error)
    {
        throw new NotImplementedException("bip");
    }

    public static int bio(parser* self, int code, sbyte* name, int other)
    {
        throw new NotImplementedException("bio");
    }

    public static int biu(parser* self, int t)
    {
        throw new NotImplementedException("biu");
    }

    public static int bjb(parser* self, int t)
    {
        throw new NotImplementedException("bjb");
    }

    public static int bjc(parser* self, int t, variable* owner)
    {
        throw new NotImplementedException("bjc");
    }

    public static int bjd(parser* self, int t)
    {
        throw new NotImplementedException("bjd");
    }

    public static int bis(parser* self, int t)
    {
        throw new NotImplementedException("bis");
    }

    public static void bol(variable* self)
    {
        throw new NotImplementedException("bol");
    }

    public static int bjx(validation* self, sbyte* inp, float* value)
    {
        throw new NotImplementedException("bjx");
    }

    public static int bjz(validation* self, sbyte* inp, collection* set)
    {
        throw new NotImplementedException("bjz");
    }
}
