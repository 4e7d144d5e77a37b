/*
 * Offers a static Instance, set in Start, and logs a message for the two button names it knows;
 * any other name does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClickEventHandler : MonoBehaviour
{
    public static ClickEventHandler Instance;
    private static Dictionary<string, int> hw;

    // Use this for initialization
    void
    Start ()
    {
        Instance = this;
    }

    public void
    clickEventForButtons (string ButtonString)
    {
        string message =
                string.Empty;
        // Matching is exact and case-sensitive.
        switch (ButtonString) {
        case "RetryButton":

                Debug.Log("Retry Button");
            break;

        case "MenuPagePlayButton":
                Debug.Log("Menu Play button");
            break;
        }
    }
}
