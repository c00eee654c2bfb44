/*
 * Variable value kinds; unlike FieldDataType, Int here is 0, not 1.
 */
namespace DataLib
{
    public enum VariableDataType
    {
        Int,
        Float
    }
}
