using Xunit;
using static BuildTests;

public unsafe class StoreTests
{
    // Shop(name, city) > Boutique > Corner; Product(name, price, shop, tags, stock).
    internal static database* NewStore()
    {
        database* db = Module.newDatabase((database*)Module.@new((uint)sizeof(database)), C("shop"), 7);
        Module.newType(db, C("Shop"), null);
        Module.newType(db, C("Boutique"), C("Shop"));
        Module.newType(db, C("Corner"), C("Boutique"));
        Module.newType(db, C("Product"), null);
        // Each property's kind is fixed here, and later reads and writes must use the matching C#
        // type.
        Module.bdh(db, C("Shop"), C("name"), 3);
        Module.bdh(db, C("Shop"), C("city"), 3);
        Module.bdh(db, C("Product"), C("name"), 3);
        Module.bdh(db, C("Product"), C("price"), 1);
        Module.bdh(db, C("Product"), C("shop"), 4);
        Module.bdh(db, C("Product"), C("tags"), 7);
        Module.bdh(db, C("Product"), C("stock"), 0);
        return db;
    }

    internal static @object* Shop(database* db, string type, string name)
    {
        @object* o = Module.newObject(db, C(type));
        Module.bdt(db, o, C("name"), C(name));
        return o;
    }

    internal static @object* Product(database* db, string name, float price, @object* shop, params string[] tags)
    {
        @object* o = Module.newObject(db, C("Product"));
        Module.bdt(db, o, C("name"), C(name));
        Module.bdt(db, o, C("price"), price);
        // shop may be null, for a product with no shop.
        Module.bdt(db, o, C("shop"), shop);
        collection* set = null;
        // The tags set is read from the new object and filled in place.
        Module.bdu(db, o, C("tags"), &set);
        foreach (string tag in tags)
        {
            Module.bdw(db, set, C(tag));
        }

        return o;
    }

    [Fact]
    public void ValuesAreSetAndReadWithTheirResultCodes()
    {
        database* db = NewStore();
        @object* shop = Shop(db, "Corner", "Books & Co");
        @object* book = Product(db, "Atlas", 12.5f, shop, "maps");
        Assert.Equal(1, Module.bdt(db, book, C("stock"), 4));
        int stock = 0;
        float price = 0;
        sbyte* name = null;
        @object* owner = null;
        Assert.Equal(1, Module.bdu(db, book, C("stock"), &stock));
        Assert.Equal(4, stock);
        Assert.Equal(1, Module.bdu(db, book, C("price"), &price));
        Assert.Equal(12.5f, price);
        Assert.Equal(1, Module.bdu(db, book, C("name"), &name));
        Assert.Equal("Atlas", S(name));
        Assert.Equal(1, Module.bdu(db, book, C("shop"), &owner));
        Assert.True(owner == shop);
        Assert.Equal(1, Module.bdu(db, shop, C("name"), &name));
        Assert.Equal("Books & Co", S(name));

        // Read codes: -1 for no object, -2 for an unknown property, -3 for an out-pointer of the
        // wrong kind.
        Assert.Equal(-1, Module.bdu(db, null, C("stock"), &stock));
        Assert.Equal(-2, Module.bdu(db, book, C("colour"), &stock));
        Assert.Equal(-3, Module.bdu(db, book, C("name"), &stock));
        // A write answers -1 for a wrong kind, an unknown property or no object alike.
        Assert.Equal(-1, Module.bdt(db, book, C("name"), 3));
        Assert.Equal(-1, Module.bdt(db, book, C("colour"), 3));
        Assert.Equal(-1, Module.bdt(db, null, C("stock"), 3));

        Assert.True(Module.bdi(db, C("Product"), Module.bfi(book)) == book);
        Assert.True(Module.bdi(db, C("Shop"), Module.bfi(shop)) == shop);
        // A shop's OID does not find anything in the Product extent.
        Assert.True(Module.bdi(db, C("Product"), Module.bfi(shop)) == null);
    }

