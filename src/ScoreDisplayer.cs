using UnityEngine;

/// <summary>
/// Currently only has empty lifecycle methods.
/// </summary>
public class ScoreDisplayer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
