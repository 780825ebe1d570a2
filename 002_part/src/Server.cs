using System;

internal unsafe partial class Module
{
    public static int Main(string[] argv)
    {
        sbyte* settings = (sbyte*)malloc(260u);
        System.Text.Encoding.UTF8.GetBytes(argv.Length > 0 ? argv[0] : "shop.ini", new Span<byte>(settings, 259));
        int result = getenv(cstr("REQUEST_METHOD"u8)) != null ? frontEndMain(settings) : serverMain(settings);
        return result;
    }

    public static void* baf(Transactions* self, sbyte* name)
    {
        throw new NotImplementedException("baf");
    }

    public static int serverMain(sbyte* inifile)
    {
        throw new NotImplementedException("serverMain");
    }

    public static int frontEndMain(sbyte* inifile)
    {
        throw new NotImplementedException("frontEndMain");
    }
}
