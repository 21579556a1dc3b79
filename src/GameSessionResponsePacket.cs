/// <summary>
/// A client's answer to the current game phase, handed to GameSessionSystem.AddResponse.
/// </summary>
public interface GameSessionResponsePacket : Packet
{
}
