/*
 * Holds the shared state of a game in progress: the four players, dealer, trump and leading suits,
 * attacking and winning teams, the alone player, the middle cards and two score lists. Other code
 * reads and writes this state through getters and setters. Team totals are not stored but summed
 * from the lists on each call. Getters hand out the live lists, so adding to a returned list
 * changes this state, and the resets swap in fresh lists instead of clearing the old ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class CurrentGameData : MonoBehaviour {
    [SerializeField]
    private Player player1;
    [SerializeField]
    private Player player2;
    [SerializeField]
    private Player player3;
    [SerializeField]
    private Player player4;
    /// <summary>
    /// Round-level entries that GetTeam13Score and GetTeam24Score add up. They are kept separate
    /// from the trick list, so resetting one list leaves the other intact.
    /// </summary>
    [SerializeField]
    private List<ScoreData> roundScores = new List<ScoreData>();
    /// <summary>
    /// Trick-level entries added by AddTricksScore and totaled by GetTeam13Tricks and
    /// GetTeam24Tricks.
    /// </summary>
    [SerializeField]
    private List<ScoreData> tricksScore = new List<ScoreData>();
    [SerializeField]
    private int dealer;
    [SerializeField]
    private int alonePlayer;
    [SerializeField]
    private CardSuite trumpSuite;
    [SerializeField]
    private CardSuite leadingSuite;
    [SerializeField]
    private AttackingTeam attackingTeam = AttackingTeam.None;
    [SerializeField]
    private AttackingTeam winningTeam = AttackingTeam.None;
    [SerializeField]
    private List<CardData> middleCards = new List<CardData>();
    [SerializeField]
    private bool isPlayingAlone;
    [SerializeField]
    private bool isGameStart;

    public void SetAlonePlayer(int alonePlayer) {
        this.alonePlayer = alonePlayer;
    }

    public int GetAlonePlayer() {
        return alonePlayer;
    }

    public List<ScoreData> GetRoundsScore() {
        return roundScores;
    }

    /// <summary>
    /// Stores the caller's list itself, so later changes the caller makes to that list show up here
    /// too.
    /// </summary>
    public void SetRoundScore(List<ScoreData> roundScores) {
        this.roundScores = roundScores;
    }

    public List<ScoreData> GetTricksScore() {
        return tricksScore;
    }

    public void SetTricksScore(List<ScoreData> scores) {
        tricksScore = scores;
    }

    public void AddTricksScore(ScoreData scoreData) {
        tricksScore.Add(scoreData);
    }

    public void AddRoundsScore(ScoreData scoreData) {
        roundScores.Add(scoreData);
    }

    /// <summary>
    /// Assigns a new list rather than clearing the old one, so a list obtained earlier from
    /// GetTricksScore keeps its old entries.
    /// </summary>
    public void ResetTricksScore() {
        tricksScore = new List<ScoreData>();
    }

    /// <summary>
    /// Sums each entry's team13 count: entries with team13 counts 2 and 1 give 3, and an empty list
    /// gives 0.
    /// </summary>
    public int GetTeam13Tricks() {
        int score = 0;
        for (int i = 0; i < tricksScore.Count; i++) {
            score += tricksScore[i].GetTeam13Score();
        }
        return score;
    }

    public int GetTeam24Tricks() {
        int score = 0;
        for (int i = 0; i < tricksScore.Count; i++) {
            score += tricksScore[i].GetTeam24Score();
        }
        return score;
    }

    public void ResetRoundsScore() {
        roundScores = new List<ScoreData>();
    }

    public void ResetWinningTeam() {
        winningTeam = AttackingTeam.None;
    }

    public void SetLeadingSuite(CardSuite leadingSuite) {
        this.leadingSuite = leadingSuite;
    }

    public CardSuite GetLeadingSuite() {
        return leadingSuite;
    }

    public void ResetMiddleCards() {
        middleCards = new List<CardData>();
    }

    public void ResetTrumpSuite() {
        trumpSuite = CardSuite.None;
    }

    public void ResetAttackingTeam() {
        attackingTeam = AttackingTeam.None;
    }

    public void SetMiddleCards(List<CardData> middleCards) {
        this.middleCards = middleCards;
    }

    public List<CardData> GetMiddleCards() {
        return middleCards;
    }

    public void SetWinningTeam(AttackingTeam winningTeam) {
        this.winningTeam = winningTeam;
    }

    public AttackingTeam GetWinningTeam() {
        return winningTeam;
    }

    public bool IsGameStart() {
        return isGameStart;
    }

    public void SetIsGameStart(bool isGameStart) {
        this.isGameStart = isGameStart;
    }

    /// <summary>
    /// Same summation over the round list: round entries with team13 scores 1 and 2 give 3, and no
    /// entries give 0.
    /// </summary>
    public int GetTeam13Score() {
        int score = 0;
        for (int i = 0; i < roundScores.Count; i++) {
            score += roundScores[i].GetTeam13Score();
        }
        return score;
    }

    public int GetTeam24Score() {
        int score = 0;
        for (int i = 0; i < roundScores.Count; i++) {
            score += roundScores[i].GetTeam24Score();
        }
        return score;
    }

    public void SetDealer(int dealer) {
        this.dealer = dealer;
    }

    public int GetDealer() {
        return dealer;
    }

    public CardSuite GetTrumpSuite() {
        return trumpSuite;
    }

    /// <summary>
    /// Besides storing the suit, pushes it to the TrumpDisplayer singleton, so that instance must
    /// exist whenever trump is set. ResetTrumpSuite writes the field directly and does not update
    /// the display.
    /// </summary>
    public void SetTrumpSuite(CardSuite trumpSuite) {
        this.trumpSuite = trumpSuite;
        TrumpDisplayer.Instance.SetImageToSuite(trumpSuite);
    }

    public bool IsPlayingAlone() {
        return isPlayingAlone;
    }

    public void SetIsPlayingAlone(bool isPlayingAlone) {
        this.isPlayingAlone = isPlayingAlone;
    }

    public Player GetPlayer1() {
        return player1;
    }

    public Player GetPlayer2() {
        return player2;
    }

    public Player GetPlayer3() {
        return player3;
    }

    public Player GetPlayer4() {
        return player4;
    }

    public void SetPlayer1(Player player1) {
        this.player1 = player1;
    }

    public void SetPlayer2(Player player2) {
        this.player2 = player2;
    }

    public void SetPlayer3(Player player3) {
        this.player3 = player3;
    }

    public void SetPlayer4(Player player4) {
        this.player4 = player4;
    }

    public AttackingTeam GetAttackingTeam() {
        return attackingTeam;
    }

    public void SetAttackingTeam(AttackingTeam attackingTeam) {
        this.attackingTeam = attackingTeam;
    }

    public void ResetPlayingAlone() {
        isPlayingAlone = false;
    }

    /// <summary>
    /// Leaves -1 in the field, while it holds 0 until its first reset or set.
    /// </summary>
    public void ResetAlonePlayer() {
        alonePlayer = -1;
    }
}
