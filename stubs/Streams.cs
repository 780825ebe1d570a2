using System;

// Stand-in for the MSVC C++ stream library (ostream, ofstream, ifstream, istream, ios).

internal unsafe partial class Module
{
    public static unsafe partial ostream* awz(ostream* p0, sbyte* p1)
    {
        throw new NotImplementedException("awz");
    }

    public static unsafe partial ostream* awz(ostream* p0, byte p1)
    {
        throw new NotImplementedException("awz");
    }

    public static unsafe partial ostream* bql(ostream* p0)
    {
        throw new NotImplementedException("bql");
    }

    public static unsafe partial ostream* awz(ostream* p0, int p1)
    {
        throw new NotImplementedException("awz");
    }

    public static unsafe partial void bqm(ofstream* p0)
    {
        throw new NotImplementedException("bqm");
    }

    public static unsafe partial void bqn(ofstream* p0, sbyte* p1, int p2, int p3)
    {
        throw new NotImplementedException("bqn");
    }

    public static unsafe partial ofstream* bqo(ofstream* p0, int p1)
    {
        throw new NotImplementedException("bqo");
    }

    public static unsafe partial void bqp(ios* p0)
    {
        throw new NotImplementedException("bqp");
    }

    public static unsafe partial void bqq(ofstream* p0)
    {
        throw new NotImplementedException("bqq");
    }

    public static unsafe partial ostream* awz(ostream* p0, double p1)
    {
        throw new NotImplementedException("awz");
    }

    public static unsafe partial ostream* awz(ostream* p0, uint p1)
    {
        throw new NotImplementedException("awz");
    }

    public static unsafe partial ostream* awz(ostream* p0, void* p1)
    {
        throw new NotImplementedException("awz");
    }

    public static unsafe partial ostream* bqy(ostream* p0, int p1)
    {
        throw new NotImplementedException("bqy");
    }

    public static unsafe partial void bqr(ifstream* p0)
    {
        throw new NotImplementedException("bqr");
    }

    public static unsafe partial int bqs(istream* p0)
    {
        throw new NotImplementedException("bqs");
    }

    public static unsafe partial int bqt(istream* p0)
    {
        throw new NotImplementedException("bqt");
    }

    public static unsafe partial istream* bqu(istream* p0, int* p1)
    {
        throw new NotImplementedException("bqu");
    }

    public static unsafe partial istream* bqz(istream* p0, int* p1)
    {
        throw new NotImplementedException("bqz");
    }

    public static unsafe partial istream* bqu(istream* p0, sbyte* p1)
    {
        throw new NotImplementedException("bqu");
    }

    public static unsafe partial istream* bra(istream* p0, sbyte* p1)
    {
        throw new NotImplementedException("bra");
    }

    public static unsafe partial void bqv(ifstream* p0, sbyte* p1, int p2, int p3)
    {
        throw new NotImplementedException("bqv");
    }

    public static unsafe partial ifstream* bqw(ifstream* p0, int p1)
    {
        throw new NotImplementedException("bqw");
    }

    public static unsafe partial void bqx(ifstream* p0)
    {
        throw new NotImplementedException("bqx");
    }

    public static unsafe partial istream* bqu(istream* p0, float* p1)
    {
        throw new NotImplementedException("bqu");
    }

    public static unsafe partial istream* bqs(istream* p0, sbyte* p1, int p2, int p3)
    {
        throw new NotImplementedException("bqs");
    }

    public static unsafe partial void _mtlock(_CRT_CRITICAL_SECTION* p0)
    {
        throw new NotImplementedException("_mtlock");
    }

    public static unsafe partial void _mtunlock(_CRT_CRITICAL_SECTION* p0)
    {
        throw new NotImplementedException("_mtunlock");
    }
}
