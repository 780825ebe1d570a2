using System;

internal unsafe partial class Module
{
    public static sbyte* azj(ShippingCost* self, sbyte* zip)
    {
        throw new NotImplementedException("azj");
    }

    public static float azt(ShippingCost* self, sbyte* fromZone, sbyte* toZone)
    {
        throw new NotImplementedException("azt");
    }

    public static int ayo(rule* self, float weight, sbyte* zone1, sbyte* zone2, int nof, sbyte* merch, int nolineitems)
    {
        throw new NotImplementedException("ayo");
    }

    public static float aym(rule* self, float weight, int nof, float zoneFactor, int nolineitems)
    {
        throw new NotImplementedException("aym");
    }
}
