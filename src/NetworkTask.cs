/*
 * Runs a delegate once on a Task and records the outcome for polling. Done turns true after the
 * delegate returns or throws, Success says which of the two happened, and Message holds the
 * exception text on failure. The constructor only creates the task, so nothing runs until Start is
 * called.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

public class NetworkTask
{
    public delegate void ConnexionTaskAction();

    Task task;
    ConnexionTaskAction action;
    
    volatile bool done = false;
    public bool Done
    {
        get
        {
            return done;
        }
    }
    bool success;
    public bool Success
    {
        get
        {
            return success;
        }
    }
    string message;
    public string Message
    {
         get
        {
            return message;
        }
    }
    public NetworkTask(ConnexionTaskAction action)
    {
        this.action = action;
        this.task = new Task(()=> { try { action(); success = true; message = null; } catch (Exception e) { success = false; message = e.Message;  Debug.Log(e.StackTrace); } done = true; });
    }
    public void Start()
    {
        task.Start();
    }
}
