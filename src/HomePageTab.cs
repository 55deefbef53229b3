using Models;
using TMPro;
using UnityEngine;

/// <summary>
/// Fills the matchmaking seat slots as room events arrive.
/// </summary>
public class HomePageTab : AbsUITabManager
{
    [SerializeField] private GameObject homePage;
    [SerializeField] private GameObject matchMakerPopUp;
    [SerializeField] private GameObject playersUiParent;
    private int totalPlayersInRoom;

    /// <summary>
    /// Subscribes on each enable and unsubscribes on each disable, so the handlers are held once.
    /// </summary>
    private void OnEnable()
    {
        MultiplayerManager.OnRoomJoined += DisplayPlayerInfo;
        MultiplayerManager.OnRoomUpdate += UpdateRoomInfo;
    }

    private void OnDisable()
    {
        MultiplayerManager.OnRoomJoined -= DisplayPlayerInfo;
        MultiplayerManager.OnRoomUpdate -= UpdateRoomInfo;
    }

    public override void EnterState(UITabManager manager)
    {
        homePage.SetActive(true);
    }

    public override void ExitState(UITabManager manager)
    {
        homePage.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }
    
    /// <summary>
    /// The joining player always goes into the first slot, so each room's count starts at one.
    /// </summary>
    private void DisplayPlayerInfo(User player)
    {
        playersUiParent.transform.GetChild(0).GetComponentInChildren<TMP_Text>().text = player.userName;
        totalPlayersInRoom = 1;
    }

    private void UpdateRoomInfo(RoomResponse response)
    {
        // Assumes each update adds exactly one player in order; the count indexes both the UI
        // child and the player list, so both must have that many entries.
        playersUiParent.transform.GetChild(totalPlayersInRoom).GetComponentInChildren<TMP_Text>().text = response.data.players[totalPlayersInRoom].userName;
        totalPlayersInRoom++;
    }

    public void OnCancelClick()
    {
        MultiplayerManager.socketHandler?.Disconnect();
    }
}
