internal unsafe partial class Module
{
    /// <summary>
    /// Parses zip as an integer and returns the first ZipRange, in slot order, whose range text at
    /// +32 lists it, cast to sbyte*, or null if none does. The range text holds single numbers or
    /// low-high pairs, split by any non-digit characters. With text "100-199,300" and zip "305",
    /// the first item gives 100 to 199 and the second 300 to 300, so neither matches.
    /// </summary>
    public static sbyte* findZone(ShippingCost* self, sbyte* zip)
    {
        int code = atoi(zip);
        int index = 0;
        sbyte* zone = null;
        // The slots at the start of the ShippingCost end with a zero entry; the search stops there
        // or at the first match.
        while (zone == null && *(int*)((nint)self + index * 4) != 0)
        {
            ZipRange* range = (ZipRange*)*(int*)((nint)self + index * 4);
            sbyte* text = (sbyte*)*(int*)((nint)range + 32);
            while (zone == null && *text != 0)
            {
                int low = atoi(text);
                // A number with no '-' after it is a range of one code.
                int high = low;
                // This loop consumes the digits and every '-' (45). Each '-' rereads the number
                // after it as the upper bound, so "10-20-30" ends with low 10 and high 30.
                while (isdigit(*text) != 0 || *text == 45)
                {
                    if (*text == 45)
                    {
                        high = atoi(text + 1);
                    }

                    text = text + 1;
                }

                if (code >= low && code <= high)
                {
                    zone = (sbyte*)range;
                }

                // Skips separators to the next number, stopping at the end of the text, which ends
                // this range's inner loop.
                while (*text != 0 && isdigit(*text) == 0)
                {
                    text = text + 1;
                }
            }

            index = index + 1;
        }

        return zone;
    }

    // The table is square: column k holds the factor towards the zone of row k.
    public static float getZoneFactor(ShippingCost* self, sbyte* fromZone, sbyte* toZone)
    {
        // Both zone names are turned into rows of the factor table. If there is no entry, the
        // result is -1, and getCost treats that as a failure.
        sbyte* factor = getFactorEntry(self, findZoneRow(self, fromZone), findZoneRow(self, toZone));
        return factor == null ? -1f : (float)atof(factor);
    }

    // Conditions are rows of words at +40: field, operator, value(s); +4 counts them.
    public static int isApplicable(rule* self, float weight, sbyte* zone1, sbyte* zone2, int nof, sbyte* merch, int nolineitems)
    {
        // Every condition must hold, and the loop stops at the first that fails, so a rule with no
        // conditions always applies.
        int holds = 1;
        int condition = 0;
        while (holds != 0 && condition < *(int*)((nint)self + 4))
        {
            // Each condition row is 40 bytes, ten word pointers filled by storeWords: word 0 is
            // the field, word 1 the operator, and words 2 to 9 the values.
            nint words = (nint)self + 40 + condition * 40;
            sbyte* field = (sbyte*)*(int*)words;
            sbyte* op = (sbyte*)*(int*)(words + 4);
            sbyte* text = null;
            // Any field name other than those below compares the weight.
            float value = weight;
            if (strcmp(field, cstr("items"u8)) == 0)
            {
                value = nof;
            }
            else if (strcmp(field, cstr("lines"u8)) == 0)
            {
                value = nolineitems;
            }
            else if (strcmp(field, cstr("from"u8)) == 0)
            {
                text = zone1;
            }
            else if (strcmp(field, cstr("to"u8)) == 0)
            {
                text = zone2;
            }
            else if (strcmp(field, cstr("merch"u8)) == 0)
            {
                text = merch;
            }

            // The zone and merch fields hold when the text equals any listed value, ignoring case;
            // their operator word is not read.
            if (text != null)
            {
                holds = 0;
                for (int column = 2; column < 10; column++)
                {
                    if (*(int*)(words + column * 4) != 0 && stricmp(text, (sbyte*)*(int*)(words + column * 4)) == 0)
                    {
                        holds = 1;
                    }
                }
            }
            else
            {
                // Numeric fields use the first value word as the limit and pass the sign of the
                // comparison to compare. For example, items 3 against limit "5" passes -1.
                float limit = (float)atof((sbyte*)*(int*)(words + 8));
                holds = compare(op, value < limit ? -1 : value > limit ? 1 : 0);
            }

            condition = condition + 1;
        }

        return holds;
    }

    // Cost figures at +440: base, per kg, per item, per line item; the sum times the zone factor.
    public static float getCost(rule* self, float weight, int nof, float zoneFactor, int nolineitems)
    {
        // A missing rule, or a negative factor such as the -1 from getZoneFactor, makes the cost
        // -1.
        if (self == null || zoneFactor < 0f)
        {
            return -1f;
        }

        // With base 5, 2 per kg at weight 3, 1 per item for 2 items, no lines and factor 1.5, the
        // cost is (5 + 6 + 2 + 0) * 1.5 = 19.5.
        return (ruleFigure(self, 0) + ruleFigure(self, 1) * weight + ruleFigure(self, 2) * nof + ruleFigure(self, 3) * nolineitems) * zoneFactor;
    }

