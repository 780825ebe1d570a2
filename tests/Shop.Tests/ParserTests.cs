/*
 * Runs the script parser on the shipped data/shop.def and on short broken scripts. Parsed gives
 * each script a fresh database and checks parseScript's result, 1 for success and -1 for failure.
 * The tests then inspect the store through queries, OID lookups and getPropertyValue, or read the
 * error message.
 */
using System.IO;
using Xunit;
using static BuildTests;
using static QueryTests;

public unsafe class ParserTests
{
    private static database* Parsed(string path, int expected)
    {
        database* db = Module.newDatabase((database*)Module.@new((uint)sizeof(database)), C("shop"), 7);
        Assert.Equal(expected, Module.parseScript(db, C(path)));
        return db;
    }

    [Fact]
    public void ShippedScriptBuildsTheShopStore()
    {
        database* db = Parsed(Path.Combine(Root, "data", "shop.def"), 1);
        // A successful parse leaves the error message empty.
        Assert.Equal("", S(Module.getErrorMessage(db)));
        Assert.Equal(3, Names(db, Module.openQuery(db, C("Shop"))).Count);
        Assert.Equal(12, Names(db, Module.openQuery(db, C("Product"))).Count);
        Assert.Equal(new[] { "Cooking at Home", "Dune", "The Hobbit", "World Atlas" }, Names(db, Module.openQuery(db, C("Book"))));
        Assert.Equal(new[] { "Abbey Road", "Blue Train (vinyl)", "Kind of Blue", "The Four Seasons" },
            Names(db, Module.openQuery(db, C("Product"), C("category"), C("="), C("music"))));
        Assert.Equal(new[] { "Catan", "Chess Set" }, Names(db, Module.openQuery(db, C("Product"), C("price"), C(">"), 25f)));

        // OID 7 is looked up under the type Book.
        @object* atlas = Module.findObjectByOid(db, C("Book"), 7);
        sbyte* author = null;
        int stock = 0;
        float weight = 0;
        @object* shop = null;
        collection* tags = null;
        // getPropertyValue writes through a pointer of the property's own type: string pointer,
        // int, float, object or set.
        Assert.Equal(1, Module.getPropertyValue(db, atlas, C("author"), &author));
        Assert.Equal("Collins", S(author));
        Module.getPropertyValue(db, atlas, C("stock"), &stock);
        Module.getPropertyValue(db, atlas, C("weight"), &weight);
        Module.getPropertyValue(db, atlas, C("shop"), &shop);
        Module.getPropertyValue(db, atlas, C("tags"), &tags);
        Assert.Equal(3, stock);
        Assert.Equal(1.6f, weight);
        Assert.Equal(new[] { "West Games" }, Names(db, Module.openQuery(db, C("Shop"), C("city"), C("Cologne"))));
        Assert.True(shop == Module.findObjectByOid(db, C("Shop"), 3));
        // Set elements come back in the script's order through getNext, ending in null.
        Assert.Equal("maps", S(Module.getStringValue(tags)));
        Assert.Equal("gift", S(Module.getStringValue(Module.getNext(tags))));
        Assert.True(Module.getNext(Module.getNext(tags)) == null);
        Assert.Equal(new[] { "Catan" }, Names(db, Module.openQuery(db, C("Product"), C("tags"), C("family"))));
    }

    [Theory]
    [InlineData("create object Shopp with name \"A\";", "line 2: unknown type 'Shopp'")]
    [InlineData("ceate type Later;", "line 2: expected 'create' but found 'ceate'")]
    [InlineData("create object Shop with name \"A\", tags {a, b}", "line 3: expected ';' but found 'create'")]
    [InlineData("create object Shop with name 12;", "line 2: wrong value '12'")]
    public void BrokenScriptStopsWithItsLineAndAFailure(string line2, string message)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "create type Shop with name string, tags set of string;\n" + line2 + "\ncreate type Later;\n");
        database* db = Parsed(path, -1);
        File.Delete(path);
        Assert.Equal(message, S(Module.getErrorMessage(db)));
        // Parsing stops at the first error, so the type on the last line is never created.
        Assert.True(Module.findType(db, C("Later")) == null);
    }
}
