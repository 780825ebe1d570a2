/*
 * Builds a small schema of shops and products and tests the basic store calls on it: typed reads
 * and writes with their result codes, OID lookup, type inheritance, object deletion and sets.
 * NewStore, Shop and Product are shared helpers that the file tests also use, and every call takes
 * the database pointer that NewStore returns. Result codes follow one pattern: 1 for success, and
 * negative values for a null object or set, an unknown name, or a value of the wrong kind.
 */
using Xunit;
using static BuildTests;

public unsafe class StoreTests
{
    // Shop(name, city) > Boutique > Corner; Product(name, price, shop, tags, stock).
    internal static database* NewStore()
    {
        // addProperty on an unknown type fails with -1, as the types test shows, so every type is
        // created before any property names it.
        database* db = Module.newDatabase((database*)Module.@new((uint)sizeof(database)), C("shop"), 7);
        Module.newType(db, C("Shop"), null);
        Module.newType(db, C("Boutique"), C("Shop"));
        Module.newType(db, C("Corner"), C("Boutique"));
        Module.newType(db, C("Product"), null);
        Module.addProperty(db, C("Shop"), C("name"), 3);
        Module.addProperty(db, C("Shop"), C("city"), 3);
        Module.addProperty(db, C("Product"), C("name"), 3);
        Module.addProperty(db, C("Product"), C("price"), 1);
        Module.addProperty(db, C("Product"), C("shop"), 4);
        Module.addProperty(db, C("Product"), C("tags"), 7);
        Module.addProperty(db, C("Product"), C("stock"), 0);
        return db;
    }

    /// <summary>
    /// Creates an object of the given type, which may be Shop or any subtype of it, and sets its
    /// name.
    /// </summary>
    internal static @object* Shop(database* db, string type, string name)
    {
        @object* o = Module.newObject(db, C(type));
        Module.setPropertyValue(db, o, C("name"), C(name));
        return o;
    }

    /// <summary>
    /// The tags set already belongs to the new object. getPropertyValue hands it out and
    /// insertIntoSet fills it in place, so no set is created or stored back. The shop argument may
    /// be null.
    /// </summary>
    internal static @object* Product(database* db, string name, float price, @object* shop, params string[] tags)
    {
        @object* o = Module.newObject(db, C("Product"));
        Module.setPropertyValue(db, o, C("name"), C(name));
        Module.setPropertyValue(db, o, C("price"), price);
        Module.setPropertyValue(db, o, C("shop"), shop);
        collection* set = null;
        Module.getPropertyValue(db, o, C("tags"), &set);
        foreach (string tag in tags)
        {
            Module.insertIntoSet(db, set, C(tag));
        }

        return o;
    }

    [Fact]
    public void ValuesAreSetAndReadWithTheirResultCodes()
    {
        database* db = NewStore();
        @object* shop = Shop(db, "Corner", "Books & Co");
        @object* book = Product(db, "Atlas", 12.5f, shop, "maps");
        Assert.Equal(1, Module.setPropertyValue(db, book, C("stock"), 4));
        int stock = 0;
        float price = 0;
        sbyte* name = null;
        @object* owner = null;
        Assert.Equal(1, Module.getPropertyValue(db, book, C("stock"), &stock));
        Assert.Equal(4, stock);
        Assert.Equal(1, Module.getPropertyValue(db, book, C("price"), &price));
        Assert.Equal(12.5f, price);
        Assert.Equal(1, Module.getPropertyValue(db, book, C("name"), &name));
        Assert.Equal("Atlas", S(name));
        Assert.Equal(1, Module.getPropertyValue(db, book, C("shop"), &owner));
        Assert.True(owner == shop);
        Assert.Equal(1, Module.getPropertyValue(db, shop, C("name"), &name));
        Assert.Equal("Books & Co", S(name));

        // Reads fail with -1 for a null object and -2 for an unknown property. They fail with -3
        // when the property's kind differs from the pointer type passed, here a string read into
        // an int.
        Assert.Equal(-1, Module.getPropertyValue(db, null, C("stock"), &stock));
        Assert.Equal(-2, Module.getPropertyValue(db, book, C("colour"), &stock));
        Assert.Equal(-3, Module.getPropertyValue(db, book, C("name"), &stock));
        // Writes return -1 for all of these errors: a wrong value kind, an unknown property or a
        // null object.
        Assert.Equal(-1, Module.setPropertyValue(db, book, C("name"), 3));
        Assert.Equal(-1, Module.setPropertyValue(db, book, C("colour"), 3));
        Assert.Equal(-1, Module.setPropertyValue(db, null, C("stock"), 3));

        // OIDs are looked up within one type's extent, so the shop's OID finds nothing in the
        // Product extent, which holds only the book.
        Assert.True(Module.findObjectByOid(db, C("Product"), Module.getOid(book)) == book);
        Assert.True(Module.findObjectByOid(db, C("Shop"), Module.getOid(shop)) == shop);
        Assert.True(Module.findObjectByOid(db, C("Product"), Module.getOid(shop)) == null);
    }

