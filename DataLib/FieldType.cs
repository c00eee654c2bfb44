/*
 * Four field kinds, declared in order so their values run 0 to 3.
 */
namespace DataLib
{
    public enum FieldType
    {
        Coil,
        DescreteInput,
        HoldingRegister,
        RegisterInput
    }
}
