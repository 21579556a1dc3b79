/*
 * Mutable per-player record; Server.GetAllPlayerInfos returns these same instances rather than
 * copies.
 */
using System;

public class RemotePlayerInfos
{
    public String Pseudo { get; set; } = "";
    public String Identity { get; set; } = "";
    public bool Hote { get; set; }
    public float Ping { get; set; }
}
