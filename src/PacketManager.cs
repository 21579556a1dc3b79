/*
 * Frames packets over a TCP stream as a one-byte ID, an Int32 payload length and the payload.
 * UpdateReceiver is called repeatedly with the number of bytes ready. It keeps a half-read packet
 * in fields between calls and returns a decoded packet only once a whole frame has arrived.
 * UpdateSender and SendPacket serialize each packet into memory first, so its length can be
 * written ahead of the bytes. Subclasses provide the log prefix and the ID-to-type table used for
 * decoding.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using UnityEngine;

public abstract class PacketManager
{

    public abstract void RegisterInPackets(Dictionary<byte, Type> packetRegistry);
    public abstract String LoggerPrefix();



    /// <summary>
    /// Keyed by incoming packet ID; filled once in the constructor and only read afterwards.
    /// </summary>
    private Dictionary<byte, Type> packetRegistry = new Dictionary<byte, Type>();

    private BinaryReader reader;
    private BinaryWriter writer;


    /// <summary>
    /// True between reading a frame header and receiving all its payload bytes. While it is set,
    /// available bytes are treated as payload, not as a new header.
    /// </summary>
    private bool reading;

    private byte packetID;

    private int packetLength;

    /// <summary>
    /// Number of payload bytes collected so far for the current frame; it counts from 0 up to
    /// packetLength.
    /// </summary>
    private int readedBytes;

    private byte[] packetBytes;

    public PacketManager(NetworkStream stream)
    {
        reader = new BinaryReader(stream);
        writer = new BinaryWriter(stream);

        // This calls the subclass override from the base constructor, before the subclass
        // constructor body has run.
        RegisterInPackets(packetRegistry);
    }

    /**
    * Permet de mettre à jour le packet stream (background process)
    */
    public Packet UpdateReceiver(int bytesAvailable)
    {
        // A header is read only when all 5 header bytes (1 ID byte and 4 length bytes) are ready
        // and no frame is in progress. Those 5 bytes are subtracted so that only payload bytes
        // count below.
        if (bytesAvailable >= 5 && !reading)
        {
            bytesAvailable -= 5;
            packetID = reader.ReadByte();
            packetLength = reader.ReadInt32();

            // A negative length cannot be framed and is reported as an exception to the caller. A
            // length of 0 is allowed and decodes at once with an empty payload.
            if (packetLength < 0)
            {
                throw new InvalidDataException(LoggerPrefix() + "Invalid packet length " + packetLength + ".");
            }

            reading = true;
            readedBytes = 0;
            packetBytes = new byte[0];
        }

        if (reading)
        {

            // Never reads past the current frame. For example, with packetLength 10, 4 bytes
            // already read and 9 available, only 6 are read and the other 3 stay for the next
            // frame's header.
            int bytesToRead = bytesAvailable > (packetLength - readedBytes) ? (packetLength - readedBytes) : bytesAvailable;

            if (bytesToRead > 0)
            {
                // The buffer grows only as far as the bytes actually about to be read, starting
                // from an empty array.
                if (packetBytes.Length < readedBytes + bytesToRead)
                {
                    Array.Resize(ref packetBytes, readedBytes + bytesToRead);
                }
                // Stream.Read may return fewer bytes than asked for, so the actual count is added
                // and the rest is picked up on later calls.
                readedBytes += reader.Read(packetBytes, readedBytes, bytesToRead);
            }
        }

        // A finished frame clears the in-progress flag before decoding, so the next call starts on
        // a new header even if the ID turns out to be unknown.
        if (reading && (readedBytes == packetLength))
        {
            reading = false;
            if (packetRegistry.ContainsKey(packetID))
            {
                // Only the first readedBytes bytes are exposed to the packet, and the packet's
                // ReadFromStream decides how to interpret them.
                MemoryStream stream = new MemoryStream(packetBytes, 0, readedBytes);
                Packet received = (Packet)Activator.CreateInstance(packetRegistry[packetID]);

                received.ReadFromStream(new BinaryReader(stream));

                // Ping and pong are left out of the log because they flow continuously.
                if (!(received is PingPacket) && !(received is PongPacket))
                {
                    Debug.Log(LoggerPrefix() + received.GetType().Name + " received.");
                }
                  

                return received;

            }
            else
            {
                // The payload of an unknown packet has already been consumed, so the stream stays
                // aligned on the next header.
                Debug.Log(LoggerPrefix() + "Unknow packet received.");
                return null;
            }
        }

        return null;
    }

    /**
     * Envoi et vide la queue de message du packet manager.
     */
    public void UpdateSender(Queue<Packet> packetQueue)
    {
        // The queue is drained completely in FIFO order; each packet is written before the next
        // one is taken.
        while (packetQueue.Count > 0)
        {
            Packet packet = packetQueue.Dequeue();

            if (!(packet is PingPacket) && !(packet is PongPacket))
            {
                Debug.Log(LoggerPrefix() + packet.GetType().Name + " send.");
            }
            SendPacket(packet);
        }
    }

    /**
     * Envoi un packet sur le stream.
     */
    public void SendPacket(Packet message)
    {
        // The payload is built in memory first, so its exact length is known before the header is
        // written.
        MemoryStream stream = new MemoryStream();
        message.WriteOnStream(new BinaryWriter(stream));

        writer.Write(message.GetPacketID());
        writer.Write((int)stream.Length);
        // GetBuffer may return an array longer than the data, so only the first Length bytes are
        // written.
        writer.Write(stream.GetBuffer(), 0, (int)stream.Length);
    }
}
