/*
 * Plays hands of a four-seat trick-taking game through a Table harness. A Table is built with a
 * dealer seat, and Arrange fixes the up-card and the hands. Do runs a panel command or an input
 * such as "click" or "wait", and Ask returns a command's result as text. Throw plays a card by
 * name and can take a time to run afterwards, which matters whenever a trick has to close and
 * clear. Seat, GetAlonePlayer and GetCurrentPlayer count seats from 0, while command names count
 * players from 1, so seat 1 is Player2. Team13 pairs seats 0 and 2, and Team24 pairs seats 1 and
 * 3.
 */
using System.Linq;
using Xunit;

/// <summary>
/// The table's play, each step run through the table scene and the panel's commands.
/// </summary>
public class TableTests
{
    // Dealer seat 0, so seat 1 chooses first and leads; the up-card is the nine of spades.
    public static readonly string[][] Hands =
    {
        new[] { "Heart: J", "Heart: A", "Club: 9", "Club: 10", "Diamond: 9" },
        new[] { "Spade: J", "Spade: A", "Spade: K", "Club: J", "Heart: 9" },
        new[] { "Heart: 10", "Heart: Q", "Club: Q", "Club: K", "Diamond: 10" },
        new[] { "Spade: Q", "Spade: 10", "Diamond: J", "Diamond: Q", "Diamond: K" },
    };

    /// <summary>
    /// Seat 1 orders up the nine of spades and discards its card at index 4, the nine of hearts, to
    /// take it. It then plays with or without its partner, leaving spades trump and seat 1 about to
    /// lead.
    /// </summary>
    public static Table OrderedUpBySeat1(bool alone = false)
    {
        var table = new Table(dealer: 0);
        table.Arrange("Spade: 9", Hands);
        table.Do("GameFlowTool.OrderItUpPlayer2");
        table.Do("GameFlowTool.Player2Card4");
        table.Do(alone ? "GameFlowTool.Player2PlayAlone" : "GameFlowTool.Player2PlayTeam");
        return table;
    }

    [Fact]
    public void DealGivesFiveCardsEachSeatOneFaceUpAndStartsLeftOfTheDealer()
    {
        // With dealer 2, seat 3 (Player4) decides first, so only it gets the trump buttons and the
        // order-up prompt.
        var table = new Table(dealer: 2);
        for (int seat = 0; seat < 4; seat++)
            Assert.Equal(5, table.Seat(seat).GetCards().Count(c => c != null));
        // Only seat 0's hand is face up: each card's sprite carries the card's own name, while
        // seat 1's show backs.
        Assert.All(table.Seat(0).GetCards(), c => Assert.Equal(c.name, c.GetComponent<UnityEngine.UI.Image>().sprite.name));
        Assert.All(table.Seat(1).GetCards(), c => Assert.Equal("Back", c.GetComponent<UnityEngine.UI.Image>().sprite.name));
        Assert.Equal(4, table.Data.GetMiddleCards().Count);
        // The third label belongs to seat 2, the dealer; a later test finds the second label on
        // seat 1 when it deals.
        Assert.Equal("Dealer", table.Ask("GameFlowTool.GetThirdLabel"));
        Assert.Equal("True", table.Ask("GameFlowTool.TogglePlayer4TrumpButtons"));
        Assert.True(table.Host.Find("Player4OrderUpPrompt").activeSelf);
    }

    [Fact]
    public void OrderUpSetsTrumpTeamAndSeatAndOpensTheDiscard()
    {
        var table = new Table(dealer: 0);
        table.Arrange("Spade: 9", Hands);
        // Seat 1 (Player2) orders up: spades become trump, Team24 makes, and seat 1 is already
        // reported as the alone player before any alone choice.
        table.Do("GameFlowTool.OrderItUpPlayer2");
        Assert.Equal(CardSuite.Spade, table.Data.GetTrumpSuite());
        Assert.Equal(AttackingTeam.Team24, table.Data.GetAttackingTeam());
        Assert.Equal(1, table.Data.GetAlonePlayer());
        // The discard choice offers the up-card as card 5 against the nine of hearts at index 4;
        // discarding puts the up-card at index 4 and opens the choice to go alone.
        Assert.Equal("Spade: 9", table.Ask("GameFlowTool.GetPlayer2Card5Selection"));
        Assert.Equal("Heart: 9", table.Ask("GameFlowTool.GetPlayer2Card4Selection"));
        table.Do("GameFlowTool.Player2Card4");
        Assert.Equal("Spade: 9", table.Seat(1).GetCards()[4].GetCardData().name);
        Assert.Equal("True", table.Ask("GameFlowTool.EnablePlayer2ThrowAlone"));
    }