    [Fact]
    public void TypesKnowTheirSubtypesSupertypesAndProperties()
    {
        database* db = NewStore();
        @object* shop = Shop(db, "Boutique", "Hats");
        Assert.Equal(1, Module.bdc(db, C("Shop"), C("Corner")));
        // A type counts as a subtype of itself.
        Assert.Equal(1, Module.bdc(db, C("Shop"), C("Shop")));
        Assert.Equal(0, Module.bdc(db, C("Corner"), C("Shop")));
        Assert.Equal(0, Module.bdc(db, C("Product"), C("Corner")));
        Assert.Equal("Boutique", S(Module.bdf(db, C("Corner"))));
        // A type with no supertype gives empty text.
        Assert.Equal("", S(Module.bdf(db, C("Shop"))));
        Assert.Equal(3, Module.bdg(db, C("Corner"), C("city")));
        Assert.Equal(-1, Module.bdg(db, C("Corner"), C("price")));

        // Adding a property that already exists fails, and so does adding one to an unknown type;
        // a new one on Shop reaches Corner and existing objects at once.
        Assert.Equal(-1, Module.bdh(db, C("Shop"), C("city"), 3));
        Assert.Equal(-1, Module.bdh(db, C("Nowhere"), C("city"), 3));
        Assert.Equal(1, Module.bdh(db, C("Shop"), C("rating"), 0));
        Assert.Equal(0, Module.bdg(db, C("Corner"), C("rating")));
        Assert.Equal(1, Module.bdt(db, shop, C("rating"), 5));

        // The walk gives only the types without a supertype, Product then Shop, then null.
        Assert.Equal("Product", S(Module.bcy(db)));
        Assert.Equal("Shop", S(Module.bcz(db)));
        Assert.True(Module.bcz(db) == null);
    }

    [Fact]
    public void DeletedObjectsLeaveTheirExtent()
    {
        database* db = NewStore();
        @object* first = Shop(db, "Shop", "A");
        @object* second = Shop(db, "Shop", "B");
        for (int i = 0; i < 6; i++)
        {
            Shop(db, "Shop", "C");
        }

        int oid = Module.bfi(first);
        // Deleting answers 1; the OID then finds nothing, while the others still do.
        Assert.Equal(1, Module.bdr(db, first));
        Assert.True(Module.bdi(db, C("Shop"), oid) == null);
        Assert.True(Module.bdi(db, C("Shop"), Module.bfi(second)) == second);
        Assert.Equal(-1, Module.bdr(db, null));

        // OID 8 follows the deleted OID 1 in its bucket of the extent: a save and a load keep it.
        string file = System.IO.Path.GetTempFileName();
        Assert.Equal(1, Module.bdy(db, C(file)));
        Assert.Equal(1, Module.bdz(db, C(file)));
        Assert.True(Module.bdi(db, C("Shop"), 8) != null);
        System.IO.File.Delete(file);
    }

    [Fact]
    public void SetsTakeValuesOfTheirKindOnly()
    {
        database* db = NewStore();
        @object* hat = Product(db, "Hat", 9f, null, "red", "wool");
        collection* tags = null;
        Assert.Equal(1, Module.bdu(db, hat, C("tags"), &tags));
        // The count for each value starts at 1.
        Assert.Equal(1, Module.bew(tags, Module.bco(db, C("wool"))));
        // A string set refuses an int or an object with -2; a missing set gives -1.
        Assert.Equal(-2, Module.bdw(db, tags, 3));
        Assert.Equal(-2, Module.bdw(db, tags, hat));
        Assert.Equal(-1, Module.bdw(db, null, C("x")));
        Assert.Equal(1, Module.bdw(db, tags, C("red")));
        // Adding red a second time is accepted and its count becomes 2, so the set keeps
        // duplicates.
        Assert.Equal(2, Module.bew(tags, Module.bco(db, C("red"))));
        // A set out-pointer on a string property gives -3.
        Assert.Equal(-3, Module.bdu(db, hat, C("name"), &tags));
    }
}
