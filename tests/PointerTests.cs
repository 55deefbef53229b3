/*
 * Tests pointer input on the card table and on a scene of input tester widgets, through Table and
 * Widgets helpers that take string commands, some with a time to run afterwards. HeartsLedToSeat1
 * sets a fixed deal and plays until seat 1 must answer a heart lead; the table tests then hover,
 * press, drag and release seat 1's cards and check sizes, cursor, sorting order and tricks won.
 * The last test drives the tester components and reads what they log and set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Pointer input on the table: seat 1's card under the pointer, and dragging it.
/// </summary>
public class PointerTests
{
    // Seat 2 orders up, drops the spade jack and leads hearts; seat 1 then holds two hearts.
    static Table HeartsLedToSeat1()
    {
        var table = new Table(dealer: 0);
        table.Arrange("Spade: 9", TableTests.Hands);
        table.Do("GameFlowTool.OrderItUpPlayer2");
        table.Do("GameFlowTool.Player2Card0");
        table.Do("GameFlowTool.Player2PlayTeam");
        table.Throw("Heart: 9");
        table.Throw("Heart: 10");
        table.Throw("Diamond: K");
        return table;
    }

    static Vector2 Size(Table table, string card) => ((RectTransform)table.Host.Find(card).transform).sizeDelta;

    [Fact]
    public void HoverPressAndReleaseLooksOnAPlayableCardOnly()
    {
        var table = HeartsLedToSeat1();
        table.Do("hover Heart: A", 1);
        // Hovering a playable card grows it from 100 by 100 to 110 by 150, shows the hand cursor
        // and raises its canvas to sorting order 1.
        Assert.Equal(new Vector2(110, 150), Size(table, "Heart: A"));
        Assert.Equal("Hand", Cursor.Texture.name);
        Assert.Equal(1, table.Host.Find("Heart: A").GetComponent<Canvas>().sortingOrder);
        table.Do("exit Heart: A", 1);
        Assert.Equal(new Vector2(100, 100), Size(table, "Heart: A"));
        Assert.Equal("Arrow", Cursor.Texture.name);
        Assert.Equal(0, table.Host.Find("Heart: A").GetComponent<Canvas>().sortingOrder);

        // Clubs don't follow hearts: the card stays deactivated.
        table.Do("hover Club: 9", 1);
        Assert.Equal("Arrow", Cursor.Texture.name);
        Assert.Equal(0, table.Host.Find("Club: 9").GetComponent<Canvas>().sortingOrder);

        table.Do("press Heart: A", 1);
        // Pressing grows the card further, to 120 by 165.
        Assert.Equal(new Vector2(120, 165), Size(table, "Heart: A"));
        table.Do("release", 1.5f);
        // The ace closes the trick and takes it.
        Assert.Equal(1, table.Data.GetTeam13Tricks());
    }

    [Fact]
    public void ADraggedCardIsPlayedOverTheAreaAndReturnsElsewhere()
    {
        var table = HeartsLedToSeat1();
        // Disabled and enabled again, the drag manager still takes the card.
        table.Host.Find("CardDragManager").SetActive(false);
        table.Host.Find("CardDragManager").SetActive(true);
        var card = (RectTransform)table.Host.Find("Heart: J").transform;
        table.Do("press Heart: J");
        // Moving the pressed pointer to 500, 700 drags the card off its place and tilts it.
        table.Do("mouse 500 700", 0.3f);
        Assert.NotEqual(Vector2.zero, card.anchoredPosition);
        Assert.NotEqual(0f, card.localRotation.eulerAngles.z);
        // Released away from the playing area, the card goes back to its place, can be hovered
        // again and is not played.
        table.Do("release", 1);
        Assert.Equal(Vector2.zero, card.anchoredPosition);
        Assert.Equal(0f, card.localRotation.eulerAngles.z);
        Assert.True(card.GetComponent<Card>().GetAllowHoverEnter());
        Assert.Null(table.Get<RoundData>("RoundData").GetPlayer1Card());

        table.Do("press Heart: J");
        // At 960, 540 the card is over the playing area, so releasing plays it, and the trick it
        // closes is counted by GetTeam13Tricks.
        table.Do("mouse 960 540", 0.3f);
        table.Do("release", 1);
        Assert.Equal(1, table.Data.GetTeam13Tricks());
    }

    [Fact]
    public void TheInputTestersLogAndSetWhatTheySay()
    {
        var widgets = new Widgets();
        widgets.Do("mouse 1260 350", 0.1f);
        widgets.Do("mouse 100 100", 0.1f);
        foreach (string command in new[] { "press", "release", "press right", "release right", "escape" })
            widgets.Do(command, 0.1f);
        foreach (string line in new[] { "Entering over the area", "OverTester", "Exiting over the area.", "Left Pressed", "Left Hold",
                                        "Left Released", "Right Pressed", "Right Released", "Escape Pressed",
                                        "Position Relative to Canvas Top-Left: (300.00, 1260.00)" })
            Assert.Contains(line, widgets.Output);
        Assert.Equal("Mouse Position:(100.00, 100.00)", widgets.Get<TMPro.TextMeshProUGUI>("MousePositionText").text);

        widgets.Do("GraphicRaycasterTester.SetImageThreshold");
        Assert.Equal(0.5f, widgets.Get<UnityEngine.UI.Image>("RaycastImage").alphaHitTestMinimumThreshold);
        widgets.Do("set PlayingAreaImageTester PlayingAreaImageTester.imageSize 80,60");
        Assert.Equal(new Vector2(80, 60), widgets.Rect("PlayingAreaImageTester").sizeDelta);
        // After PerformOperation and 2 of run time, the tween has reached its end: the new
        // position, a scale of 1.5 and a 90 degree turn.
        widgets.Do("DotweenTester.PerformOperation", 2);
        RectTransform tweened = widgets.Rect("DotweenTester");
        Assert.Equal(new Vector2(820, -280), tweened.anchoredPosition);
        Assert.Equal(Vector3.one * 1.5f, tweened.localScale);
        Assert.Equal(90f, tweened.localRotation.eulerAngles.z, 2);

        // A camera-space canvas gives the same top-left position.
        var reparenting = widgets.Get<ReparentingTester>("ReparentingTester");
        // Switched to camera space and sent Start again, the tester must log the same top-left
        // position a second time, making two such lines.
        reparenting.canvas.renderMode = RenderMode.ScreenSpaceCamera;
        Engine.Send(reparenting, "Start");
        Assert.Equal(2, widgets.Output.Split('\n').Count(line => line.Contains("Top-Left: (300.00, 1260.00)")));
    }
}
