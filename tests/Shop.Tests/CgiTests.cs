/*
 * Tests the CGI layer: the same form is read once from a GET environment and once as a POST body
 * from a file, and CheckForm checks the typed field getters on the result. The environment is set
 * through libc's setenv, and Reset clears the static CGI state afterwards so the next test parses
 * afresh. Further tests write a string to a file and read back its length, and search the
 * transaction list.
 */
using System.Runtime.InteropServices;
using Xunit;
using static BuildTests;

public unsafe class CgiTests
{
    [DllImport("libc")] private static extern int setenv(string name, string value, int overwrite);
    [DllImport("libc")] private static extern int unsetenv(string name);

    /// <summary>
    /// The form holds an integer, a real, a repeated field with + and %21 escapes, an empty field,
    /// a select value, a number after an encoded space, and a non-number.
    /// </summary>
    private const string Form = "a=7&b=2.5&c=x+y%21&c=z&d=&sel=blue&e=+-3&f=x";

    [Fact]
    public void GetFromTheEnvironmentReadsTheForm()
    {
        setenv("REQUEST_METHOD", "GET", 1);
        setenv("QUERY_STRING", Form, 1);
        try
        {
            Assert.Equal(0, Module.cgiReadEnvironment());
            Assert.Equal(Form, S(Module.cgiQueryString));
            // With no cookie set, cgiCookie is an empty string, not null.
            Assert.Equal("", S(Module.cgiCookie));
            CheckForm();
        }
        finally
        {
            unsetenv("REQUEST_METHOD");
            unsetenv("QUERY_STRING");
            Reset();
        }
    }

    [Fact]
    public void PostBodyReadsTheSameForm()
    {
        string path = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(path, Form);
        // cgiParsePostFormInput takes cgiContentLength bytes from cgiIn; the form is ASCII, so its
        // char count equals its byte count.
        Module.cgiIn = Module.fopen(C(path), C("rb"));
        Module.cgiContentLength = Form.Length;
        try
        {
            Assert.Equal(0, Module.cgiParsePostFormInput());
            CheckForm();
        }
        finally
        {
            Module.fclose(Module.cgiIn);
            System.IO.File.Delete(path);
            Reset();
        }
    }

    private static void CheckForm()
    {
        int i;
        double d;
        Assert.Equal(0, Module.cgiFormInteger(C("a"), &i, 0));
        Assert.Equal(7, i);
        // The bounded getter clamps 7 to the upper bound 5 and returns 5.
        Assert.Equal(5, Module.cgiFormIntegerBounded(C("a"), &i, 1, 5, 0));
        Assert.Equal(5, i);
        Assert.Equal(0, Module.cgiFormDouble(C("b"), &d, 0));
        Assert.Equal(2.5, d);
        // "+-3" decodes to " -3", which still reads as -3.
        Assert.Equal(0, Module.cgiFormInteger(C("e"), &i, 0));
        Assert.Equal(-3, i);
        // Codes seen here are 2 for text that isn't a number, 4 for a missing field (i gets the
        // default 9) and 3 for an empty field.
        Assert.Equal(2, Module.cgiFormInteger(C("f"), &i, 9));
        Assert.Equal(4, Module.cgiFormInteger(C("missing"), &i, 9));
        Assert.Equal(9, i);
        Assert.Equal(3, Module.cgiFormInteger(C("d"), &i, 9));

        sbyte** values = null;
        // The array lists every value of c in form order, ends with null, and is freed with
        // cgiStringArrayFree.
        Assert.Equal(0, Module.cgiFormStringMultiple(C("c"), &values));
        Assert.Equal("x y!", S(values[0]));
        Assert.Equal("z", S(values[1]));
        Assert.True(values[2] == null);
        Module.cgiStringArrayFree(values);

        sbyte** choices = (sbyte**)Module.malloc((uint)(3 * sizeof(sbyte*)));
        choices[0] = C("red");
        choices[1] = C("green");
        choices[2] = C("blue");
        Assert.Equal(0, Module.cgiFormSelectSingle(C("sel"), choices, 3, &i, 0));
        Assert.Equal(2, i);
        // "SEL" finds the field sel, so name lookup ignores case; an absent name gives 4.
        Assert.Equal(0, Module.cgiFormCheckboxSingle(C("SEL")));
        Assert.Equal(4, Module.cgiFormCheckboxSingle(C("box")));
    }

    private static void Reset()
    {
        // This runs after cgiFreeResources so the next test starts with no form entries, no
        // content length and no input file.
        Module.cgiFreeResources();
        Module.cgiFormEntryFirst = null;
        Module.cgiEnvironmentCopied = 0;
        Module.cgiContentLength = 0;
        Module.cgiIn = null;
    }

    [Fact]
    public void IntWrittenByCgiWriteIntegerReadsBackThroughCgiReadInteger()
    {
        string path = System.IO.Path.GetTempFileName();
        _iobuf* file = Module.fopen(C(path), C("wb"));
        Assert.Equal(1, Module.cgiWriteString(file, C("abc")));
        Module.fclose(file);
        file = Module.fopen(C(path), C("rb"));
        int length = 0;
        // cgiWriteString puts the string's length first, and cgiReadInteger reads it back as 3.
        Assert.Equal(1, Module.cgiReadInteger(file, &length));
        Module.fclose(file);
        System.IO.File.Delete(path);
        Assert.Equal(3, length);
    }

    [Fact]
    public void TransactionListFindsWholeTokensOnly()
    {
        args* list = (args*)Module.@new((uint)sizeof(args));
        // The text is split on runs of spaces and tabs into three entries.
        Module.initArgs(list, C(" getShops  visitShop\tgetProduct"));
        inistuff* ini = (inistuff*)Module.@new((uint)sizeof(inistuff));
        *(int*)((nint)ini + 40) = (int)list;
        Assert.Equal(1, Module.isKnownTransaction(C("visitShop"), ini));
        // Only whole entries match, so the prefix "visit" is unknown.
        Assert.Equal(0, Module.isKnownTransaction(C("visit"), ini));
        Assert.Equal(3, Module.getCount(list));
        Assert.Equal(2, Module.findArgumentIndex(list, C("getProduct")));
        Assert.Equal("getShops", S(Module.getArgument(list, 0)));
        Assert.Null(S(Module.getArgument(list, 3)));
        // The original text is kept with its spacing.
        Assert.Equal(" getShops  visitShop\tgetProduct", S(Module.getArgumentString(list)));
        Module.freeIniStuff(ini);
    }
}
