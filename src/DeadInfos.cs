/// <summary>
/// Pairs a dead player's role with the reason for the death.
/// </summary>
public class DeadInfos {
    public Role Role { get; private set; }
    public DeathReason Reason { get; private set; }

    public DeadInfos(Role role, DeathReason reason) {
        this.Role = role;
        this.Reason = reason;
    }
}
