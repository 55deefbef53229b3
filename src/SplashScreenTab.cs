/*
 * Splash tab that, when entered, shows its object, scales the joker up by 10% and the background
 * to unit scale over three seconds with DOTween, then sends the manager home if already authorized
 * or to sign-in/sign-up otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SplashScreenTab : AbsUITabManager
{
    [SerializeField] private GameObject splashScreenTab;
    [SerializeField] private GameObject joker;
    [SerializeField] private GameObject background;
    
    public override void EnterState(UITabManager manager)
    {
        splashScreenTab.SetActive(true);
        StartCoroutine(OpenNextPage(manager));
    }

    public override void ExitState(UITabManager manager)
    {
        splashScreenTab.SetActive(false);
    }

    public override void UpdateState(UITabManager manager)
    {
    }
    
    private IEnumerator OpenNextPage(UITabManager manager)
    {
        joker.transform.DOScale(1.1f * joker.transform.localScale, 3);
        background.transform.DOScale(Vector3.one, 3);
        // The wait matches the three-second tweens, so the next tab opens as the animations
        // finish.
        yield return new WaitForSeconds(3);

        if (MultiplayerManager.authHandler.IsAuthorized)
        {
            manager.SetToHome();
        }
        else
        {
            manager.SetToSignInSignUp();
        }
    }
}