    [Fact]
    public void AfterFourPassesTheUpCardSuitIsTurnedDownAndAnotherCanBeNamed()
    {
        var table = new Table(dealer: 0);
        table.Arrange("Spade: 9", Hands);
        // Passes run seats 1, 2, 3 and then the dealer, seat 0; after the fourth pass every
        // order-up prompt closes and seat 1 is asked to name a suit.
        foreach (int seat in new[] { 2, 3, 4, 1 }) table.Do($"GameFlowTool.PassPlayer{seat}");
        Assert.All(new[] { 1, 2, 3, 4 }, seat => Assert.False(table.Host.Find($"Player{seat}OrderUpPrompt").activeSelf));
        Assert.True(table.Host.Find("Player2NameSuitPrompt").activeSelf);
        // The up-card's suit can't be named, so pressing spades leaves trump at None; diamonds are
        // enabled and make seat 1's team, Team24, the makers.
        Assert.Equal("False", table.Ask("GameFlowTool.EnablePlayer2SpadeSuite"));
        table.Do("GameFlowTool.ShowPlayer2Spade");
        Assert.Equal(CardSuite.None, table.Data.GetTrumpSuite());
        Assert.Equal("True", table.Ask("GameFlowTool.EnablePlayer2DiamondSuite"));
        table.Do("GameFlowTool.ShowPlayer2Diamond");
        Assert.Equal(CardSuite.Diamond, table.Data.GetTrumpSuite());
        Assert.Equal(AttackingTeam.Team24, table.Data.GetAttackingTeam());
        Assert.False(table.Host.Find("Player2NameSuitPrompt").activeSelf);
        Assert.Equal("True", table.Ask("GameFlowTool.EnablePlayer2ThrowAlone"));
    }

    [Fact]
    public void GoingAloneSkipsThePartnerWhoWouldHaveLed()
    {
        var table = new Table(dealer: 0);
        table.Arrange("Spade: 9", Hands);
        // Seat 3 (Player4) orders up, discards index 0 and goes alone, so its partner, seat 1,
        // sits out and seat 2 leads.
        table.Do("GameFlowTool.PassPlayer2");
        table.Do("GameFlowTool.PassPlayer3");
        table.Do("GameFlowTool.OrderItUpPlayer4");
        table.Do("GameFlowTool.Player4Card0");
        table.Do("GameFlowTool.Player4PlayAlone");
        Assert.True(table.Data.IsPlayingAlone());
        Assert.Equal("2", table.Ask("RoundStateManager.GetCurrentPlayer"));
        // Seat 2 leads hearts and seat 0's ace wins; the two-second wait lets the trick close and
        // clear.
        table.Throw("Heart: 10");
        table.Throw("Diamond: K");
        table.Throw("Heart: A", 2);
        // Seat 1's slot, Player2's, stays empty, and the trick goes to Team13.
        Assert.Null(table.Get<RoundData>("RoundData").GetPlayer2Card());
        Assert.Equal(1, table.Data.GetTeam13Tricks());
        // Seat 1 leads clubs and seat 3, next since seat 2 sits out, must follow.
        table.Throw("Club: 9");
        // The turn goes from seat 0 straight to seat 2, whose ten of diamonds at index 4 is
        // disabled because it holds clubs.
        Assert.Equal("2", table.Ask("RoundStateManager.GetCurrentPlayer"));
        Assert.Equal("False", table.Ask("GameFlowTool.EnablePlayer3Card4"));
    }

    [Fact]
    public void TricksFollowSuitAndTheWinnerLeads()
    {
        var table = OrderedUpBySeat1();
        Assert.Equal("1", table.Ask("RoundStateManager.GetCurrentPlayer"));
        // Seat 0 clicks out of turn, so the card stays in its hand.
        table.Do("click Heart: J");
        Assert.Equal(5, table.Seat(0).GetCards().Count(c => c != null));
        table.Throw("Spade: J");
        table.Throw("Heart: 10");
        // Seat 3 holds spades, so its king of diamonds is disabled; throwing it anyway leaves the
        // turn with seat 3.
        Assert.Equal("False", table.Ask("GameFlowTool.EnablePlayer4Card4"));
        table.Throw("Diamond: K");
        Assert.Equal("3", table.Ask("RoundStateManager.GetCurrentPlayer"));
        table.Throw("Spade: Q");
        // Seat 0 holds no spade, so its jack of hearts may be played.
        Assert.True(table.Seat(0).GetCards()[0].GetAllowRelease());
        table.Do("click Heart: J", 2);
        // The jack of spades takes the trick for Team24, seat 1 leads again and the playing area
        // is emptied.
        Assert.Equal(1, table.Data.GetTeam24Tricks());
        Assert.Equal("1", table.Ask("RoundStateManager.GetCurrentPlayer"));
        Assert.Equal(0, table.Host.Find("PlayingArea").transform.childCount);
        Assert.Equal("(0.00, 0.00, 90.00)", table.Ask("RoundData.GetLeftRotation"));
    }

