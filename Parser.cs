using System;

internal unsafe partial class Module
{
    private static int unnamedVariables;

    // The scanner: its file +0, the keyword spellings +4 (one block, freed by bnw), the current token's text +8,
    // 19 delimiters +528, 44 keyword pointers indexed by token number +548 (token 1, a name: the current text),
    // the put-back token +724, a delimiter read ahead +728, the line +732.
    public static scanner* newScanner(scanner* self)
    {
        memset((void*)self, 0, (uint)sizeof(scanner));
        memcpy((void*)((nint)self + 528), cstr(";,\"{}()[]=:<>+*/!?&"u8), 19u);
        sbyte* spelling = strdup(cstr("! - create \"text\" {set} ; , under with for of to int real type string } properties ( ) object set [ ] = : < > + * / ? &         end variable  "u8));
        *(int*)((nint)self + 4) = (int)spelling;
        for (int token = 0; token < 44; token = token + 1)
        {
            *(int*)((nint)self + 548 + token * 4) = (int)spelling;
            spelling = strchr(spelling, 32);
            *spelling = 0;
            spelling = spelling + 1;
        }

        *(int*)((nint)self + 552) = (int)((nint)self + 8);
        bnk(self, -1);
        return self;
    }

    public static int bno(scanner* self, sbyte* fnm)
    {
        bnp(self);
        *(int*)self = (int)fopen(fnm, cstr("rb"u8));
        bnl(self, 1);
        bnk(self, -1);
        *(int*)((nint)self + 728) = 0;
        return *(int*)self != 0 ? 1 : 0;
    }

    private static int nextCharacter(scanner* self)
    {
        int ch = *(int*)((nint)self + 728);
        *(int*)((nint)self + 728) = 0;
        if (ch == 0)
        {
            ch = *(int*)self != 0 ? fgetc((_iobuf*)*(int*)self) : -1;
        }

        return ch;
    }

    public static int bnu(scanner* self)
    {
        int token;
        if (bnz(self) != 0)
        {
            token = bny(self);
        }
        else
        {
            sbyte* text = (sbyte*)((nint)self + 8);
            int length = 0;
            int ch = nextCharacter(self);
            while (ch != -1 && bnq(self, (sbyte)ch) != 0)
            {
                ch = nextCharacter(self);
            }

            if (ch == 34 || ch == 123)
            {
                // A quoted string, or a set's elements in braces: the text up to the closing mark.
                token = ch == 34 ? 3 : 4;
                int close = ch == 34 ? 34 : 125;
                ch = nextCharacter(self);
                while (ch != -1 && ch != close && length < 519)
                {
                    if (ch == 10)
                    {
                        bnn(self);
                    }

                    text[length] = (sbyte)ch;
                    length = length + 1;
                    ch = nextCharacter(self);
                }

                text[length] = 0;
            }
            else
            {
                while (ch != -1 && bnq(self, (sbyte)ch) == 0 && bnr(self, (sbyte)ch) == 0 && length < 519)
                {
                    text[length] = (sbyte)ch;
                    length = length + 1;
                    ch = nextCharacter(self);
                }

                if (length == 0 && ch != -1)
                {
                    text[0] = (sbyte)ch;
                    length = 1;
                }
                else if (ch != -1 && bnr(self, (sbyte)ch) != 0)
                {
                    *(int*)((nint)self + 728) = ch;
                }

                text[length] = 0;
                // The current text, token 1's spelling, stays out of the keyword lookup.
                *(int*)((nint)self + 552) = 0;
                token = length == 0 ? 41 : bnv(self, text);
                *(int*)((nint)self + 552) = (int)text;
            }
        }

        return token;
    }

    // The parser: the script's file name +0, the error text +256 (bef), the scanner +512, the variables +1248
    // (a cd list), the database +1260.
    public static parser* newParser(parser* self, database* db)
    {
        memset((void*)self, 0, (uint)sizeof(parser));
        newScanner((scanner*)((nint)self + 512));
        bcb(self, db);
        return self;
    }

    // Builds the store from a script: 1 when it is read to its end (0 for an empty or missing file), else the
    // failure result with the message in bef.
    public static int parseScript(database* self, sbyte* fnm)
    {
        parser* script = newParser((parser*)((nint)self + 1132), self);
        int result;
        try
        {
            result = bir(script, fnm);
        }
        catch (System.IO.InvalidDataException failure)
        {
            bin(script);
            result = failure.HResult;
        }

        bnw((scanner*)((nint)script + 512));
        return result;
    }

    // Puts "line N: message" into the error text and stops the statement and the parse.
    private static int parseFailure(parser* self, string message, int error)
    {
        byte[] text = System.Text.Encoding.UTF8.GetBytes("line " + bij(self) + ": " + message);
        int length = Math.Min(text.Length, 255);
        System.Runtime.InteropServices.Marshal.Copy(text, 0, (nint)self + 256, length);
        *(sbyte*)((nint)self + 256 + length) = 0;
        throw new System.IO.InvalidDataException(message) { HResult = error };
    }

