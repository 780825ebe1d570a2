/*
 * Checks the HTML the CGI front end returns for each page transaction by sending query strings
 * through the ShopServer fixture, and calls the cart-modifier helpers of Module directly. The
 * fixture starts one server for the whole class, so every test here reads the same store and
 * relies on its contents staying as loaded.
 */
using Xunit;
using static BuildTests;

public unsafe class PagesTests : IClassFixture<ShopServer>
{
    private readonly ShopServer shop;

    public PagesTests(ShopServer shop) => this.shop = shop;

    [Fact]
    public void EachTransactionGivesItsPage()
    {
        string shops = shop.Request("transaction=getShops");
        Assert.Contains("<li><a href=\"?transaction=visitShop&amp;oid=1\">North Books</a>, Hamburg</li>", shops);
        // Splitting on "<li>" gives one more piece than there are items, so 3 here means exactly
        // three shops are listed.
        Assert.Equal(3, shops.Split("<li>").Length - 1);

        string north = shop.Request("transaction=visitShop&oid=1");
        Assert.Contains("<title>North Books</title>", north);
        Assert.Contains("oid=4\">The Hobbit</a></td><td>books</td><td>8.99</td>", north);
        Assert.Contains("Playing Cards", north);
        Assert.DoesNotContain("Catan", north);

        string hobbit = shop.Request("transaction=getProduct&oid=4");
        Assert.Contains("<p>J. R. R. Tolkien</p>", hobbit);
        Assert.Contains("Price: 8.99, weight: 0.30 kg, in stock: 12, tags: classic, fantasy", hobbit);
        Assert.Contains("oid=1\">North Books</a>, Hamburg", hobbit);
        string record = shop.Request("transaction=getProduct&oid=8");
        // A product with no text still gets its paragraph, empty and right after the heading.
        Assert.Contains("<h1>Kind of Blue</h1>\n<p></p>", record);

        string music = shop.Request("transaction=getProductbyCategory&category=music");
        Assert.Contains("<h1>Category music</h1>", music);
        Assert.Contains("Abbey Road</a></td><td>14.50</td><td>South Sounds</td>", music);
        // Counted the same way, four pieces minus one means four <tr> tags on the category page.
        Assert.Equal(4, music.Split("<tr>").Length - 1);
    }

    [Fact]
    public void UnknownOidsCategoriesAndMissingArgumentsSaySo()
    {
        Assert.Contains("There is no shop with the OID 99", shop.Request("transaction=visitShop&oid=99"));
        // A non-numeric oid is echoed back in the message rather than rejected as malformed.
        Assert.Contains("There is no product with the OID x1", shop.Request("transaction=getProduct&oid=x1"));
        Assert.Contains("There is no product with the OID (none given)", shop.Request("transaction=getProduct"));
        Assert.Contains("no products in the category toys", shop.Request("transaction=getProductbyCategory&category=toys"));
    }

    [Fact]
    public void AContinuationWritesTheRowsAlone()
    {
        string rows = shop.Request("transaction=getShopsCont");
        // A continuation reply is the header followed directly by a newline and the rows, with no
        // <html> wrapper around them.
        Assert.StartsWith("Content-Type: text/html\r\n\r\n\n<li>", rows);
        Assert.DoesNotContain("<html>", rows);
        Assert.Equal(3, rows.Split("<li>").Length - 1);
        string product = shop.Request("transaction=getProductCont&oid=5");
        Assert.Contains("<h1>Dune</h1>", product);
        Assert.DoesNotContain("<title>", product);
    }

    [Fact]
    public void CartModifiersAreNamedByAnOidAndAChange()
    {
        // A modifier name needs text on both sides of the underscore: "12_qty" passes, while "12_"
        // and "qty" fail.
        Assert.Equal(1, Module.isCartModifier(C("12_qty")));
        Assert.Equal(0, Module.isCartModifier(C("12_")));
        Assert.Equal(0, Module.isCartModifier(C("qty")));
        Assert.Equal(1, Module.isCartModifierForOID(C("12_qty"), C("12")));
        // The part before the underscore must equal the OID: "13_qty" is not a modifier for "12".
        Assert.Equal(0, Module.isCartModifierForOID(C("13_qty"), C("12")));
    }
}
