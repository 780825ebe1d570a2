/*
 * Tests the form field checks of one shared Validation object, created once in a static field. The
 * name, phone and password checks return 1 when an entry is accepted and another number for each
 * kind of rejection. The card number checks return 0 for a valid number and 1 otherwise. The phone
 * and card checks drop separators from the buffer they are given, so the caller's text changes.
 */
using Xunit;
using static BuildTests;

public unsafe class ValidationTests
{
    private static readonly Validation* V = Module.initValidation((Validation*)Module.@new((uint)sizeof(Validation)));

    [Fact]
    public void NamesNeedPlausibleLetterRuns()
    {
        Assert.Equal(1, Module.checkFirstName(V, C("Maria")));
        Assert.Equal(1, Module.checkFirstName(V, C("Schmidt")));
        Assert.Equal(1, Module.checkLastName(V, C("Lynn")));
        // Rejected names include a run of eight consonants, four equal vowels, Eia and Brr, and
        // all of them get 12.
        Assert.Equal(12, Module.checkFirstName(V, C("Xqzwrtpl")));
        Assert.Equal(12, Module.checkFirstName(V, C("Baaaab")));
        Assert.Equal(12, Module.checkFirstName(V, C("Eia")));
        Assert.Equal(12, Module.checkLastName(V, C("Brr")));
    }

    [Fact]
    public void PhoneNumbersLoseTheirSeparatorsButNotLetters()
    {
        sbyte* phone = C("030 123-4567");
        Assert.Equal(1, Module.checkPhoneNumber(V, phone));
        Assert.Equal("0301234567", S(phone));
        // The fax check also accepts parentheses, slashes and dots between the digits.
        Assert.Equal(1, Module.checkFaxNumber(V, C("(030) 12 / 34 . 56 - 7")));
        Assert.Equal(7, Module.checkPhoneNumber(V, C("030 12E-4567")));
        // A letter among the digits gives 7; four digits left after the separators are dropped
        // gives 6.
        Assert.Equal(6, Module.checkPhoneNumber(V, C("1 - 2 - 3 - 4")));
    }

    [Fact]
    public void CardNumbersPassTheLuhnCheck()
    {
        sbyte* card = C("4111 1111 1111 1111");
        // For 4111111111111111, doubling every second digit from the left gives 8 plus seven 2s,
        // which is 22. The other eight 1s add 8, for a total of 30, a multiple of ten. Ending in 2
        // makes the total 31, so the next number fails.
        Assert.Equal(0, Module.checkCardNumberOf16Digits(V, card));
        Assert.Equal("4111111111111111", S(card));
        Assert.Equal(1, Module.checkCardNumberOf16Digits(V, C("4111-1111-1111-1112")));
        Assert.Equal(1, Module.checkCardNumberOf16Digits(V, C("4111 1111 1111 111A")));
        Assert.Equal(0, Module.checkCardNumberOf15Digits(V, C("3782 822463 10005")));
        Assert.Equal(0, Module.checkCardNumberOf13Or16Digits(V, C("4222 2222 22222")));
        Assert.Equal(1, Module.checkCardNumberOf13Or16Digits(V, C("4111 1111 1111 111")));
    }

    [Fact]
    public void RepeatedEntriesMustMatch()
    {
        Assert.Equal(5, Module.checkPasswordRepeat(V, C("secret1"), C("secret2")));
        Assert.Equal(1, Module.checkPasswordRepeat(V, C("secret1"), C("secret1")));
        // Equal entries of three characters still give 6, so the check applies a rule beyond
        // equality.
        Assert.Equal(6, Module.checkPasswordRepeat(V, C("abc"), C("abc")));
    }
}
