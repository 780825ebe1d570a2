/*
 * Reads a script of create and set statements into the database. The scanner cuts the input into
 * tokens, each numbered by a word's place in a keyword list. Names, numbers, quoted text and
 * braced sets carry their text in the scanner. The statement methods pull tokens through nextToken
 * and expect, check names and kinds against the database, and keep declared variables in a list.
 * Every error goes through parseFailure, which writes the message and throws, so each statement
 * either completes or leaves by exception to parseScript, which returns the error code. parseReal
 * and parseSet check value text before it is stored.
 */
using System;

internal unsafe partial class Module
{
    /// <summary>
    /// Counts the value variables named by generateName across all parsers, so each gets a
    /// different number.
    /// </summary>
    private static int unnamedVariables;

    // The scanner: its file +0, the keyword spellings +4 (one block, freed by destroyScanner), the current token's
    // text +8, 19 delimiters +528, 44 keyword pointers indexed by token number +548 (token 1, a name: the current text),
    // the put-back token +724, a delimiter read ahead +728, the line +732.
    public static scanner* newScanner(scanner* self)
    {
        memset((void*)self, 0, (uint)sizeof(scanner));
        // These characters end a word, and each also becomes a token of its own.
        memcpy((void*)((nint)self + 528), cstr(";,\"{}()[]=:<>+*/!?&"u8), 19u);
        // Token numbers are positions in this space-separated list: 2 create, 3 a quoted string, 4
        // a braced set, 5 ';', 6 ',', 7 under, 8 with, 9 for, 10 of, 11 to, 12 int, 13 real, 15
        // string, 21 set, 41 end. The run of spaces gives empty spellings for 33 to 40 and for 43.
        // The loop cuts this one block in place at each space, so all 44 pointers share the one
        // allocation.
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
        // -1 marks that no token is put back.
        setPutBackToken(self, -1);
        return self;
    }

    public static int openFile(scanner* self, sbyte* fnm)
    {
        // Any file already open is closed first, and the line count, put-back token and read-ahead
        // delimiter are reset, so one scanner can read several files in turn.
        closeFile(self);
        *(int*)self = (int)fopen(fnm, cstr("rb"u8));
        setLineNumber(self, 1);
        setPutBackToken(self, -1);
        *(int*)((nint)self + 728) = 0;
        // 1 when the file opened, else 0.
        return *(int*)self != 0 ? 1 : 0;
    }

    private static int nextCharacter(scanner* self)
    {
        // A delimiter saved by nextToken is returned before the file is read again; 0 means none
        // is saved. With no file open, every read gives -1, the end of input.
        int ch = *(int*)((nint)self + 728);
        *(int*)((nint)self + 728) = 0;
        if (ch == 0)
        {
            ch = *(int*)self != 0 ? fgetc((_iobuf*)*(int*)self) : -1;
        }

        return ch;
    }

    public static int nextToken(scanner* self)
    {
        int token;
        if (hasPutBackToken(self) != 0)
        {
            // A token put back by putBackToken comes back first, without reading input.
            token = takePutBackToken(self);
        }
        else
        {
            sbyte* text = (sbyte*)((nint)self + 8);
            int length = 0;
            int ch = nextCharacter(self);
            while (ch != -1 && isBlank(self, (sbyte)ch) != 0)
            {
                ch = nextCharacter(self);
            }

            if (ch == 34 || ch == 123)
            {
                // A quoted string, or a set's elements in braces: the text up to the closing mark.
                token = ch == 34 ? 3 : 4;
                int close = ch == 34 ? 34 : 125;
                ch = nextCharacter(self);
                // At most 519 characters are kept, and newlines inside are counted for error
                // messages. The closing mark is consumed and dropped, and end of input simply ends
                // the text.
                while (ch != -1 && ch != close && length < 519)
                {
                    if (ch == 10)
                    {
                        countLine(self);
                    }

                    text[length] = (sbyte)ch;
                    length = length + 1;
                    ch = nextCharacter(self);
                }

                text[length] = 0;
            }
            else
            {
                // A word runs up to a blank or a delimiter, so numbers such as 12 or -3.5 come out
                // as words too, since '-' and '.' are not delimiters.
                while (ch != -1 && isBlank(self, (sbyte)ch) == 0 && isDelimiter(self, (sbyte)ch) == 0 && length < 519)
                {
                    text[length] = (sbyte)ch;
                    length = length + 1;
                    ch = nextCharacter(self);
                }

                // If nothing was collected but a character was read, that character is a delimiter
                // and becomes a one-character token, such as ';'. A delimiter that ends a word is
                // instead saved at +728 to be the next token.
                if (length == 0 && ch != -1)
                {
                    text[0] = (sbyte)ch;
                    length = 1;
                }
                else if (ch != -1 && isDelimiter(self, (sbyte)ch) != 0)
                {
                    *(int*)((nint)self + 728) = ch;
                }

                text[length] = 0;
                // The current text, token 1's spelling, stays out of the keyword lookup.
                *(int*)((nint)self + 552) = 0;
                // Empty text means end of input, token 41. Afterwards token 1's spelling points at
                // the text again, so getTokenText(sc, 1) gives the current token's text whatever
                // the token was.
                token = length == 0 ? 41 : findKeyword(self, text);
                *(int*)((nint)self + 552) = (int)text;
            }
        }

        return token;
    }

