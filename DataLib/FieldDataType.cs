/*
 * Numeric kind of a field; Int starts at 1, so Float is 2.
 */
namespace DataLib
{
    public enum FieldDataType
    {
        Int = 1,
        Float
    }
}
