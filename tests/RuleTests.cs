using System.Collections.Generic;
using System.Linq;
using Example;
using Xunit;

/// <summary>
/// The rules the table's play rests on: ranking, following suit, the trump choices, the discard, the
/// throw, scoring and the redeal.
/// </summary>
public class RuleTests
{
    [Fact]
    public void RankCardPutsBowersOverTrumpAndAcesOverKings()
    {
        var table = new Table();
        CardData C(string name) => table.Card(name);
        // The ace beats the king of the led suit, and the trump ace beats the trump nine.
        Assert.Equal(1, CardFunctions.RankCard(C("Heart: K"), C("Heart: A"), C("Heart: 9"), C("Club: A"), CardSuite.Spade));
        Assert.Equal(2, CardFunctions.RankCard(C("Spade: 9"), C("Heart: A"), C("Spade: A"), C("Club: K"), CardSuite.Spade));
        // Right bower over left bower over the trump ace.
        Assert.Equal(3, CardFunctions.RankCard(C("Spade: J"), C("Spade: A"), C("Heart: A"), C("Club: J"), CardSuite.Club));
        Assert.Equal(0, CardFunctions.RankCard(C("Spade: J"), C("Club: A"), C("Heart: A"), C("Club: K"), CardSuite.Club));
        // With hearts led by the second seat, the first seat's off-suit ace does not win.
        Assert.Equal(3, CardFunctions.RankCard(C("Club: A"), C("Heart: 9"), C("Heart: 10"), C("Heart: Q"), CardSuite.Spade, CardSuite.Heart));
        // A sitting-out seat's null card is skipped.
        Assert.Equal(2, CardFunctions.RankCard(C("Heart: 9"), null, C("Heart: Q"), C("Heart: 10"), CardSuite.Spade));
    }

    [Fact]
    public void CanBeThrownHoldsPlayersToTheLedSuitWithTheLeftBowerAsTrump()
    {
        var table = new Table();
        List<Card> hand = table.Seat(1).GetCards();
        string[] names = { "Club: J", "Club: 9", "Heart: 9", "Diamond: A", "Spade: 10" };
        for (int i = 0; i < 5; i++) hand[i].SetCardData(table.Card(names[i]));
        Assert.Equal(new[] { true, true, true, true, true }, CardFunctions.CanBeThrown(CardSuite.None, CardSuite.Spade, hand));
        // Spades led: the club jack is the left bower, so it and the ten must be played.
        Assert.Equal(new[] { true, false, false, false, true }, CardFunctions.CanBeThrown(CardSuite.Spade, CardSuite.Spade, hand));
        // Clubs led: the left bower is no club.
        Assert.Equal(new[] { false, true, false, false, false }, CardFunctions.CanBeThrown(CardSuite.Club, CardSuite.Spade, hand));
        // No heart held after the nine is gone: anything goes, an empty slot never.
        hand[2] = null;
        Assert.Equal(new[] { true, true, false, true, true }, CardFunctions.CanBeThrown(CardSuite.Heart, CardSuite.Spade, hand));
    }

    [Fact]
    public void DiscardingTheUpCardKeepsTheHandAndClosesTheList()
    {
        var table = new Table(dealer: 0);
        table.Arrange("Spade: 9", TableTests.Hands);
        var setter = table.Get<CardSuiteSetter>("CardSuiteSetter");
        Assert.Empty(setter.GetCardSwapperData());
        table.Do("GameFlowTool.OrderItUpPlayer1");
        Assert.Equal(CardSuite.Spade, table.Data.GetTrumpSuite());
        Assert.Equal(AttackingTeam.Team13, table.Data.GetAttackingTeam());
        Assert.Equal(6, setter.GetCardSwapperData().Count);
        table.Do("GameFlowTool.Player1Card5");
        Assert.Equal(TableTests.Hands[0], table.Seat(0).GetCards().Select(c => c.GetCardData().name));
        Assert.Empty(setter.GetCardSwapperData());
        Assert.False(table.Host.Find("Player1DiscardPrompt").activeSelf);
    }