    // The parser: the script's file name +0, the error text +256 (getErrorMessage), the scanner +512, the variables
    // +1248 (a linked_variablelist), the database +1260.
    public static parser* newParser(parser* self, database* db)
    {
        // Zeroing first leaves the variable list empty and the file name and error text blank.
        memset((void*)self, 0, (uint)sizeof(parser));
        newScanner((scanner*)((nint)self + 512));
        setDatabase(self, db);
        return self;
    }

    // Builds the store from a script: 1 when it is read to its end (0 for an empty or missing file), else the
    // failure result with the message in getErrorMessage.
    public static int parseScript(database* self, sbyte* fnm)
    {
        // The parser lives inside the database at +1132 and is set up anew for each script. Its
        // variable list starts empty, so variables of an earlier script are not found.
        parser* script = newParser((parser*)((nint)self + 1132), self);
        int result;
        try
        {
            result = parseFile(script, fnm);
        }
        catch (System.IO.InvalidDataException failure)
        {
            // A failure leaves the script open, so it is closed here. The exception's HResult
            // carries the code given to parseFailure, which is -1 from both report methods.
            closeScript(script);
            result = failure.HResult;
        }

        // Runs on both paths and frees the keyword spelling block that newScanner allocated.
        destroyScanner((scanner*)((nint)script + 512));
        return result;
    }

    // Puts "line N: message" into the error text and stops the statement and the parse.
    private static int parseFailure(parser* self, string message, int error)
    {
        byte[] text = System.Text.Encoding.UTF8.GetBytes("line " + getLineNumber(self) + ": " + message);
        int length = Math.Min(text.Length, 255);
        System.Runtime.InteropServices.Marshal.Copy(text, 0, (nint)self + 256, length);
        *(sbyte*)((nint)self + 256 + length) = 0;
        // Throwing means no report method ever returns, so the code after a report can assume the
        // check passed.
        throw new System.IO.InvalidDataException(message) { HResult = error };
    }

