/*
 * Component holding references to four Player objects, with a pass and an order-it-up method for
 * each of them.
 */
using UnityEngine;
using DG.Tweening;

public class PlayerThrowerTool : MonoBehaviour
{
    /// <summary>
    /// Four separate fields rather than a collection, so each is assigned on its own in the
    /// inspector.
    /// </summary>
    [SerializeField] private Player player1, player2, player3, player4;

    public void PassPlayer1()
    {
        
    }

    public void OrderItUpPlayer1()
    {
        
    }

    public void PassPlayer2()
    {
        
    }

    public void OrderItUpPlayer2()
    {
        
    }

    public void PassPlayer3()
    {
        
    }

    public void OrderItUpPlayer3()
    {
        
    }

    public void PassPlayer4()
    {
        
    }

    public void OrderItUpPlayer4()
    {
        
    }
}
