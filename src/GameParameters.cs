/*
 * Value structs that carry the settings for hosting or joining a game, with factory methods to
 * fill them. The hosting form adds a password to the address, port and Guid that the joining form
 * also holds.
 */
using System;

public class GameParameters {

    public struct HebergementParam {
        public int port;
        public string motDePasse;
        public Guid guid;
        public string adresse;
    }

    public struct ConnexionParam {
        public int port;
        public string adresse;
        public Guid guid;
    }

    public static HebergementParam CreateHebergementParams(string adresse, int port, string motDePasse, Guid guid) {
        return new HebergementParam() {
            port = port,
            motDePasse = motDePasse,
            guid = guid,
            adresse = adresse
        };
    }

    public static ConnexionParam CreateConnexionParams(string adresse, int port, Guid guid) {
        return new ConnexionParam() {
            adresse = adresse,
            port = port,
            guid = guid
        };
    }
}
