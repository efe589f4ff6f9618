/*
 * Names four join kinds: inner, left, right and full.
 */
namespace Garrevex.Data
{
    public enum EnumLinkType
    {
        InnerJoin,
        LeftJoin,
        RightJoin,
        FullJoin
    }
}