    [Fact]
    public void AThrowLandsBeforeTheTurnPassesAndOnlyTheCurrentSeatsLegalCardsGo()
    {
        var table = TableTests.OrderedUpBySeat1();
        Card jack = table.Seat(1).GetCards()[0];
        table.Throw("Spade: J", 0.05f);
        Assert.Same(jack, table.Get<RoundData>("RoundData").GetPlayer2Card());
        Assert.Null(table.Seat(1).GetCards()[0]);
        Assert.Equal(1, table.Get<RoundStateManager>("RoundStateManager").GetCurrentPlayer());
        table.Do("wait 1");
        Assert.Equal(2, table.Get<RoundStateManager>("RoundStateManager").GetCurrentPlayer());
        Assert.Equal("Spade: J", jack.GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Seat 2's own cards only: another seat's card is not thrown for it.
        table.Seat(0).ThrowCards(0);
        Assert.Equal(5, table.Seat(0).GetCards().Count(c => c != null));
    }

    [Theory]
    [InlineData(2, false, 1, 0)]
    [InlineData(4, false, 2, 0)]
    [InlineData(4, true, 4, 0)]
    [InlineData(1, false, 0, 2)]
    public void AHandScoresByTheMakersTricksAndTenPointsEndTheMatch(int makersTricksBeforeLast, bool alone, int makers, int defenders)
    {
        var table = new Table();
        var earlier = new ScoreData();
        earlier.SetTeam13Score(8);
        table.Data.AddRoundsScore(earlier);
        var manager = table.Get<RoundStateManager>("RoundStateManager");
        table.Data.SetAttackingTeam(AttackingTeam.Team13);
        table.Data.SetTrumpSuite(CardSuite.Spade);
        table.Data.SetIsPlayingAlone(alone);
        table.Data.SetAlonePlayer(0);
        for (int i = 0; i < 4; i++)
        {
            var trick = new ScoreData();
            trick.SetTeam13Score(i < makersTricksBeforeLast ? 1 : 0);
            trick.SetTeam24Score(i < makersTricksBeforeLast ? 0 : 1);
            table.Data.AddTricksScore(trick);
        }
        // The last trick goes to seat 0's right bower.
        var roundData = table.Get<RoundData>("RoundData");
        List<Card> hand = table.Seat(0).GetCards();
        string[] lastTrick = { "Spade: J", "Heart: 9", "Heart: 10", "Heart: Q" };
        for (int i = 0; i < 4; i++) hand[i].SetCardData(table.Card(lastTrick[i]));
        roundData.SetPlayer1Card(hand[0]);
        roundData.SetPlayer2Card(hand[1]);
        if (!alone) roundData.SetPlayer3Card(hand[2]);
        roundData.SetPlayer4Card(hand[3]);
        SceneKit.Set(manager, "currentState", SceneKit.Get(manager, "player4State"));
        SceneKit.Set(manager, "roundsCounter", 4);
        manager.SetTricksCounter(alone ? 14 : 19);
        manager.SwitchState((AbsRoundState)SceneKit.Get(manager, "player1State"));
        Assert.Equal(8 + makers, table.Data.GetTeam13Score());
        Assert.Equal(defenders, table.Data.GetTeam24Score());
        Assert.Equal(8 + makers >= 10, table.Output.Contains("Team 13 Won"));
    }

    [Fact]
    public void EightPassesRedealWithTheNextDealer()
    {
        var table = new Table(dealer: 3);
        foreach (int seat in new[] { 1, 2, 3, 4, 1, 2, 3, 4 }) table.Do($"GameFlowTool.PassPlayer{seat}");
        table.Do("wait 3");
        Assert.Equal(0, table.Data.GetDealer());
        Assert.Equal(5, table.Seat(3).GetCards().Count(c => c != null));
        Assert.True(table.Host.Find("Player2OrderUpPrompt").activeSelf);
    }
}
