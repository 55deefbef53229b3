// Stand-in for the SocketIOUnity wrapper: a SocketIOClient.SocketIO whose Connect, Emit and Disconnect
// start the client's async calls without waiting (a failure is logged), and whose On handlers run on
// the main thread inside a frame, as in Unity, not on the client's own threads.
using System;
using System.Threading.Tasks;
using SocketIOClient;
using UnityEngine;

public class SocketIOUnity : SocketIO
{
    public SocketIOUnity(Uri uri, SocketIOOptions options) : base(uri, options) { }

    public void Connect() => Observe(ConnectAsync());

    public void Emit(string eventName, params object[] data) => Observe(EmitAsync(eventName, data));

    public void Disconnect() => Observe(DisconnectAsync());

    /// <summary>The handler is posted to the main thread and runs at the start of the next frame.</summary>
    public new void On(string eventName, Action<SocketIOResponse> callback) =>
        base.On(eventName, response => Engine.Context.Post(_ => callback(response), null));

    static void Observe(Task task) =>
        task.ContinueWith(t => Debug.LogException(t.Exception.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);
}
