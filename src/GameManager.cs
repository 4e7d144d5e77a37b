/*
 * Keeps one GameManager alive across scene loads. The first instance to wake persists and is
 * stored as the shared instance, while later copies destroy their GameObject. The getter searches
 * the scene when nothing is stored yet.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public bool isLoadingPageEnable;
    public bool IsMenuPage;
    public int tCount;
    private static GameManager _instance = null;
    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(GameManager)) as GameManager;
            }
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }
    void Awake()
    {
        if (_instance != null && _instance != this)
        {
            // This destroys the whole duplicate GameObject, so other components on it go as well.
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            _instance = this;
        }

    }

}
