using System;

internal unsafe partial class Module
{
    public static int cgiContentLength;
    public static sbyte* cgiServerSoftware, cgiServerName, cgiGatewayInterface, cgiServerProtocol, cgiServerPort;
    public static sbyte* cgiRequestMethod, cgiPathInfo, cgiPathTranslated, cgiScriptName, cgiQueryString;
    public static sbyte* cgiRemoteHost, cgiRemoteAddr, cgiAuthType, cgiRemoteUser, cgiRemoteIdent;
    public static sbyte* cgiContentType, cgiAccept, cgiUserAgent, cgiReferrer, cgiCookie;
    public static _iobuf* cgiIn;
    public static cgiFormEntryStruct* cw, ct;
    public static sbyte* cx;
    public static int cv;

    public static cgiFormEntryStruct* jq()
    {
        throw new NotImplementedException("jq");
    }

    public static int jr(sbyte* s)
    {
        throw new NotImplementedException("jr");
    }

    public static int jf(sbyte* data, int length)
    {
        throw new NotImplementedException("jf");
    }

    public static int jl(_iobuf* @out, int i)
    {
        throw new NotImplementedException("jl");
    }

    public static int cgiReadEnvironment()
    {
        throw new NotImplementedException("cgiReadEnvironment");
    }

    public static int axx(args* self, sbyte* argstring)
    {
        throw new NotImplementedException("axx");
    }

    public static sbyte* axz(args* self, int i)
    {
        throw new NotImplementedException("axz");
    }

    public static void axu(args* self)
    {
        throw new NotImplementedException("axu");
    }

    public static sbyte* ayc(args* self, sbyte* arg)
    {
        throw new NotImplementedException("ayc");
    }
}