    [Fact]
    public void TypesKnowTheirSubtypesSupertypesAndProperties()
    {
        database* db = NewStore();
        @object* shop = Shop(db, "Boutique", "Hats");
        // isSubtype takes the supertype first. Shop over Corner is true through Boutique, and
        // every type counts as its own subtype.
        Assert.Equal(1, Module.isSubtype(db, C("Shop"), C("Corner")));
        Assert.Equal(1, Module.isSubtype(db, C("Shop"), C("Shop")));
        Assert.Equal(0, Module.isSubtype(db, C("Corner"), C("Shop")));
        Assert.Equal(0, Module.isSubtype(db, C("Product"), C("Corner")));
        Assert.Equal("Boutique", S(Module.getSupertypeName(db, C("Corner"))));
        // A root type has an empty supertype name.
        Assert.Equal("", S(Module.getSupertypeName(db, C("Shop"))));
        // Corner sees city through Boutique and Shop; a property of an unrelated type gives -1.
        Assert.Equal(3, Module.getPropertyKind(db, C("Corner"), C("city")));
        Assert.Equal(-1, Module.getPropertyKind(db, C("Corner"), C("price")));

        Assert.Equal(-1, Module.addProperty(db, C("Shop"), C("city"), 3));
        Assert.Equal(-1, Module.addProperty(db, C("Nowhere"), C("city"), 3));
        // A property added to Shop after a Boutique object exists shows up in Corner and can be
        // set on that object at once.
        Assert.Equal(1, Module.addProperty(db, C("Shop"), C("rating"), 0));
        Assert.Equal(0, Module.getPropertyKind(db, C("Corner"), C("rating")));
        Assert.Equal(1, Module.setPropertyValue(db, shop, C("rating"), 5));

        // Only root types are walked. Product comes before Shop here although Shop was created
        // first, and null ends the walk.
        Assert.Equal("Product", S(Module.firstTopLevelTypeName(db)));
        Assert.Equal("Shop", S(Module.nextTopLevelTypeName(db)));
        Assert.True(Module.nextTopLevelTypeName(db) == null);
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

        // Eight shops with OIDs 1 to 8 exist when the first one is deleted.
        int oid = Module.getOid(first);
        Assert.Equal(1, Module.deleteObject(db, first));
        Assert.True(Module.findObjectByOid(db, C("Shop"), oid) == null);
        Assert.True(Module.findObjectByOid(db, C("Shop"), Module.getOid(second)) == second);
        // Deleting a null object is refused with -1.
        Assert.Equal(-1, Module.deleteObject(db, null));

        // OID 8 follows the deleted OID 1 in its bucket of the extent: a save and a load keep it.
        string file = System.IO.Path.GetTempFileName();
        Assert.Equal(1, Module.saveStore(db, C(file)));
        Assert.Equal(1, Module.loadStore(db, C(file)));
        Assert.True(Module.findObjectByOid(db, C("Shop"), 8) != null);
        System.IO.File.Delete(file);
    }

    [Fact]
    public void SetsTakeValuesOfTheirKindOnly()
    {
        database* db = NewStore();
        // The hat has no shop and two tags.
        @object* hat = Product(db, "Hat", 9f, null, "red", "wool");
        collection* tags = null;
        Assert.Equal(1, Module.getPropertyValue(db, hat, C("tags"), &tags));
        // countOccurrences is given the copy of the string returned by internString.
        Assert.Equal(1, Module.countOccurrences(tags, Module.internString(db, C("wool"))));
        // Inserting an int or an object into this set of strings fails with -2, and inserting into
        // a null set fails with -1.
        Assert.Equal(-2, Module.insertIntoSet(db, tags, 3));
        Assert.Equal(-2, Module.insertIntoSet(db, tags, hat));
        Assert.Equal(-1, Module.insertIntoSet(db, null, C("x")));
        // Sets keep duplicates: inserting red again makes its count 2.
        Assert.Equal(1, Module.insertIntoSet(db, tags, C("red")));
        Assert.Equal(2, Module.countOccurrences(tags, Module.internString(db, C("red"))));
        // Reading a string property into a collection pointer gives -3, as it does with an int
        // pointer.
        Assert.Equal(-3, Module.getPropertyValue(db, hat, C("name"), &tags));
    }
}