    public static int reportSyntaxError(parser* self, int expected, int actual, int error)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        // The token found is shown by the current text, which token 1 points to, except at the end
        // of input, where it shows "end". For ';' expected after reading the name x, the message
        // is "expected ';' but found 'x'".
        string wanted = expected == 1 ? "a name" : "'" + new string(getTokenText(sc, expected)) + "'";
        return parseFailure(self, "expected " + wanted + " but found '" + new string(getTokenText(sc, actual == 41 ? 41 : 1)) + "'", error);
    }

    public static int reportSemanticError(parser* self, int code, sbyte* name, int other)
    {
        // code indexes this list, from 1 (unknown type) up to 7 (wrong assignment to variable).
        string[] problems = { "", "unknown type", "type already defined", "no such property", "unknown variable", "wrong value", "property already defined", "wrong assignment to variable" };
        return parseFailure(self, problems[code] + " '" + new string(name) + "'", -1);
    }

    private static int expect(parser* self, int expected)
    {
        int token = nextToken((scanner*)((nint)self + 512));
        if (token != expected)
        {
            // Never returns on a mismatch, so the token returned is always the one expected.
            reportSyntaxError(self, expected, token, -1);
        }

        return token;
    }

    private static sbyte* readName(parser* self)
    {
        expect(self, 1);
        // The name goes through internString rather than being kept as the scanner's buffer, which
        // the next token overwrites.
        return internString((database*)*(int*)((nint)self + 1260), getTokenText((scanner*)((nint)self + 512), 1));
    }

    // A kind: int, real, string, a type's name (a reference to its objects), or a set of one of these or of sets.
    private static int readKind(parser* self)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        int token = nextToken(sc);
        int set = token == 21 ? 1 : 0;
        if (set != 0)
        {
            // set must be followed by of (10), as in "set of int".
            expect(self, 10);
            token = nextToken(sc);
        }

        // Kinds are int 0, real 1, string 3, object reference 4, and, only inside a set, a nested
        // set 5. Any other token fails as "expected 'int'".
        int kind = token == 12 ? 0 : token == 13 ? 1 : token == 15 ? 3 : token == 1 ? 4 : token == 21 && set != 0 ? 5 : -1;
        if (kind < 0)
        {
            reportSyntaxError(self, 12, token, -1);
        }

        // A reference kind names a type, which must already exist.
        if (token == 1 && findType((database*)*(int*)((nint)self + 1260), getTokenText(sc, 1)) == null)
        {
            reportSemanticError(self, 1, getTokenText(sc, 1), 0);
        }

        // Set kinds: set of int 5, of real 6, of string 7, of objects 8, of sets 9.
        // parseCreateVariable maps these back to the element kind.
        return set == 0 ? kind : kind < 2 ? kind + 5 : kind + 4;
    }

    // Properties after "with": a name and a kind each, separated by commas, up to the statement's end.
    private static int readProperties(parser* self, sbyte* typeName, int token)
    {
        // Without "with", the statement must end at once with ';' and declares no properties.
        if (token == 8)
        {
            do
            {
                sbyte* property = readName(self);
                // Any result other than 1 from addProperty is reported as property already
                // defined.
                if (addProperty((database*)*(int*)((nint)self + 1260), typeName, property, readKind(self)) != 1)
                {
                    reportSemanticError(self, 6, property, 0);
                }

                token = nextToken((scanner*)((nint)self + 512));
            }
            while (token == 6);
        }

        // The list ends at the first token that is not ','; that token must be ';'.
        if (token != 5)
        {
            reportSyntaxError(self, 5, token, -1);
        }

        return 1;
    }

    public static int parseCreateType(parser* self, int t)
    {
        database* db = (database*)*(int*)((nint)self + 1260);
        sbyte* name = readName(self);
        sbyte* super = null;
        int token = nextToken((scanner*)((nint)self + 512));
        // Optional "under Super": the supertype must exist before the new type is made.
        if (token == 7)
        {
            super = readName(self);
            if (findType(db, super) == null)
            {
                reportSemanticError(self, 1, super, 0);
            }

            token = nextToken((scanner*)((nint)self + 512));
        }

        // A null result from newType is reported as type already defined.
        if (newType(db, name, super) == null)
        {
            reportSemanticError(self, 2, name, 0);
        }

        return readProperties(self, name, token);
    }

    public static int parseCreateProperties(parser* self, int t)
    {
        // After the statement's keyword come for, an existing type's name, with, and then the
        // properties.
        expect(self, 9);
        sbyte* name = readName(self);
        if (findType((database*)*(int*)((nint)self + 1260), name) == null)
        {
            reportSemanticError(self, 1, name, 0);
        }

        return readProperties(self, name, expect(self, 8));
    }

    public static int parseCreateObject(parser* self, int t, variable* owner)
    {
        sbyte* name = readName(self);
        @object* created = newObject((database*)*(int*)((nint)self + 1260), name);
        // A null object is reported as an unknown type.
        if (created == null)
        {
            reportSemanticError(self, 1, name, 0);
        }

        // owner is the variable of "set v to create ..."; it must hold an object reference (kind
        // 4) and receives the new object.
        if (owner != null)
        {
            if (getKind(owner) != 4)
            {
                reportSemanticError(self, 7, getName(owner), 0);
            }

            setObjectValue(owner, created);
        }

        int token = nextToken((scanner*)((nint)self + 512));
        // Optional "with", then property-value pairs separated by commas, each set as it is read;
        // the statement must end with ';'.
        if (token == 8)
        {
            do
            {
                setProperty(self, created, readName(self));
                token = nextToken((scanner*)((nint)self + 512));
            }
            while (token == 6);
        }

        if (token != 5)
        {
            reportSyntaxError(self, 5, token, -1);
        }

        return 1;
    }

    public static int parseCreateVariable(parser* self, int t)
    {
        sbyte* name = readName(self);
        int kind = readKind(self);
        // readKind leaves the kind's last word in the scanner text, so for a reference kind the
        // type is found by its name; for int, real or string the lookup is given that keyword.
        type* objectType = findType((database*)*(int*)((nint)self + 1260), getTokenText((scanner*)((nint)self + 512), 1));
        variable* declared = initVariable((variable*)@new((uint)sizeof(variable)), name, kind, objectType);
        if (kind >= 5)
        {
            // A set variable gets an empty collection of its element kind: kinds 5 and 6 give 0
            // and 1, and kinds 7 to 9 give 3 to 5.
            setSetValue(declared, initCollection((collection*)@new((uint)sizeof(collection)), kind < 7 ? kind - 5 : kind - 4));
        }

        linked_variablelist* entry = initLinkedVariableList((linked_variablelist*)@new((uint)sizeof(linked_variablelist)), declared);
        // New variables go to the front of the list, so findVariable meets the latest declaration
        // of a name first.
        setNext(entry, (linked_variablelist*)*(int*)((nint)self + 1248));
        *(int*)((nint)self + 1248) = (int)entry;
        expect(self, 5);
        return 1;
    }

    private static variable* findVariable(parser* self, sbyte* name)
    {
        linked_variablelist* entry = (linked_variablelist*)*(int*)((nint)self + 1248);
        // Each entry holds its variable pointer in its first field.
        while (entry != null && strcmp(getName((variable*)*(int*)entry), name) != 0)
        {
            entry = getNext(entry);
        }

        return entry != null ? (variable*)*(int*)entry : null;
    }

    public static int parseSetStatement(parser* self, int t)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        sbyte* name = readName(self);
        int token = nextToken(sc);
        // Two forms: "set v to value;" and "set p of v to value;". In the second, the first name
        // is the property and the second the variable.
        int ofObject = token == 10 ? 1 : 0;
        sbyte* variableName = ofObject != 0 ? readName(self) : name;
        variable* target = findVariable(self, variableName);
        if (target == null)
        {
            reportSemanticError(self, 4, variableName, 0);
        }

        if (ofObject != 0)
        {
            token = nextToken(sc);
        }

        // to is token 11.
        if (token != 11)
        {
            reportSyntaxError(self, 11, token, -1);
        }

        token = nextToken(sc);
        int result = 1;
        // Only a plain variable can take "create ...". The create statement stores the new object
        // in it and reads the ';' itself.
        if (token == 2 && ofObject == 0)
        {
            result = parseCreateStatement(self, token, target);
        }
        else
        {
            // The value's first token goes back, so readValue or setProperty reads it afresh.
            putBackToken(sc, token);
            if (ofObject != 0)
            {
                setProperty(self, getObjectValue(target), name);
            }
            else
            {
                readValue(self, target, getSetValue(target));
            }

            expect(self, 5);
        }

        return result;
    }

    // Sets a property of an object to the value that follows, read into a variable made without a name.
    private static void setProperty(parser* self, @object* o, sbyte* name)
    {
        database* db = (database*)*(int*)((nint)self + 1260);
        // A missing object, or an object without that property, is reported as no such property.
        property_value* property = o != null ? findProperty(o, name) : null;
        if (property == null)
        {
            reportSemanticError(self, 3, name, 0);
        }

        // The holder takes the property's kind, so the value read must match it.
        variable* value = initVariable((variable*)@new((uint)sizeof(variable)), null, getKind(property), null);
        // For a set property the elements go straight into the property's own collection, so none
        // of the branches below applies to kinds 5 and up.
        readValue(self, value, getSetValue(property));
        if (getKind(value) == 0)
        {
            setPropertyValue(db, o, name, getIntValue(value));
        }
        else if (getKind(value) == 1)
        {
            setPropertyValue(db, o, name, getRealValue(value));
        }
        else if (getKind(value) == 3)
        {
            setPropertyValue(db, o, name, getStringValue(value));
        }
        else if (getKind(value) == 4)
        {
            setPropertyValue(db, o, name, getObjectValue(value));
        }

        // The temporary holder is deleted once its value is stored.
        deleteVariable(value, 1u);
    }

    // Reads a value of holder's kind into holder: a number, a quoted string, the name of a variable of that kind
    // (not a set), or a set's elements in braces, which go into set.
    private static void readValue(parser* self, variable* holder, collection* set)
    {
        scanner* sc = (scanner*)((nint)self + 512);
        database* db = (database*)*(int*)((nint)self + 1260);
        int kind = getKind(holder);
        int token = nextToken(sc);
        sbyte* text = getTokenText(sc, 1);
        // A name token may be a variable. A variable of the same non-set kind gives its value,
        // copied as the 20 bytes at +72.
        variable* given = token == 1 ? findVariable(self, text) : null;
        int done = 0;
        if (given != null && getKind(given) == kind && kind < 5)
        {
            memcpy((void*)((nint)holder + 72), (void*)((nint)given + 72), 20u);
            done = 1;
        }
        else if (token == 1 && kind < 2)
        {
            // Numbers arrive as words (token 1) and are checked by validateInput: an int goes to
            // +72 and a real to +76.
            done = kind == 0 ? validateInput(db, text, (int*)((nint)holder + 72)) : validateInput(db, text, (float*)((nint)holder + 76));
        }
        else if (token == 3 && kind == 3)
        {
            // Quoted text (token 3) is accepted only for the string kind.
            setStringValue(holder, internString(db, text));
            done = 1;
        }
        else if (token == 4 && kind >= 5)
        {
            // Braced text (token 4) fills the given set, element by element.
            done = validateInput(db, text, set);
        }

        // Anything else, including a variable of another kind, is a wrong value, reported with the
        // token's text.
        if (done != 1)
        {
            reportSemanticError(self, 5, text, kind);
        }
    }

    public static void generateName(variable* self)
    {
        // The name "(value N)" and its terminator are written to the start of the variable; the
        // third such variable gets "(value 3)".
        unnamedVariables = unnamedVariables + 1;
        byte[] name = System.Text.Encoding.ASCII.GetBytes("(value " + unnamedVariables + ")\0");
        System.Runtime.InteropServices.Marshal.Copy(name, 0, (nint)self, name.Length);
    }

    public static int parseReal(validation* self, sbyte* inp, float* value)
    {
        // Accepts an optional '-', then digits with at most one '.', and nothing after. "-3.5" and
        // "5." pass, while ".", "1.2.3" and "4e2" fail; on failure, value is left unchanged.
        int pos = inp[0] == 45 ? 1 : 0;
        int digits = 0;
        int points = 0;
        while (isDigit(self, inp[pos]) != 0 || inp[pos] == 46 && points == 0)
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
    public static int parseSet(validation* self, sbyte* inp, collection* set)
    {
        // The validation's first field is the database the elements are inserted into.
        database* db = (database*)*(int*)self;
        // Works on a copy, since commas are overwritten to cut out elements.
        sbyte* text = strdup(inp);
        removeBlanks(self, text);
        // An empty text gives an empty set and result 1.
        sbyte* element = text[0] != 0 ? text : null;
        int result = 1;
        // Stops at the first element that fails to parse or insert, and elements inserted before
        // it stay in the set. For an int set, "1,2,x" ends with 0 at "x".
        while (element != null && result == 1)
        {
            sbyte* comma = strchr(element, 44);
            if (comma != null)
            {
                *comma = 0;
            }

            int number;
            float real;
            if (getKind(set) == 0)
            {
                result = parseInt(self, element, &number) == 1 ? insertIntoSet(db, set, number) : 0;
            }
            else if (getKind(set) == 1)
            {
                result = parseReal(self, element, &real) == 1 ? insertIntoSet(db, set, real) : 0;
            }
            else
            {
                // Any other set kind takes the element text as it stands.
                result = insertIntoSet(db, set, element);
            }

            element = comma != null ? comma + 1 : null;
        }

        free((void*)text);
        return result;
    }
}
