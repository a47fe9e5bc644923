/*
 * Initializes the Advertisement service with gameId when the platform supports it, then polls
 * every half second until it is initialized and ready. ShowDefaultAds plays a default ad, and
 * ShowRewarded plays the rewardedVideo placement, where only a finished view grants 50 money
 * through componentes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class ShowAdOnStart : MonoBehaviour
{
    public string gameId;
    public Componentes componentes;
    public bool enableTestMode = true;
    IEnumerator Start()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(gameId, enableTestMode);
        }

        // When the service is unsupported, Initialize is skipped, and this loop keeps polling.
        while (!Advertisement.isInitialized || !Advertisement.IsReady())
        {
            yield return new WaitForSeconds(.5f);
        }
    }
    public void ShowDefaultAds()
    {
        Advertisement.Show();
    }
    public void ShowRewarded()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                componentes.dinheiroManager.AdicionarDinheiro(50);
                break;
            case ShowResult.Skipped:
                Debug.LogWarning("Video was skipped.");
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }
}
