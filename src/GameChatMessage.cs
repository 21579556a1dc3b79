/// <summary>
/// Plain chat message holding sender, text and time as strings.
/// </summary>
public class GameChatMessage {

    public string Sender { get; set; }
    public string Message { get; set; }
    public string Time { get; set; }

    public GameChatMessage() {
        
    }
}