    public static int bip(parser* self, int expected, int actual, int error)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        string wanted = expected == 1 ? "a name" : "'" + new string(bih(sc, expected)) + "'";
        return parseFailure(self, "expected " + wanted + " but found '" + new string(bih(sc, actual == 41 ? 41 : 1)) + "'", error);
    }

    public static int bio(parser* self, int code, sbyte* name, int other)
    {
        string[] problems = { "", "unknown type", "type already defined", "no such property", "unknown variable", "wrong value", "property already defined", "wrong assignment to variable" };
        return parseFailure(self, problems[code] + " '" + new string(name) + "'", -1);
    }

    private static int expect(parser* self, int expected)
    {
        int token = bnu((scanner*)((nint)self + 512));
        if (token != expected)
        {
            bip(self, expected, token, -1);
        }

        return token;
    }

    private static sbyte* readName(parser* self)
    {
        expect(self, 1);
        return bco((database*)*(int*)((nint)self + 1260), bih((scanner*)((nint)self + 512), 1));
    }

    // A kind: int, real, string, a type's name (a reference to its objects), or a set of one of these or of sets.
    private static int readKind(parser* self)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        int token = bnu(sc);
        int set = token == 21 ? 1 : 0;
        if (set != 0)
        {
            expect(self, 10);
            token = bnu(sc);
        }

        int kind = token == 12 ? 0 : token == 13 ? 1 : token == 15 ? 3 : token == 1 ? 4 : token == 21 && set != 0 ? 5 : -1;
        if (kind < 0)
        {
            bip(self, 12, token, -1);
        }

        if (token == 1 && bcn((database*)*(int*)((nint)self + 1260), bih(sc, 1)) == null)
        {
            bio(self, 1, bih(sc, 1), 0);
        }

        return set == 0 ? kind : kind < 2 ? kind + 5 : kind + 4;
    }

    // Properties after "with": a name and a kind each, separated by commas, up to the statement's end.
    private static int readProperties(parser* self, sbyte* typeName, int token)
    {
        if (token == 8)
        {
            do
            {
                sbyte* property = readName(self);
                if (bdh((database*)*(int*)((nint)self + 1260), typeName, property, readKind(self)) != 1)
                {
                    bio(self, 6, property, 0);
                }

                token = bnu((scanner*)((nint)self + 512));
            }
            while (token == 6);
        }

        if (token != 5)
        {
            bip(self, 5, token, -1);
        }

        return 1;
    }

    public static int biu(parser* self, int t)
    {
        database* db = (database*)*(int*)((nint)self + 1260);
        sbyte* name = readName(self);
        sbyte* super = null;
        int token = bnu((scanner*)((nint)self + 512));
        if (token == 7)
        {
            super = readName(self);
            if (bcn(db, super) == null)
            {
                bio(self, 1, super, 0);
            }

            token = bnu((scanner*)((nint)self + 512));
        }

        if (newType(db, name, super) == null)
        {
            bio(self, 2, name, 0);
        }

        return readProperties(self, name, token);
    }

    public static int bjb(parser* self, int t)
    {
        expect(self, 9);
        sbyte* name = readName(self);
        if (bcn((database*)*(int*)((nint)self + 1260), name) == null)
        {
            bio(self, 1, name, 0);
        }

        return readProperties(self, name, expect(self, 8));
    }

    public static int bjc(parser* self, int t, variable* owner)
    {
        sbyte* name = readName(self);
        @object* created = newObject((database*)*(int*)((nint)self + 1260), name);
        if (created == null)
        {
            bio(self, 1, name, 0);
        }

        if (owner != null)
        {
            if (boo(owner) != 4)
            {
                bio(self, 7, bon(owner), 0);
            }

            bpc(owner, created);
        }

        int token = bnu((scanner*)((nint)self + 512));
        if (token == 8)
        {
            do
            {
                setProperty(self, created, readName(self));
                token = bnu((scanner*)((nint)self + 512));
            }
            while (token == 6);
        }

        if (token != 5)
        {
            bip(self, 5, token, -1);
        }

        return 1;
    }

    public static int bjd(parser* self, int t)
    {
        sbyte* name = readName(self);
        int kind = readKind(self);
        type* objectType = bcn((database*)*(int*)((nint)self + 1260), bih((scanner*)((nint)self + 512), 1));
        variable* declared = bok((variable*)@new((uint)sizeof(variable)), name, kind, objectType);
        if (kind >= 5)
        {
            bpa(declared, bem((collection*)@new((uint)sizeof(collection)), kind < 7 ? kind - 5 : kind - 4));
        }

        cd* entry = bjf((cd*)@new((uint)sizeof(cd)), declared);
        bjr(entry, (cd*)*(int*)((nint)self + 1248));
        *(int*)((nint)self + 1248) = (int)entry;
        expect(self, 5);
        return 1;
    }

    private static variable* findVariable(parser* self, sbyte* name)
    {
        cd* entry = (cd*)*(int*)((nint)self + 1248);
        while (entry != null && strcmp(bon((variable*)*(int*)entry), name) != 0)
        {
            entry = bjq(entry);
        }

        return entry != null ? (variable*)*(int*)entry : null;
    }

    public static int bis(parser* self, int t)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        sbyte* name = readName(self);
        int token = bnu(sc);
        int ofObject = token == 10 ? 1 : 0;
        sbyte* variableName = ofObject != 0 ? readName(self) : name;
        variable* target = findVariable(self, variableName);
        if (target == null)
        {
            bio(self, 4, variableName, 0);
        }

        if (ofObject != 0)
        {
            token = bnu(sc);
        }

        if (token != 11)
        {
            bip(self, 11, token, -1);
        }

        token = bnu(sc);
        int result = 1;
        if (token == 2 && ofObject == 0)
        {
            result = bit(self, token, target);
        }
        else
        {
            boa(sc, token);
            if (ofObject != 0)
            {
                setProperty(self, bou(target), name);
            }
            else
            {
                readValue(self, target, bos(target));
            }

            expect(self, 5);
        }

        return result;
    }

    // Sets a property of an object to the value that follows, read into a variable made without a name.
    private static void setProperty(parser* self, @object* o, sbyte* name)
    {
        database* db = (database*)*(int*)((nint)self + 1260);
        property_value* property = o != null ? bfo(o, name) : null;
        if (property == null)
        {
            bio(self, 3, name, 0);
        }

        variable* value = bok((variable*)@new((uint)sizeof(variable)), null, blw(property), null);
        readValue(self, value, bmb(property));
        if (boo(value) == 0)
        {
            bdt(db, o, name, boq(value));
        }
        else if (boo(value) == 1)
        {
            bdt(db, o, name, bor(value));
        }
        else if (boo(value) == 3)
        {
            bdt(db, o, name, bot(value));
        }
        else if (boo(value) == 4)
        {
            bdt(db, o, name, bou(value));
        }

        bjo(value, 1u);
    }

    // Reads a value of holder's kind into holder: a number, a quoted string, the name of a variable of that kind
    // (not a set), or a set's elements in braces, which go into set.
    private static void readValue(parser* self, variable* holder, collection* set)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        database* db = (database*)*(int*)((nint)self + 1260);
        int kind = boo(holder);
        int token = bnu(sc);
        sbyte* text = bih(sc, 1);
        variable* given = token == 1 ? findVariable(self, text) : null;
        int done = 0;
        if (given != null && boo(given) == kind && kind < 5)
        {
            memcpy((void*)((nint)holder + 72), (void*)((nint)given + 72), 20u);
            done = 1;
        }
        else if (token == 1 && kind < 2)
        {
            done = kind == 0 ? bea(db, text, (int*)((nint)holder + 72)) : bea(db, text, (float*)((nint)holder + 76));
        }
        else if (token == 3 && kind == 3)
        {
            bpb(holder, bco(db, text));
            done = 1;
        }
        else if (token == 4 && kind >= 5)
        {
            done = bea(db, text, set);
        }

        if (done != 1)
        {
            bio(self, 5, text, kind);
        }
    }

    public static void bol(variable* self)
    {
        unnamedVariables = unnamedVariables + 1;
        byte[] name = System.Text.Encoding.ASCII.GetBytes("(value " + unnamedVariables + ")\0");
        System.Runtime.InteropServices.Marshal.Copy(name, 0, (nint)self, name.Length);
    }

    public static int bjx(validation* self, sbyte* inp, float* value)
    {
        int pos = inp[0] == 45 ? 1 : 0;
        int digits = 0;
        int points = 0;
        while (bjv(self, inp[pos]) != 0 || inp[pos] == 46 && points == 0)
        {
            if (inp[pos] == 46)
            {
                points = 1;
            }
            else
            {
                digits = digits + 1;
            }

            pos = pos + 1;
        }

        int result = 0;
        if (inp[pos] == 0 && digits > 0)
        {
            *value = (float)atof(inp);
            result = 1;
        }

        return result;
    }

    // A set's elements, separated by commas, blanks dropped: ints, reals or strings, as the set holds.
    public static int bjz(validation* self, sbyte* inp, collection* set)
    {
        database* db = (database*)*(int*)self;
        sbyte* text = strdup(inp);
        bjy(self, text);
        sbyte* element = text[0] != 0 ? text : null;
        int result = 1;
        while (element != null && result == 1)
        {
            sbyte* comma = strchr(element, 44);
            if (comma != null)
            {
                *comma = 0;
            }

            int number;
            float real;
            if (bfa(set) == 0)
            {
                result = bjw(self, element, &number) == 1 ? bdw(db, set, number) : 0;
            }
            else if (bfa(set) == 1)
            {
                result = bjx(self, element, &real) == 1 ? bdw(db, set, real) : 0;
            }
            else
            {
                result = bdw(db, set, element);
            }

            element = comma != null ? comma + 1 : null;
        }

        free((void*)text);
        return result;
    }
}
