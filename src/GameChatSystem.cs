/*
 * Owns one chat channel per group and routes players and messages among them. Channels are reached
 * only through this class, so switching keeps each player in at most one channel: the chosen one
 * is joined and all the others are left.
 */
using System.Collections.Generic;

public class GameChatSystem {

    private Dictionary<GameChatChanels, GameChatChanel> chanels;

    public GameChatSystem() {
        this.chanels = new Dictionary<GameChatChanels, GameChatChanel>();
        this.chanels.Add(GameChatChanels.LOUPGAROUS, new GameChatChanel());
        this.chanels.Add(GameChatChanels.SPECTATORS, new GameChatChanel());
        this.chanels.Add(GameChatChanels.VILLAGEOIS, new GameChatChanel());
        this.chanels.Add(GameChatChanels.WAITING, new GameChatChanel());
    }

    /// <summary>
    /// Every channel is offered the message, but only a channel holding the sender accepts it, so
    /// it reaches the sender's current channel alone.
    /// </summary>
    public void SendMessage(RemotePlayer from, GameChatMessage message) {
        foreach(GameChatChanel chanel in this.chanels.Values) {
            chanel.SendMessage(from, message);
        }
    }

    public void SwitchPlayerCanal(RemotePlayer player, GameChatChanels chanelTypeIn) {
        // NONE has no channel, so the player leaves all four, and the empty list clears the
        // history shown to them.
        if (chanelTypeIn == GameChatChanels.NONE)
            player.SendPacket(new GameChatMessageListPacket(new List<GameChatMessage>()));

        foreach(GameChatChanels chanelType in this.chanels.Keys) {
            if (chanelTypeIn == chanelType)
                this.chanels[chanelType].ConnectPlayer(player);
            else
                this.chanels[chanelType].DisconnectPlayer(player);
        }
    }

    public void ClearChat() {
        foreach(GameChatChanel chanel in this.chanels.Values) {
            chanel.ClearChanel();
        }
    }
}
