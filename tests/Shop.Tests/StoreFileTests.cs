/*
 * Checks that saveStore writes a whole database to a text file and that loadStore rebuilds it in
 * another database, and that failed loads or saves leave a database as it was. Filled builds the
 * same populated store for both tests. Oids turns a query stream into a sorted comma list, and
 * Types turns the root types into a string with their supertypes, so the original and the loaded
 * store can be compared as plain strings. Both tests write the same temp file, which works because
 * xUnit runs the tests of one class one after another.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;
using static BuildTests;
using static StoreTests;

public unsafe class StoreFileTests
{
    private static readonly string FileName = Path.Combine(Path.GetTempPath(), "shop-store-file-test.txt");

    /// <summary>
    /// Drains the stream until nextObject returns null, then frees it, and sorts the OIDs so the
    /// result does not depend on stream order; an empty stream gives an empty string.
    /// </summary>
    private static string Oids(query_stream* stream)
    {
        var oids = new List<int>();
        for (@object* o = Module.nextObject(stream); o != null; o = Module.nextObject(stream))
        {
            oids.Add(Module.getOid(o));
        }

        Module.deleteQueryStream(stream, 1u);
        oids.Sort();
        return string.Join(",", oids);
    }

    private static string Types(database* db)
    {
        string names = "";
        // The walk uses state kept in the database: firstTopLevelTypeName starts it and each
        // nextTopLevelTypeName moves on until null. Each entry adds the name, a '<' and the
        // supertype name, which is empty for a root type.
        for (sbyte* name = Module.firstTopLevelTypeName(db); name != null; name = Module.nextTopLevelTypeName(db))
        {
            names += S(name) + "<" + S(Module.getSupertypeName(db, name)) + " ";
        }

        return names;
    }

    /// <summary>
    /// OIDs follow creation order: the three shops get 1 to 3 and the eight products 4 to 11, and
    /// the expected lists in the load test rely on this.
    /// </summary>
    private static database* Filled()
    {
        database* db = NewStore();
        Module.addProperty(db, C("Shop"), C("ranges"), 8);
        Module.addProperty(db, C("Boutique"), C("sizes"), 9);
        Module.createIndex(db, C("Product"), C("name"));
        @object* main = Shop(db, "Shop", "Main Street");
        @object* hats = Shop(db, "Boutique", "Hats & Caps");
        Shop(db, "Corner", "");
        collection* ranges = null, sizes = null;
        Module.getPropertyValue(db, main, C("ranges"), &ranges);
        for (int i = 0; i < 8; i++)
        {
            // Product i gets the name P(i mod 3) and the price i + 0.1, and belongs to Main Street
            // when i is even, else to Hats & Caps. So P0 is OIDs 4, 7 and 10, and the even
            // products 4, 6, 8 and 10 go into ranges.
            @object* p = Product(db, "P" + i % 3, i + 0.1f, i % 2 == 0 ? main : hats, "new in", i % 2 == 0 ? "even" : "odd");
            if (i % 2 == 0)
            {
                Module.insertIntoSet(db, ranges, p);
            }
        }

        // The newline in the city value checks that text with line breaks survives the text file.
        Module.setPropertyValue(db, main, C("city"), C("Old\nTown"));
        Module.getPropertyValue(db, hats, C("sizes"), &sizes);
        // A nested set holding the ints 36 and then 38 goes into the Boutique's sizes property.
        collection* small = Module.initCollection((collection*)Module.@new((uint)sizeof(collection)), 0);
        Module.insertIntoSet(db, small, 36);
        Module.insertIntoSet(db, small, 38);
        Module.insertIntoSet(db, sizes, small);
        // Deleting OID 5, product 1, leaves 7, 9 and 11 as the products of Hats & Caps.
        Module.deleteObject(db, Module.findObjectByOid(db, C("Product"), 5));
        return db;
    }

    [Fact]
    public void SavedStoreLoadsWithItsTypesObjectsAndAnswers()
    {
        database* db = Filled();
        Assert.Equal(1, Module.saveStore(db, C(FileName)));
        // The target starts with another name, another table size and an extra type, so the
        // asserts below show that loading replaces all of them rather than merging.
        database* loaded = Module.newDatabase((database*)Module.@new((uint)sizeof(database)), C("old"), 3);
        Module.newType(loaded, C("Gone"), null);
        Assert.Equal(1, Module.loadStore(loaded, C(FileName)));

        Assert.Equal("shop", S(Module.getName(loaded)));
        Assert.Equal(7, Module.getTableSize(loaded));
        Assert.Equal(*(int*)((nint)db + 4), *(int*)((nint)loaded + 4));
        Assert.True(Module.findType(loaded, C("Gone")) == null);
        Assert.Equal(Types(db), Types(loaded));
        // Corner inherits ranges from Shop and sizes from Boutique, while Shop itself has no
        // sizes, so the hierarchy and the inherited properties came back.
        Assert.Equal(1, Module.isSubtype(loaded, C("Shop"), C("Corner")));
        Assert.Equal(9, Module.getPropertyKind(loaded, C("Corner"), C("sizes")));
        Assert.Equal(-1, Module.getPropertyKind(loaded, C("Shop"), C("sizes")));
        Assert.Equal(8, Module.getPropertyKind(loaded, C("Corner"), C("ranges")));
        // The index exists only on Product name, as created in Filled.
        Assert.True(Module.findIndex(Module.findType(loaded, C("Product")), C("name")) != null);
        Assert.True(Module.findIndex(Module.findType(loaded, C("Shop")), C("name")) == null);

        Assert.Equal(Oids(Module.openQuery(db, C("Product"))), Oids(Module.openQuery(loaded, C("Product"))));
        Assert.Equal(Oids(Module.openQuery(db, C("Boutique"))), Oids(Module.openQuery(loaded, C("Boutique"))));
        Assert.Equal("4,7,10", Oids(Module.openQuery(loaded, C("Product"), C("name"), C("P0"))));
        Assert.Equal(Oids(Module.openQuery(db, C("Product"), C("tags"), C("new in"))), Oids(Module.openQuery(loaded, C("Product"), C("tags"), C("new in"))));
        @object* hats = Module.findObjectByOid(loaded, C("Shop"), 2);
        Assert.Equal("Boutique", S(Module.getName(Module.getType(hats))));
        Assert.Equal("7,9,11", Oids(Module.openQuery(loaded, C("Product"), C("shop"), hats)));
        // Price 4.1 belongs only to product i = 4, which is OID 8.
        Assert.Equal("8", Oids(Module.openQuery(loaded, C("Product"), C("price"), C("="), 4.1f)));

        @object* main = Module.findObjectByOid(loaded, C("Shop"), 1);
        sbyte* text = null;
        collection* set = null;
        Module.getPropertyValue(loaded, main, C("city"), &text);
        Assert.Equal("Old\nTown", S(text));
        // Corner was created with an empty name, which must read back as an empty string.
        Module.getPropertyValue(loaded, Module.findObjectByOid(loaded, C("Corner"), 3), C("name"), &text);
        Assert.Equal("", S(text));
        Module.getPropertyValue(loaded, main, C("ranges"), &set);
        // OIDs 10 and 4 are even products that were put into ranges.
        Assert.Equal(1, Module.countOccurrences(set, Module.findObjectByOid(loaded, C("Product"), 10)));
        Assert.Equal(1, Module.countOccurrences(set, Module.findObjectByOid(loaded, C("Product"), 4)));
        Module.getPropertyValue(loaded, hats, C("sizes"), &set);
        // The entry after the first one in the nested set must be 38, so the ints come back in the
        // order they were inserted.
        Assert.Equal(38, Module.getIntValue(Module.getNext(Module.getSetValue(set))));
    }

    [Fact]
    public void MissingFileOrOtherTextFailsAndKeepsTheStore()
    {
        database* db = Filled();
        // Two lines of text that are not a saved store.
        File.WriteAllText(FileName, "shop store\nfile 1 2\n");
        Assert.Equal(-1, Module.loadStore(db, C(FileName)));
        Assert.Equal(-1, Module.loadStore(db, C(FileName + ".missing")));
        // The directory named FileName.missing does not exist, so the file cannot be created.
        Assert.Equal(-1, Module.saveStore(db, C(Path.Combine(FileName + ".missing", "x"))));
        // The store still has its name, its inherited property and its three shops, so none of the
        // failed calls changed it.
        Assert.Equal("shop", S(Module.getName(db)));
        Assert.Equal(8, Module.getPropertyKind(db, C("Corner"), C("ranges")));
        Assert.Equal("1,2,3", Oids(Module.openQuery(db, C("Shop"))));
    }
}
