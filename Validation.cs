internal unsafe partial class Module
{
    public static int isVowel(Validation* self, sbyte c)
    {
        return strchr(cstr("aeiouyAEIOUY"u8), c) != null ? 1 : 0;
    }

    // Separators out: only letters and digits stay, so a letter still reaches the check.
    public static void removeSeparators(Validation* self, sbyte* nm)
    {
        int kept = 0;
        for (int pos = 0; nm[pos] != 0; pos++)
        {
            if (isdigit(nm[pos]) != 0 || isalpha(nm[pos]) != 0)
            {
                nm[kept++] = nm[pos];
            }
        }

        nm[kept] = 0;
    }

    public static void removeCardNumberSeparators(Validation* self, sbyte* no)
    {
        removeSeparators(self, no);
    }

    // Luhn check: 0 for a valid number, 1 (as for a wrong length) otherwise.
    public static int checkLuhn(Validation* self, sbyte* no, int length)
    {
        int sum = 0;
        for (int pos = 0; pos < length; pos++)
        {
            int digit = no[length - 1 - pos] - 48;
            if (digit < 0 || digit > 9)
            {
                return 1;
            }

            if (pos % 2 == 1)
            {
                digit = digit * 2 > 9 ? digit * 2 - 9 : digit * 2;
            }

            sum = sum + digit;
        }

        return sum % 10 == 0 ? 0 : 1;
    }
}
