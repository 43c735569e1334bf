// Stand-in for the maker's library BLSoft: replaces its Channel type, which the programs only
// name as the item type of a list (no member of it is used).
namespace BLSoft
{
    public class Channel
    {
    }
}
