// Stand-in for the network time server, which these machines lack: the machine's own UTC clock.
using System;

public class MyNetworkTime
{
    public static readonly MyNetworkTime Instance = new MyNetworkTime();

    public DateTime GetTimeUTC()
    {
        return DateTime.UtcNow;
    }
}
