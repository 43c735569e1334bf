/*
 * A list type of Channel items that adds no members of its own.
 */
using System.Collections.Generic;
using BLSoft;

namespace CylaLio
{
    public class Channels : List<Channel>
    {
    }
}
