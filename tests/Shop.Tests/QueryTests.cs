/*
 * Tests openQuery on types and their subtypes with and without a condition, checks that indexes
 * give the same answers as a plain scan, and covers narrowQuery's select streams. Filled builds
 * the same small store for each test with the StoreTests helpers. Names drains a stream into a
 * sorted list of name values and then deletes the stream.
 */
using System.Collections.Generic;
using Xunit;
using static BuildTests;
using static StoreTests;

public unsafe class QueryTests
{
    // 3 shops (one a Boutique, one a Corner) and 30 products, product i costs i and is sold by shop i % 3.
    private static database* Filled(out @object*[] shops)
    {
        database* db = NewStore();
        // Corner is a subtype of Boutique, since the Boutique query below returns both of them.
        shops = new[] { Shop(db, "Shop", "Main"), Shop(db, "Boutique", "Hats"), Shop(db, "Corner", "Books") };
        for (int i = 0; i < 30; i++)
        {
            // Names repeat every ten products, so each of P0 to P9 appears three times, with
            // prices i, i + 10 and i + 20.
            Product(db, "P" + (i % 10), i, shops[i % 3], i % 2 == 0 ? "even" : "odd");
        }

        return db;
    }

    internal static List<string> Names(database* db, query_stream* stream)
    {
        var names = new List<string>();
        for (@object* o = Module.nextObject(stream); o != null; o = Module.nextObject(stream))
        {
            sbyte* name = null;
            Module.getPropertyValue(db, o, C("name"), &name);
            names.Add(S(name));
        }

        Module.deleteQueryStream(stream, 1u);
        // Sorting keeps the checks independent of the order a stream yields objects.
        names.Sort();
        return names;
    }

    [Fact]
    public void TypeQueriesTakeSubtypesAndConditions()
    {
        database* db = Filled(out @object*[] shops);
        Assert.Equal(new[] { "Books", "Hats", "Main" }, Names(db, Module.openQuery(db, C("Shop"))));
        Assert.Equal(new[] { "Books", "Hats" }, Names(db, Module.openQuery(db, C("Boutique"))));
        Assert.Equal(new[] { "Books" }, Names(db, Module.openQuery(db, C("Shop"), C("name"), C("="), C("Books"))));
        // like matches here regardless of case: Hats and Main contain an "a" and Books none.
        Assert.Equal(new[] { "Hats", "Main" }, Names(db, Module.openQuery(db, C("Shop"), C("name"), C("like"), C("A"))));
        // Prices 0 to 9 give 10, prices 9 to 29 give 21, and all but price 3 give 29.
        Assert.Equal(10, Names(db, Module.openQuery(db, C("Product"), C("price"), C("<"), 10f)).Count);
        Assert.Equal(21, Names(db, Module.openQuery(db, C("Product"), C("price"), C(">="), 9f)).Count);
        Assert.Equal(29, Names(db, Module.openQuery(db, C("Product"), C("price"), C("!="), 3f)).Count);
        // The shop condition holds for i % 3 == 1, which is 10 products; half of the 30 are tagged
        // odd.
        Assert.Equal(10, Names(db, Module.openQuery(db, C("Product"), C("shop"), shops[1])).Count);
        Assert.Equal(15, Names(db, Module.openQuery(db, C("Product"), C("tags"), C("odd"))).Count);
        collection* even = Module.initCollection((collection*)Module.@new((uint)sizeof(collection)), 3);
        Module.insertIntoSet(db, even, C("even"));
        // A set as the value matches the products whose tags hold its element.
        Assert.Equal(15, Names(db, Module.openQuery(db, C("Product"), C("tags"), even)).Count);

        // An unknown type or property gives null instead of a stream.
        Assert.True(Module.openQuery(db, C("Nothing")) == null);
        Assert.True(Module.openQuery(db, C("Product"), C("colour"), C("red")) == null);
    }

    [Fact]
    public void IndexesGiveTheSameAnswers()
    {
        database* db = Filled(out _);
        List<string> plain = Names(db, Module.openQuery(db, C("Product"), C("name"), C("P3")));
        // P3 names products 3, 13 and 23.
        Assert.Equal(3, plain.Count);
        Assert.Equal(1, Module.createIndex(db, C("Product"), C("name")));
        // A second index on the same property gives -1, and so does an index on a set property.
        Assert.Equal(-1, Module.createIndex(db, C("Product"), C("name")));
        Assert.Equal(-1, Module.createIndex(db, C("Product"), C("tags")));
        Assert.Equal(plain, Names(db, Module.openQuery(db, C("Product"), C("name"), C("P3"))));
        Product(db, "P3", 99f, null);
        // A product added after createIndex is found through the index, so P3 now appears 4 times.
        Assert.Equal(4, Names(db, Module.openQuery(db, C("Product"), C("name"), C("="), C("P3"))).Count);
        // P0, P1 and P2, three times each, give 9.
        Assert.Equal(9, Names(db, Module.openQuery(db, C("Product"), C("name"), C("<="), C("P2"))).Count);
        Assert.Equal(1, Module.createIndex(db, C("Shop"), C("name")));
        Assert.Equal(new[] { "Hats" }, Names(db, Module.openQuery(db, C("Shop"), C("name"), C("Hats"))));
        Assert.Equal(1, Module.dropIndex(db, C("Product"), C("name")));
        // Dropping the same index twice gives -1, and queries after the drop still find all four.
        Assert.Equal(-1, Module.dropIndex(db, C("Product"), C("name")));
        Assert.Equal(4, Names(db, Module.openQuery(db, C("Product"), C("name"), C("P3"))).Count);

        Assert.Equal(1, Module.createIndex(db, C("Product"), C("price")));
        Assert.Equal(1, Module.createIndex(db, C("Product"), C("name")));
        Product(db, "Refund", -3f, null);
        Product(db, "\u00d6l", 1f, null);
        // A negative price and a name with a two-byte UTF-8 character are both found through the
        // indexes.
        Assert.Equal(new[] { "Refund" }, Names(db, Module.openQuery(db, C("Product"), C("price"), C("="), -3f)));
        Assert.Equal(new[] { "\u00d6l" }, Names(db, Module.openQuery(db, C("Product"), C("name"), C("\u00d6l"))));
    }

    [Fact]
    public void SelectStreamsNarrowAQuery()
    {
        database* db = Filled(out @object*[] shops);
        query_stream* cheap = Module.openQuery(db, C("Product"), C("price"), C("<"), 12f);
        // narrowQuery filters the query's objects by one more condition.
        select_stream* selected = Module.narrowQuery(db, cheap, C("shop"), shops[2]);
        int count = 0;
        for (@object* o = Module.nextSelected(selected); o != null; o = Module.nextSelected(selected))
        {
            float price = 0;
            Module.getPropertyValue(db, o, C("price"), &price);
            Assert.True(price < 12f && (int)price % 3 == 2);
            count++;
        }

        // Prices under 12 sold by shops[2] are 2, 5, 8 and 11.
        Assert.Equal(4, count);
        Module.deleteSelectStream(selected, 1u);
        query_stream* all = Module.openQuery(db, C("Product"));
        // Narrowing by an unknown property gives null.
        Assert.True(Module.narrowQuery(db, all, C("colour"), C("red")) == null);
        select_stream* named = Module.narrowQuery(db, all, C("name"), C("P4"));
        Assert.True(Module.nextSelected(named) != null);
        Module.deleteSelectStream(named, 1u);
    }
}
