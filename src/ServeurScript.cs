/*
 * Hosts the TCP listener. Once LG_Serveur_StartServeur succeeds, each Update accepts at most one
 * pending connection, spawns a RemoteClient prefab, binds it to the server and socket, and then
 * ticks the game session. LG_Serveur_Bind must supply the Server before Update first runs with the
 * listener started. A failed start reports the error through SendMessage and destroys this
 * component.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class ServeurScript : MonoBehaviour
{
    private Server serverInstance;
    private TcpListener tcpListener;
    private bool started = false;
    private void Update()
    {
        if (started)
        {
            // Checking Pending first keeps AcceptTcpClient from blocking the frame when no client
            // is waiting.
            if (tcpListener.Pending())
            {
                TcpClient newClient = tcpListener.AcceptTcpClient();
                GameObject remoteClientObject = Instantiate<GameObject>(
                    Resources.Load<GameObject>("Prefabs/RemoteClient"));
                // Both binds run synchronously here, before the new object's first Update, so it
                // never polls without a server and a connection.
                remoteClientObject.SendMessage("LG_BindServer", serverInstance);
                remoteClientObject.SendMessage("LG_BindConnexion", newClient);
            }
            serverInstance.GameSession.Update();
        }
    }
    public void LG_Serveur_Bind(Server server)
    {
        serverInstance = server;
    }
    public void LG_Serveur_StartServeur(GameParameters.HebergementParam infos)
    {
        try
        {
            tcpListener = new TcpListener(IPAddress.Parse(infos.adresse), infos.port);
            tcpListener.Start();
            started = true;
        }
        catch(Exception e)
        {
            Debug.Log(e.StackTrace);
            gameObject.SendMessage("LG_GUI_SetGUI", new GUIGameErreur(e.Message));
            gameObject.SendMessage("LG_Game_RaiseError");
            Destroy(this);
        }
    }
    public void LG_Serveur_Stop()
    {
        // Each tagged client sends its close packet and destroys itself before the listener stops.
        foreach (GameObject remoteClient in GameObject.FindGameObjectsWithTag("RemoteClient"))
        {
            remoteClient.SendMessage("LG_CloseServeur");
        }
        tcpListener.Stop();
        Destroy(this);
    }
}
