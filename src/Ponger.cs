/*
 * Times out when no ping arrives for more than 9 seconds. The first UpdateTimer call starts the
 * clock and each PingPacketReceived resets it. Stop halts further checks but does not clear a
 * Timeout that is already set.
 */
using UnityEngine;

public class Ponger 
{
    public bool Timeout { get; private set; } = false;

    private float timer;
    private bool start;
    private bool running = true;
    public void UpdateTimer()
    {
        if (!start)
        {
            this.timer = Time.time;
            start = true;
        }
        if (running && Time.time - timer > 9f)
        {
            Timeout = true;
        }
    }
    public void PingPacketReceived()
    {
            timer = Time.time;
    }
    public void Stop()
    {
        running = false;
    }
}
