/*
 * Four letter-case options; NA has ordinal 2, between Upper and FirstLetter.
 */
namespace Once.Data
{
    public enum InputCase
    {
        Lower,
        Upper,
        NA,
        FirstLetter
    }
}
