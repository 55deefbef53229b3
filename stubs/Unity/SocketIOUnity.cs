// Stand-in for the SocketIOUnity wrapper: a SocketIOClient.SocketIO whose Connect, Emit and Disconnect
// start the client's async calls without waiting; a failure is logged.
using System;
using System.Threading.Tasks;
using SocketIOClient;
using UnityEngine;

public class SocketIOUnity : SocketIO
{
    public SocketIOUnity(string uri) : base(uri) { }
    public SocketIOUnity(Uri uri) : base(uri) { }
    public SocketIOUnity(string uri, SocketIOOptions options) : base(uri, options) { }
    public SocketIOUnity(Uri uri, SocketIOOptions options) : base(uri, options) { }

    public void Connect() => Observe(ConnectAsync());

    public void Emit(string eventName, params object[] data) => Observe(EmitAsync(eventName, data));

    public void Disconnect() => Observe(DisconnectAsync());

    static void Observe(Task task) =>
        task.ContinueWith(t => Debug.LogException(t.Exception.GetBaseException()), TaskContinuationOptions.OnlyOnFaulted);
}