    [Fact]
    public void ALeadMadeWhileTheLastTrickIsClearedStaysInItsSlotAndCounts()
    {
        var table = OrderedUpBySeat1();
        foreach (string card in new[] { "Spade: J", "Heart: 10", "Spade: Q" }) table.Throw(card);
        // The trick closes when the last card lands (0.2 s); its clearing then takes 0.9 s.
        table.Throw("Heart: J", 0.3f);
        // The lead lands while the clearing is still running, yet it stays in seat 1's slot and is
        // the only card in the playing area.
        table.Throw("Spade: A");
        var roundData = table.Get<RoundData>("RoundData");
        Assert.Equal("Spade: A", roundData.GetPlayer2Card().name);
        Assert.Equal(1, table.Host.Find("PlayingArea").transform.childCount);
        // Closing this trick with two-second waits counts it: the ace of spades wins a second
        // trick for Team24.
        foreach (string card in new[] { "Heart: Q", "Spade: 10", "Heart: A" }) table.Throw(card, 2);
        Assert.Equal(2, table.Data.GetTeam24Tricks());
        Assert.Equal("1", table.Ask("RoundStateManager.GetCurrentPlayer"));
    }

    [Fact]
    public void AHandIsScoredAndTheNextIsDealtByTheNextSeat()
    {
        // Seat 1 passes and seat 2 orders up, dropping the ten of diamonds for the nine of spades.
        var table = new Table(dealer: 0);
        table.Arrange("Spade: 9", Hands);
        table.Do("GameFlowTool.PassPlayer2");
        // Seat 2 (Player3) orders up after seat 1 passes, making Team13 the makers.
        table.Do("GameFlowTool.OrderItUpPlayer3");
        table.Do("GameFlowTool.Player3Card4");
        table.Do("GameFlowTool.Player3PlayTeam");
        string[] plays =
        {
            "Spade: J", "Spade: 9", "Spade: Q", "Heart: J",
            "Spade: A", "Heart: 10", "Spade: 10", "Heart: A",
            "Spade: K", "Heart: Q", "Diamond: J", "Club: 9",
            // The left bower leads trump, so seat 0 need not follow clubs.
            "Club: J", "Club: Q", "Diamond: Q", "Diamond: 9",
            "Heart: 9", "Club: K", "Diamond: K", "Club: 10",
        };
        for (int i = 0; i < plays.Length; i++)
        {
            // Each group of four plays is one trick, starting from seat 1. The trick's last card
            // waits 2 s so the trick closes and clears; the others wait 1.5 s.
            table.Throw(plays[i], i % 4 == 3 ? 2 : 1.5f);
            // Turning seat 0's hand with a played card's slot empty.
            if (i == 3) table.Do("Player1.TurnCards");
        }
        // The makers took no trick: two points to the defenders.
        Assert.Equal(2, table.Data.GetTeam24Score());
        Assert.Equal(0, table.Data.GetTeam13Score());
        // Three seconds bring the next deal, with seat 1 dealing, so seat 2 decides first. The
        // trump counter is back at 0, and seat 0's new hand is face up but can't be pressed.
        table.Do("wait 3");
        Assert.Equal("Dealer", table.Ask("GameFlowTool.GetSecondLabel"));
        Assert.Equal("True", table.Ask("GameFlowTool.TogglePlayer3TrumpButtons"));
        Assert.Equal(0, table.Get<TrumpStateManager>("TrumpStateManager").GetCounter());
        Assert.All(table.Seat(0).GetCards(), c => Assert.False(c.GetAllowPress()));
        Assert.All(table.Seat(0).GetCards(), c => Assert.Equal(c.name, c.GetComponent<UnityEngine.UI.Image>().sprite.name));
    }
}
