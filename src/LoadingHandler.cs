/*
 * Spawns the loading page prefab on wake and names it LoadingPage.
 */
using UnityEngine;

public class LoadingHandler : MonoBehaviour {

    public GameObject LoadingPage;

    void Awake()
    {
        GameObject _loadingPage = (GameObject)Instantiate(LoadingPage);
        _loadingPage.name = "LoadingPage";
    }
}
