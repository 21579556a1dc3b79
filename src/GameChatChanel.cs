/*
 * Holds one chat channel's members and its message history. A player who connects gets the whole
 * history once. Each message from a member is stored and pushed to every member, the sender
 * included, while messages from non-members are dropped. Clearing empties the history but keeps
 * the members.
 */
using System.Collections.Generic;

public class GameChatChanel {

    private List<RemotePlayer> players;
    private List<GameChatMessage> messages;

    public GameChatChanel() {
        this.players = new List<RemotePlayer>();
        this.messages = new List<GameChatMessage>();
    }

    public void ConnectPlayer(RemotePlayer player) {
        if (!this.players.Contains(player)) {
            this.players.Add(player);
            player.SendPacket(new GameChatMessageListPacket(this.messages));
        }
    }

    public void DisconnectPlayer(RemotePlayer player) {
        if (this.players.Contains(player))
            this.players.Remove(player);
    }

    public void SendMessage(RemotePlayer sender, GameChatMessage message) {
        if (this.players.Contains(sender)) {
            this.messages.Add(message);
            foreach (RemotePlayer player in this.players) {
                player.SendPacket(new GameChatMessageServerPacket(message));
            }
        }
    }

    public void ClearChanel() {
        this.messages.Clear();
    }
}
