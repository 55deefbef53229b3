/*
 * Holds one Socket.IO connection for a game room. The constructor connects at once over WebSocket
 * with the room id and a fixed token in the query. Each connect announces the room with a
 * joinedRoom event. Connect and disconnect are also broadcast through static actions that all
 * instances share.
 */
using UnityEngine;
using SocketIOClient;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
public class SocketHandler
{
    private SocketIOUnity socket;
    public static Action OnConnected = null;
    public static Action OnDisconnected = null;
    public static Action OnReceive = null;
    [SerializeField]
    private string serverUrl = "ws://localhost:3001";
    public SocketHandler(string serverUrl, string roomId)
    {
        this.serverUrl = serverUrl;
        StartSockets(roomId);
    }
    public void StartSockets(string roomId = null)
    {
        socket = new SocketIOUnity(new Uri(serverUrl), new SocketIOOptions { Query = new Dictionary<string, string> { { "token", "UNITY" }, {"roomId", roomId } }, EIO = 4, Transport = SocketIOClient.Transport.TransportProtocol.WebSocket });
        socket.OnConnected += (sender, e) =>
        {
            Debug.Log("Connected");
            OnConnected?.Invoke();
            // The room dictionary goes out as a JSON string, not as a structured object.
            socket.Emit("joinedRoom", JsonConvert.SerializeObject(new Dictionary<string, string> { { "roomId", roomId } }));
        };

        socket.OnPing += (sender, e) =>
        {
            Debug.Log("Ping");
        };
        socket.OnPong += (sender, e) =>
        {
            Debug.Log("Pong");
        };
        socket.OnDisconnected += (sender, e) =>
        {
            Debug.Log("Disconnected");
            OnDisconnected?.Invoke();
        };
        Debug.Log("Connecting...");
        socket.Connect();
    }
    public void Emit(string eventName, object data = null)
    {
        // Data is always sent as a JSON string; a call with no data sends the text null.
        socket.Emit(eventName, JsonConvert.SerializeObject(data));
    }
    public void Receive(string eventName, Action<SocketIOResponse> OnReceive)
    {
        // Before the connection is up, the handler is attached from an OnConnected hook, so it is
        // registered again on every later connect.
        if(socket == null || !socket.Connected)
        {
            socket.OnConnected += (sender, e) => {
                socket.On(eventName, (response) =>
                {
                    OnReceive?.Invoke(response);
                });
            };       
            return;
        }
        socket.On(eventName, (response) =>
        {
            OnReceive?.Invoke(response);
        });
        
    }
    public void Disconnect()
    {
        socket?.Disconnect();
    }
}
