/*
 * Keeps a liveness check over a shared outgoing packet queue. The constructor stamps the time and
 * enqueues a first ping; UpdateTimer must then be called repeatedly, and PongPacketReceived
 * records each reply. Once more than 7 seconds pass, an unanswered ping sets Timeout, while an
 * answered one restarts the clock and queues the next ping.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pinger
{
    public bool Timeout { get; private set; } = false;
    private float timer;
    private bool pongPacketReceived;
    private Queue<Packet> remoteClientMessages;
    private bool running = true;
    public Pinger(Queue<Packet> remoteClientMessages)
    {
        this.remoteClientMessages = remoteClientMessages;
        this.timer = Time.time;
        remoteClientMessages.Enqueue(new PingPacket());
       
    }
    public void UpdateTimer()
    {
        if (running && Time.time - timer > 7f)
        {
            if (!pongPacketReceived)
            {
                Timeout = true;
            }
            else
            {
                timer = Time.time;
                pongPacketReceived = false;
                remoteClientMessages.Enqueue(new PingPacket());
            }
        }
    }
    public float PongPacketReceived()
    {
        pongPacketReceived = true;
        // Round trip in milliseconds since the last ping was queued; for example, a ping stamped
        // at 10.0 s and a pong at 10.12 s gives 120.
        return (Time.time - timer) * 1000;
    }
    public void Stop()
    {
        running = false;
    }
}
