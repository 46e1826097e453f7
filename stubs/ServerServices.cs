// Stand-in for the maker's server services that the boot check and the clear wait for: each coroutine prints what it stands in for and ends. No server is rebuilt.
using System.Collections;
using UnityEngine;

public static class InstallCheck
{
    public static IEnumerator IEexecution()
    {
        Engine.Print("  server: install check");
        yield break;
    }
}

namespace ActTransmission
{
    public static class DataTransmission
    {
        public static IEnumerator LogToServer()
        {
            Engine.Print("  server: log sent");
            yield break;
        }
    }
}

public static class LoadXmlUtility
{
    public static IEnumerator ILoad(bool isServer)
    {
        Engine.Print("  server: xml list loaded (" + isServer + ")");
        yield break;
    }
}

public static class AdDataUtility
{
    public static IEnumerator IDataDeserialize()
    {
        Engine.Print("  server: ad data read");
        yield break;
    }
}
