/*
 * Two command kinds, Small with value 0 and Long with value 1.
 */
namespace DataLib
{
    public enum IrCommandType
    {
        Small,
        Long
    }
}
