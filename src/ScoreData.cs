/*
 * Serializable pair of per-team counts. Entries are stored in both CurrentGameData score lists,
 * which sum each team's field across their entries.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreData {
    [SerializeField]
    private int team13Score;
    [SerializeField]
    private int team24Score;

    public int GetTeam13Score() {
        return team13Score;
    }

    public int GetTeam24Score() {
        return team24Score;
    }

    public void SetTeam13Score(int team13Score) {
        this.team13Score = team13Score;
    }

    public void SetTeam24Score(int team24Score) {
        this.team24Score = team24Score;
    }
}
