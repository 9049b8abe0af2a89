/*
 * Join kinds; Left and Left_Join share LEFT_JOIN's value, so they compare equal.
 */
namespace Once.Data
{
    public enum JoinTypes
    {
        INNER_JOIN,
        LEFT_JOIN,
        RIGHT_JOIN,
        Left = LEFT_JOIN,
        Left_Join = LEFT_JOIN
    }
}
