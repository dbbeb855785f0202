/*
 * Declares two void delegate types: one takes an index and a value, the other takes nothing.
 */
namespace TALVENO.ModelAid
{
    public delegate void CollectionChange(int index, object value);
    public delegate void CollectionClear();
}