    public static float ruleFigure(rule* self, int index)
    {
        // An empty slot counts as 0, so "cost 5" charges only a base of 5.
        int figure = *(int*)((nint)self + 440 + index * 4);
        return figure == 0 ? 0f : (float)atof((sbyte*)figure);
    }

    // Ends the first word of text and gives the text after it, blanks skipped.
    public static sbyte* cutWord(sbyte* text)
    {
        // Works in place: the blank after the first word is overwritten with a terminator, so the
        // caller's pointer then reads only that word. Text with no blank yields a pointer to its
        // terminator, an empty rest.
        while (*text != 0 && isspace(*text) == 0)
        {
            text = text + 1;
        }

        if (*text != 0)
        {
            *text = 0;
            text = text + 1;
        }

        while (isspace(*text) != 0)
        {
            text = text + 1;
        }

        return text;
    }

    /// <summary>
    /// Splits text into at most ten words and stores a strdup copy of each in consecutive 4-byte
    /// slots. Further words are ignored and slots past the last word are not written.
    /// </summary>
    public static void storeWords(sbyte* text, nint slots)
    {
        int count = 0;
        while (*text != 0 && count < 10)
        {
            sbyte* rest = cutWord(text);
            *(int*)(slots + count * 4) = (int)strdup(text);
            count = count + 1;
            text = rest;
        }
    }

    // Reads the price list fnm into the ShippingCost at +648; the zip ranges go to null-ended ZipRange* slots
    // from +0 of the ShippingCost, +652 holds the rule being read. 0 when the file does not open.
    public static int readPricelist(PricelistParser* self, sbyte* fnm)
    {
        // The first 512 bytes of the parser serve as the line buffer.
        sbyte* line = (sbyte*)self;
        ShippingCost* cost = (ShippingCost*)*(int*)((nint)self + 648);
        _iobuf* file = fopen(fnm, cstr("r"u8));
        *(int*)((nint)self + 512) = (int)file;
        // c carries over from line to line; the outer loop ends after the line during which end of
        // file was read.
        int c = 0;
        while (file != null && c != -1)
        {
            int length = 0;
            c = fgetc(file);
            while (c != -1 && c != 10)
            {
                // Characters past 511 are dropped but still read, so the next line starts after
                // the newline.
                if (length < 511)
                {
                    line[length] = (sbyte)c;
                    length = length + 1;
                }

                c = fgetc(file);
            }

            line[length] = 0;
            // The rule being read is kept at +652 between lines, so "if" and "cost" lines apply to
            // the last "rule" line.
            rule* current = (rule*)*(int*)((nint)self + 652);
            int slot = 0;
            // A line starting with '[' (91) is kept whole as a factor row. Any other line has its
            // first word cut off as the keyword, and rest points to the text after it.
            sbyte* rest = *line == 91 ? line : cutWord(line);
            if (*line == 91)
            {
                addFactorRow(cost, line);
                // Each factor row also sets the column count to the row count, which keeps the
                // table square.
                setColumnCount(cost, getFactorRowCount(cost));
            }
            else if (strcmp(line, cstr("name"u8)) == 0)
            {
                setName(cost, rest);
            }
            else if (strcmp(line, cstr("zone"u8)) == 0)
            {
                // "zone NAME RANGES": the word after the keyword names the zone, and the remaining
                // text is its range list.
                ZipRange* range = initZipRange((ZipRange*)@new((uint)sizeof(ZipRange)));
                sbyte* ranges = cutWord(rest);
                setName(range, rest);
                setRanges(range, ranges);
                // The new range takes the first empty slot, which keeps the list null-ended for
                // findZone.
                while (*(int*)((nint)cost + slot * 4) != 0)
                {
                    slot = slot + 1;
                }

                *(int*)((nint)cost + slot * 4) = (int)range;
            }
            else if (strcmp(line, cstr("rule"u8)) == 0)
            {
                // "rule N LABEL": N goes to +0 and the next word, at most 31 characters, to +8.
                // The rule is listed from +2592 of the ShippingCost.
                current = initRule((rule*)@new((uint)sizeof(rule)));
                *(int*)current = atoi(rest);
                strncpy((sbyte*)((nint)current + 8), cutWord(rest), 31u);
                while (*(int*)((nint)cost + 2592 + slot * 4) != 0)
                {
                    slot = slot + 1;
                }

                *(int*)((nint)cost + 2592 + slot * 4) = (int)current;
                *(int*)((nint)self + 652) = (int)current;
            }
            else if (strcmp(line, cstr("if"u8)) == 0)
            {
                // Writes the words into the next free 40-byte condition row, then raises the
                // condition count at +4 that isApplicable reads.
                storeWords(rest, (nint)current + 40 + *(int*)((nint)current + 4) * 40);
                *(int*)((nint)current + 4) = *(int*)((nint)current + 4) + 1;
            }
            else if (strcmp(line, cstr("cost"u8)) == 0)
            {
                // The words overwrite the rule's cost slots, of which ruleFigure reads the first
                // four.
                storeWords(rest, (nint)current + 440);
            }
        }

        return file != null ? 1 : 0;
    }
}
