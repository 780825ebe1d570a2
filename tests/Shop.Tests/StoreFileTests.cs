using System.Collections.Generic;
using System.IO;
using Xunit;
using static BuildTests;
using static StoreTests;

public unsafe class StoreFileTests
{
    /// <summary>
    /// One fixed file for both tests; tests of one class run one after another.
    /// </summary>
    private static readonly string FileName = Path.Combine(Path.GetTempPath(), "shop-store-file-test.txt");

    private static string Oids(query_stream* stream)
    {
        var oids = new List<int>();
        for (@object* o = Module.nextObject(stream); o != null; o = Module.nextObject(stream))
        {
            oids.Add(Module.bfi(o));
        }

        Module.bkc(stream, 1u);
        oids.Sort();
        return string.Join(",", oids);
    }

    private static string Types(database* db)
    {
        string names = "";
        // Pairs each walked type name with its supertype, so stores with the same types give the
        // same text.
        for (sbyte* name = Module.bcy(db); name != null; name = Module.bcz(db))
        {
            names += S(name) + "<" + S(Module.bdf(db, name)) + " ";
        }

        return names;
    }

    private static database* Filled()
    {
        database* db = NewStore();
        // Properties added after the types exist; Corner must inherit both after a load.
        Module.bdh(db, C("Shop"), C("ranges"), 8);
        Module.bdh(db, C("Boutique"), C("sizes"), 9);
        // The index exists before any product, so every product goes into it and it must survive
        // the save.
        Module.bdn(db, C("Product"), C("name"));
        @object* main = Shop(db, "Shop", "Main Street");
        @object* hats = Shop(db, "Boutique", "Hats & Caps");
        // Corner's empty name checks that an empty string comes back as an empty string.
        Shop(db, "Corner", "");
        collection* ranges = null, sizes = null;
        Module.bdu(db, main, C("ranges"), &ranges);
        for (int i = 0; i < 8; i++)
        {
            // Shops take OIDs 1 to 3 and products 4 to 11; even i go to Main and into its ranges
            // set.
            @object* p = Product(db, "P" + i % 3, i + 0.1f, i % 2 == 0 ? main : hats, "new in", i % 2 == 0 ? "even" : "odd");
            if (i % 2 == 0)
            {
                Module.bdw(db, ranges, p);
            }
        }

        // A newline inside a text value must survive the file format.
        Module.bdt(db, main, C("city"), C("Old\nTown"));
        Module.bdu(db, hats, C("sizes"), &sizes);
        // An int collection nested inside the sizes set.
        collection* small = Module.bem((collection*)Module.@new(32), 0);
        Module.bdw(db, small, 36);
        Module.bdw(db, small, 38);
        Module.bdw(db, sizes, small);
        // Deleting OID 5 means the file must not bring it back, and the later OIDs keep their
        // numbers.
        Module.bdr(db, Module.bdi(db, C("Product"), 5));
        return db;
    }

    [Fact]
    public void SavedStoreLoadsWithItsTypesObjectsAndAnswers()
    {
        database* db = Filled();
        Assert.Equal(1, Module.bdy(db, C(FileName)));
        // The load must replace the target's name, its number and the type it already had.
        database* loaded = Module.newDatabase((database*)Module.@new((uint)sizeof(database)), C("old"), 3);
        Module.newType(loaded, C("Gone"), null);
        Assert.Equal(1, Module.bdz(loaded, C(FileName)));

        Assert.Equal("shop", S(Module.bce(loaded)));
        Assert.Equal(7, Module.bcj(loaded));
        Assert.Equal(*(int*)((nint)db + 4), *(int*)((nint)loaded + 4));
        Assert.True(Module.bcn(loaded, C("Gone")) == null);
        Assert.Equal(Types(db), Types(loaded));
        Assert.Equal(1, Module.bdc(loaded, C("Shop"), C("Corner")));
        Assert.Equal(9, Module.bdg(loaded, C("Corner"), C("sizes")));
        Assert.Equal(-1, Module.bdg(loaded, C("Shop"), C("sizes")));
        Assert.Equal(8, Module.bdg(loaded, C("Corner"), C("ranges")));
        Assert.True(Module.bhd(Module.bcn(loaded, C("Product")), C("name")) != null);
        Assert.True(Module.bhd(Module.bcn(loaded, C("Shop")), C("name")) == null);

        Assert.Equal(Oids(Module.bcs(db, C("Product"))), Oids(Module.bcs(loaded, C("Product"))));
        Assert.Equal(Oids(Module.bcs(db, C("Boutique"))), Oids(Module.bcs(loaded, C("Boutique"))));
        // P0 is i = 0, 3 and 6, which are OIDs 4, 7 and 10, found through the index rebuilt on
        // load.
        Assert.Equal("4,7,10", Oids(Module.bcs(loaded, C("Product"), C("name"), C("P0"))));
        Assert.Equal(Oids(Module.bcs(db, C("Product"), C("tags"), C("new in"))), Oids(Module.bcs(loaded, C("Product"), C("tags"), C("new in"))));
        @object* hats = Module.bdi(loaded, C("Shop"), 2);
        Assert.Equal("Boutique", S(Module.bho(Module.axe(hats))));
        // Hats sold the odd i, OIDs 5, 7, 9 and 11, less the deleted 5.
        Assert.Equal("7,9,11", Oids(Module.bcs(loaded, C("Product"), C("shop"), hats)));
        // Price 4.1 is i = 4, so OID 8.
        Assert.Equal("8", Oids(Module.bcs(loaded, C("Product"), C("price"), C("="), 4.1f)));

        @object* main = Module.bdi(loaded, C("Shop"), 1);
        sbyte* text = null;
        collection* set = null;
        Module.bdu(loaded, main, C("city"), &text);
        Assert.Equal("Old\nTown", S(text));
        Module.bdu(loaded, Module.bdi(loaded, C("Corner"), 3), C("name"), &text);
        Assert.Equal("", S(text));
        Module.bdu(loaded, main, C("ranges"), &set);
        // The loaded set's references lead to the loaded products 10 and 4.
        Assert.Equal(1, Module.bew(set, Module.bdi(loaded, C("Product"), 10)));
        Assert.Equal(1, Module.bew(set, Module.bdi(loaded, C("Product"), 4)));
        Module.bdu(loaded, hats, C("sizes"), &set);
        // The second value of the nested set is 38.
        Assert.Equal(38, Module.bfb(Module.bfg(Module.bff(set))));
    }

    [Fact]
    public void MissingFileOrOtherTextFailsAndKeepsTheStore()
    {
        database* db = Filled();
        // A file that is not a whole store must fail the load.
        File.WriteAllText(FileName, "shop store\nfile 1 2\n");
        Assert.Equal(-1, Module.bdz(db, C(FileName)));
        Assert.Equal(-1, Module.bdz(db, C(FileName + ".missing")));
        // Saving into a folder that does not exist fails.
        Assert.Equal(-1, Module.bdy(db, C(Path.Combine(FileName + ".missing", "x"))));
        // Failed loads leave the store's name, properties and objects as they were.
        Assert.Equal("shop", S(Module.bce(db)));
        Assert.Equal(8, Module.bdg(db, C("Corner"), C("ranges")));
        Assert.Equal("1,2,3", Oids(Module.bcs(db, C("Shop"))));
    }
}
