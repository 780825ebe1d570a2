using System;

internal unsafe partial class Module
{
    public static int axn(HTMLObject* self, sbyte* fnm)
    {
        throw new NotImplementedException("axn");
    }

    public static int isCartModifier(sbyte* src)
    {
        throw new NotImplementedException("isCartModifier");
    }

    public static void getShops(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        throw new NotImplementedException("getShops");
    }

    public static void visitShop(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        throw new NotImplementedException("visitShop");
    }

    public static void getProduct(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        throw new NotImplementedException("getProduct");
    }

    public static void getProductbyCategory(sbyte* argLst, WebFrontEnd* w, database* db, inistuff* ini, sbyte* transName, int cont)
    {
        throw new NotImplementedException("getProductbyCategory");
    }
}
