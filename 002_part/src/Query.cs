using System;

internal unsafe partial class Module
{
    public static query_stream* bhk(type* self)
    {
        throw new NotImplementedException("bhk");
    }

    public static query_stream* bhk(type* self, sbyte* prop, sbyte* op, float f)
    {
        throw new NotImplementedException("bhk");
    }

    public static query_stream* bhk(type* self, sbyte* prop, sbyte* ch)
    {
        throw new NotImplementedException("bhk");
    }

    public static query_stream* bhk(type* self, sbyte* prop, sbyte* op, sbyte* ch)
    {
        throw new NotImplementedException("bhk");
    }

    public static query_stream* bhk(type* self, sbyte* prop, @object* o)
    {
        throw new NotImplementedException("bhk");
    }

    public static query_stream* bhk(type* self, sbyte* prop, collection* s)
    {
        throw new NotImplementedException("bhk");
    }

    public static table* bhd(type* self, sbyte* prop)
    {
        throw new NotImplementedException("bhd");
    }

    public static table* bgt(type* self, sbyte* prop)
    {
        throw new NotImplementedException("bgt");
    }

    public static int bgu(type* self, sbyte* prop, table* index)
    {
        throw new NotImplementedException("bgu");
    }

    public static int bll(query_stream* self, int inval, type* t)
    {
        throw new NotImplementedException("bll");
    }

    public static int bll(query_stream* self, float realval, type* t)
    {
        throw new NotImplementedException("bll");
    }

    public static int bll(query_stream* self, sbyte* charstringval, type* t)
    {
        throw new NotImplementedException("bll");
    }

    public static int bll(query_stream* self, @object* objval, type* t)
    {
        throw new NotImplementedException("bll");
    }

    public static int bll(query_stream* self, type* t)
    {
        throw new NotImplementedException("bll");
    }

    public static int blo(query_stream* self, sbyte* op, int a, int b)
    {
        throw new NotImplementedException("blo");
    }

    public static int blo(query_stream* self, sbyte* op, float a, float b)
    {
        throw new NotImplementedException("blo");
    }

    public static int blo(query_stream* self, sbyte* op, sbyte* a, sbyte* b)
    {
        throw new NotImplementedException("blo");
    }

    public static sbyte* bkw(query_stream* self)
    {
        throw new NotImplementedException("bkw");
    }

    public static void bge(query_stream* self)
    {
        throw new NotImplementedException("bge");
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, sbyte* op, int i)
    {
        throw new NotImplementedException("bke");
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, sbyte* op, float f)
    {
        throw new NotImplementedException("bke");
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, sbyte* ch)
    {
        throw new NotImplementedException("bke");
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, @object* o)
    {
        throw new NotImplementedException("bke");
    }

    public static select_stream* bke(query_stream* self, sbyte* prop, collection* s)
    {
        throw new NotImplementedException("bke");
    }

    public static void bpd(select_stream* self)
    {
        throw new NotImplementedException("bpd");
    }

    public static void bpo(semi_join_stream* self)
    {
        throw new NotImplementedException("bpo");
    }
}
