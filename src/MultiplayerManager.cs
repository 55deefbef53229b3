/*
 * Starts matchmaking for the local player. Start creates the AuthHandler, and FindAndJoinMatch
 * then posts the player to the playing-room endpoint with the stored access token. On a 2xx reply
 * it opens a SocketHandler for the returned room id. The player, the handlers, the instance and
 * the room events are static, so other scripts use them through the class. FindAndJoinMatch needs
 * Start to have run first, because it reads authHandler.
 */
using Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SocketIOClient;
using UnityEngine;
public class MultiplayerManager : MonoBehaviour
{
    public string serverUrl = "http://localhost:3001/v1/";
    public string socketUrl = "ws://localhost:3001";
    public static User player = null;
    public static AuthHandler authHandler;
    public static SocketHandler socketHandler;
    public static MultiplayerManager instance;
    public static System.Action<RoomResponse> OnRoomUpdate;
    public static System.Action<User> OnRoomJoined;
    void Awake()
    {
        instance = this;        
    }
    void Start()
    {
       authHandler = new AuthHandler(serverUrl);
        player = new User() {userName = "asdfasdf"};
    }
    public async void FindAndJoinMatch()
    {
        // Without a stored access token the call returns silently and invokes no callback.
        if (authHandler.IsAuthorized == false)
        {
            return;
        }
        if (player == null)
        {
            Debug.LogWarning("Player in not created, Cannot join");
            return;
        }
        WebResponse response = await Web.PostAsync(serverUrl + "playing-room/create-update", player, null, authHandler.AccessToken);
        // OnRoomJoined fires for any status from 101 to 298, before the reply body is parsed.
        if (response.StatusCode > 100 && response.StatusCode < 299)
        {
            OnRoomJoined?.Invoke(player);
        }
        if (response.IsSuccess && response.StatusCode < 299)
        {
            var data = JObject.Parse(response.Content);
            // The room id sits at data.data._id. If it is absent the id is null and the socket
            // connects with a null roomId.
            string id = data["data"]["data"]["_id"]?.ToString();


            //Handle recieving of info about the room. and what to do
            if (response.StatusCode > 199)
            {
                // Any earlier room connection is closed before the new one replaces it.
                socketHandler?.Disconnect();
                socketHandler = new SocketHandler(socketUrl, id);
            }
            else
            {
                return;
            }
            // Room updates are subscribed to only on 201.
            if (response.StatusCode == 201)
            {
                socketHandler.Receive("roomUpdates", (message) =>
                {
                    print(message);
                    print(JObject.Parse(message.GetValue(0).ToString()));
                    // The first event argument is the room JSON, deserialized into a RoomResponse
                    // for subscribers.
                    RoomResponse result = JsonConvert.DeserializeObject<RoomResponse>(message.GetValue(0).ToString());
                    OnRoomUpdate?.Invoke(result);
                });
            }
        }
    }
    public void CancelMatch()
    {
        socketHandler?.Disconnect();
    }
    /// <summary>
    /// Handlers registered here replace earlier ones, since the socket keeps one handler per
    /// event.
    /// </summary>
    public void Play()
    {
        // A null callback makes the wrapper in SocketHandler.Receive ignore these events.
        socketHandler.Receive("DealerChange", null);
        socketHandler.Receive("DealCards", null);
        socketHandler.Receive("RevealUpCard", null);

        bool playerOrderUp = true;
        socketHandler.Receive("OrderOrPass", upcard => {
            if(playerOrderUp)
            {
                // Listening before ordering up, so the server's answer can't come first.
                socketHandler.Receive("GoAloneOrTeam", a => {
                    bool GoAlone = false;
                    // Always answers the go-alone question with false.
                    socketHandler.Emit("GoAlone", GoAlone);
                });
                // The upcard payload is sent back as received; Emit serializes the JObject to JSON
                // again.
                socketHandler.Emit("OrderUp", JObject.Parse(upcard.GetValue(0).ToString()));
            } else
            {
                socketHandler.Emit("PassOrder");
                // After a pass, every CallTrump prompt is answered with PassCall true.
                socketHandler.Receive("CallTrump", a => {
                    socketHandler.Emit("PassCall", true);
                });
            }
        });

    }

}
