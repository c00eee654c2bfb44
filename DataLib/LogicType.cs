/*
 * Two ways of combining conditions; Script uses Conjunction by default.
 */
namespace DataLib
{
    public enum LogicType
    {
        Conjunction,
        Disjunction
    }
}
