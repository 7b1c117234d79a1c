// Stand-in for ExitGames.Client.Photon (Photon's client library): the Hashtable of room properties.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }
}
