/*
 * Checks getCost against the shipped data/pricelist.txt. Each expected price is worked out in the
 * test from a rule's base and per-kg, per-item or per-line rates, times the zone factor between
 * the two zip codes. The price list is parsed once and shared by all tests, which only read it.
 */
using Xunit;

public unsafe class ShippingTests
{
    private static ShippingCost* shipped;

    // The shipped data/pricelist.txt, read once through the PricelistParser.
    private static ShippingCost* Pricelist()
    {
        // The first call reads the file, and readPricelist must return 1 or the test fails.
        if (shipped == null)
        {
            shipped = (ShippingCost*)Module.@new((uint)sizeof(ShippingCost));
            PricelistParser* parser = Module.initPricelistParser((PricelistParser*)Module.@new((uint)sizeof(PricelistParser)));
            Module.setShippingCost(parser, shipped);
            Assert.Equal(1, Module.readPricelist(parser, BuildTests.C(System.IO.Path.Combine(BuildTests.Root, "data", "pricelist.txt"))));
            Module.destroyPricelistParser(parser);
        }

        return shipped;
    }

    private static float Cost(float weight, string from, string to, int items, string merch, int lines)
    {
        // A null merch is passed on as a null pointer.
        return Module.getCost(Pricelist(), weight, BuildTests.C(from), BuildTests.C(to), items, merch == null ? null : BuildTests.C(merch), lines);
    }

    [Fact]
    public void CostBetweenTwoZipCodesIsTheRuleTimesTheZoneFactor()
    {
        // local (10115) to inland (50667): factor 1.2; rule "parcel": 4.90 + 0.50/kg + 0.20/item
        Assert.Equal((4.90 + 0.50 * 2 + 0.20 * 1) * 1.2, Cost(2f, "10115", "50667", 1, "shirts", 1), 3);
        Assert.Equal((4.90 + 0.50 * 2 + 0.20 * 4) * 1.2, Cost(2f, "10115", "50667", 4, "shirts", 2), 3);
        // 20 kg: "heavy" (priority 5) and "parcel" (1) both match; heavy decides: 9.90 + 0.30/kg
        Assert.Equal((9.90 + 0.30 * 20) * 1.2, Cost(20f, "10115", "50667", 1, "shirts", 1), 3);
    }

    [Fact]
    public void HigherPriorityRuleDecidesWhileItsConditionsHold()
    {
        // islands (25500) to inland (50667): factor 1.4; "books" (8): 1.90 + 0.60/kg + 0.50/line, items <= 3
        Assert.Equal((1.90 + 0.60 * 1 + 0.50 * 2) * 1.4, Cost(1f, "25500", "50667", 2, "books", 2), 3);
        // With 4 items the books rule no longer holds, so parcel applies: (4.90 + 0.50 + 0.80) ×
        // 1.4 = 8.68.
        Assert.Equal((4.90 + 0.50 * 1 + 0.20 * 4) * 1.4, Cost(1f, "25500", "50667", 4, "books", 2), 3);
    }

    [Fact]
    public void BadInputOrNoRuleGivesMinusOne()
    {
        // An unknown zip code, a four-digit zip code, a negative weight, a null merchandise and 40
        // kg each give -1.
        Assert.Equal(-1f, Cost(2f, "99999", "50667", 1, "shirts", 1));
        Assert.Equal(-1f, Cost(2f, "10115", "5000", 1, "shirts", 1));
        Assert.Equal(-1f, Cost(-1f, "10115", "50667", 1, "shirts", 1));
        Assert.Equal(-1f, Cost(2f, "10115", "50667", 1, null, 1));
        Assert.Equal(-1f, Cost(40f, "10115", "50667", 1, "shirts", 1));
    }
}
