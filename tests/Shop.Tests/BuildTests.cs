/*
 * Shared helpers: C and S convert between .NET strings and C strings, and Root finds the shipped
 * data. The tests cover the HTML reference parser, hand-built collections, pow10 and the table's
 * hash buckets. The assembly attribute runs all tests one after another, because they share the
 * program's static state such as the CGI form.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class BuildTests
{
    internal static sbyte* C(string s)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
        // The string's UTF-8 bytes are copied, so "Ö" takes two bytes; the tests never free these
        // buffers.
        sbyte* p = (sbyte*)Module.malloc((uint)bytes.Length + 1);
        for (int i = 0; i < bytes.Length; i++)
        {
            p[i] = (sbyte)bytes[i];
        }

        return p;
    }

    /// <summary>
    /// new string(sbyte*) reads up to the first zero byte.
    /// </summary>
    internal static string S(sbyte* p) => p == null ? null : new string(p);

    // The repository's root, where the shipped data lies (data/).
    internal static string Root
    {
        get
        {
            // This walks up from the test binary's folder until it finds Shop.csproj; if there is
            // none, GetDirectoryName reaches null and Path.Combine throws.
            string dir = System.AppContext.BaseDirectory;
            while (!System.IO.File.Exists(System.IO.Path.Combine(dir, "Shop.csproj")))
            {
                dir = System.IO.Path.GetDirectoryName(dir);
            }

            return dir;
        }
    }

    [Fact]
    public void HtmlReferenceGivesTypeDepthAndAttributes()
    {
        HTMLOdbReference* r = (HTMLOdbReference*)Module.@new((uint)sizeof(HTMLOdbReference));
        Module.initHTMLOdbReference(r, C("[Shop.owner.name]"));
        sbyte* text = (sbyte*)Module.malloc(256);
        // Each getter returns the length it wrote into text: 4 for "Shop", 5 for "owner", 4 for
        // "name". Attributes count from 1, and a depth of 2 is their number.
        Assert.Equal(4, Module.getTypeName(r, text));
        Assert.Equal("Shop", S(text));
        Assert.Equal(2, Module.getDepth(r));
        Assert.Equal(5, Module.getAttribute(r, 1, text));
        Assert.Equal("owner", S(text));
        Assert.Equal(4, Module.getAttribute(r, 2, text));
        Assert.Equal("name", S(text));
        // Indexes past the depth or below 1 give 0.
        Assert.Equal(0, Module.getAttribute(r, 3, text));
        Assert.Equal(0, Module.getAttribute(r, 24, text));
        Assert.Equal(0, Module.getAttribute(r, -1, text));
    }

    [Fact]
    public void HandLinkedCollectionCountsContainsAndRemoves()
    {
        // a, b and c are linked by hand through offset 24, giving the elements 3, 5, 3.
        collection* a = Element(3), b = Element(5), c = Element(3);
        *(int*)((nint)a + 24) = (int)b;
        *(int*)((nint)b + 24) = (int)c;
        Assert.Equal(2, Module.countOccurrences(a, 3));
        Assert.Equal(1, Module.countOccurrences(a, 5));
        Assert.Equal(0, Module.countOccurrences(a, 7));

        collection* sub = Element(5);
        Assert.Equal(1, Module.isSubsetOf(sub, a));
        collection* other = Element(7);
        Assert.Equal(0, Module.isSubsetOf(other, a));
        // A null superset gives -1 rather than 0.
        Assert.Equal(-1, Module.isSubsetOf(sub, null));

        Assert.Equal(1, Module.removeElement(a, 5));
        Assert.Equal(0, Module.countOccurrences(a, 5));
        Assert.Equal(2, Module.countOccurrences(a, 3));
        // Removing a value that isn't there gives -1.
        Assert.Equal(-1, Module.removeElement(a, 9));

        collection* empty = (collection*)Module.@new((uint)sizeof(collection));
        Module.initCollection(empty, 0);
        // A freshly initialized set holds no element, not even its zero value.
        Assert.Equal(0, Module.countOccurrences(empty, 0));
    }

    private static collection* Element(int value)
    {
        collection* e = (collection*)Module.@new((uint)sizeof(collection));
        Module.initCollection(e, 0);
        *(int*)((nint)e + 16) = value;
        *(int*)((nint)e + 28) = 0;
        return e;
    }

    [Fact]
    public void Pow10AndTableHashes()
    {
        Assert.Equal(1000, Module.pow10(3));
        Assert.Equal(1, Module.pow10(0));
        // A negative exponent gives 1, like 0.
        Assert.Equal(1, Module.pow10(-2));

        table* t = (table*)Module.@new((uint)sizeof(table));
        Module.initTable(t);
        *(int*)t = 7;
        Assert.Equal(3, Module.getBucket(t, 10));
        // A string goes by the sum of its bytes: 97 + 98 = 195 for "ab", then the remainder by 7;
        // a null string goes to bucket 0.
        Assert.Equal(195 % 7, Module.getBucket(t, C("ab")));
        Assert.Equal(0, Module.getBucket(t, (sbyte*)null));
        Assert.Equal(16 % 7, Module.getBucket(t, 2.5f));
        // An object goes by its address.
        Assert.Equal((int)(nint)t % 7, Module.getBucket(t, (@object*)t));
        collection* set = Element(4);
        *(int*)((nint)set + 24) = (int)Element(6);
        // The set of 4 and 6 lands in bucket 3, which equals (4 + 6) % 7; a null set goes to
        // bucket 0.
        Assert.Equal(3, Module.getBucket(t, set));
        Assert.Equal(0, Module.getBucket(t, (collection*)null));
    }
}
