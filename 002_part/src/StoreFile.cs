using System;

internal unsafe partial class Module
{
    public static int bcp(database* self, sbyte* filename)
    {
        throw new NotImplementedException("bcp");
    }

    public static int bcq(database* self, sbyte* filename)
    {
        throw new NotImplementedException("bcq");
    }

    public static int bfv(@object* self, ofstream* databasefile, int how)
    {
        throw new NotImplementedException("bfv");
    }
}
