/*
 * Logs one analytics event and one screen view when the component starts.
 */
using UnityEngine;

public class GASendHit : MonoBehaviour {

    // Use this for initialization
    void Start () {
        GoogleAnalytics.instance.LogEvent("Пользователь видит", "Главное меню игры");
        GoogleAnalytics.instance.LogScreen ("Главное меню");
    }
}
