/*
 * Three bot difficulty levels, declared in order from easiest to hardest.
 */
namespace soloaibots
{
    public enum howhardthebotis
    {
        easy,
        normal,
        hard,
    }
}
