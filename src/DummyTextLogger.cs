/*
 * Appends log strings to a serialized list held by whichever logger object last ran Awake.
 */
using System.Collections.Generic;

using TMPro;

using UnityEngine;

public class DummyTextLogger : MonoBehaviour
{
    #region Serialized Variables
    [SerializeField]
    private List<string> logs = new List<string>();
    #endregion Serialized Variables

    private static DummyTextLogger instance;
    public static DummyTextLogger Instance { get => instance; }

    void Awake() {
        // A later Awake replaces this reference, so earlier loggers are no longer reached through
        // Instance.
        instance = this;
    }

    public void AddLog(string log) {
        logs.Add(log);
    }
}
