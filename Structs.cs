/*
 * Gives the program's structs fixed sizes, so pointers to them can be allocated with sizeof and
 * read at byte offsets. It also holds the CGI form entry node and cstr, which passes u8 literals
 * as C strings. Each Size must cover the largest offset the code reads plus the field there,
 * because allocations take their length from sizeof.
 */
using System.Runtime.InteropServices;

// The program's own structs: opaque blocks of the size their offsets need; the code reads them at raw offsets.
[StructLayout(LayoutKind.Sequential, Size = 916)] internal struct HTMLOdbReference { }
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct HTMLObject { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct args { }
[StructLayout(LayoutKind.Sequential, Size = 76)] internal struct inistuff { }
[StructLayout(LayoutKind.Sequential, Size = 388)] internal struct transactiondata { }
[StructLayout(LayoutKind.Sequential, Size = 1048)] internal struct WebFrontEnd { }
[StructLayout(LayoutKind.Sequential, Size = 1024)] internal struct Transactions { }
[StructLayout(LayoutKind.Sequential, Size = 76)] internal struct DatabaseTransaction { }
/// <summary>
/// Offset 4 holds the OID counter used by the store file code.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2928)] internal struct database { }
/// <summary>
/// Offset 44 holds the index list and offset 52 the subtype list.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct type { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct voltype { }
/// <summary>
/// Offset 4 holds the object's property value list.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct @object { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct volobject { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct property_value { }
/// <summary>
/// The tests put an int element at offset 16 and link the next element at offset 24.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct collection { }
/// <summary>
/// The first int is the bucket count that getBucket takes its remainder by.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct table { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct linked_list { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct stringtable { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct linked_stringlist { }
[StructLayout(LayoutKind.Sequential, Size = 1036)] internal struct outputbuffer { }
/// <summary>
/// Offset 0 holds a type and offset 4 the next entry.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct typestp { }
/// <summary>
/// The index's property name starts at offset 0, and the next entry sits at offset 24.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct indextp { }
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct query_stream { }
[StructLayout(LayoutKind.Sequential, Size = 80)] internal struct select_stream { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct semi_join_stream { }
[StructLayout(LayoutKind.Sequential, Size = 1264)] internal struct parser { }
[StructLayout(LayoutKind.Sequential, Size = 736)] internal struct scanner { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct validation { }
[StructLayout(LayoutKind.Sequential, Size = 92)] internal struct variable { }
[StructLayout(LayoutKind.Sequential, Size = 140)] internal struct PropertyDef { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct linked_variablelist { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct linked_propertydeflist { }
[StructLayout(LayoutKind.Sequential, Size = 1)] internal struct Validation { }
[StructLayout(LayoutKind.Sequential, Size = 2848)] internal struct ShippingCost { }
[StructLayout(LayoutKind.Sequential, Size = 480)] internal struct rule { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct ZipRange { }
[StructLayout(LayoutKind.Sequential, Size = 656)] internal struct PricelistParser { }

/// <summary>
/// One form field: its name, its value and the next entry, forming the list that starts at
/// cgiFormEntryFirst.
/// </summary>
internal unsafe struct cgiFormEntryStruct
{
    public sbyte* attr;
    public sbyte* value;
    public cgiFormEntryStruct* next;
}

internal unsafe partial class Module
{
    // A C string literal ("..."u8 ends in a zero byte): to pass to a call, never to keep in an int field.
    public static sbyte* cstr(System.ReadOnlySpan<byte> literal)
    {
        // The pointer is taken without pinning, which holds for u8 literal data because that data
        // never moves.
        return (sbyte*)System.Runtime.CompilerServices.Unsafe.AsPointer(ref System.Runtime.InteropServices.MemoryMarshal.GetReference(literal));
    }
}
