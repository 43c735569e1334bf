/*
 * Chooses between a normal and a short game status text.
 */
using System.ComponentModel;

namespace BelraFen
{
    public enum GameStatusFormat
    {
        [Description("Normal")]
        Normal = 0,
        [Description("Short")]
        Short = 1
    }
}
