/*
 * Runs a menu's search screen. Pressing play hides the button and shows a caption and a
 * background. If the device reports network reachability, it also starts two coroutines: one
 * rewrites the caption every frame and one cycles the background sprites. Cancelling brings the
 * button back and ends both coroutines. Awake must have cached the Text and Image components
 * before either handler runs.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
using System.Collections;

public class C_Menu : MonoBehaviour {

    [SerializeField]
    GameObject                                  h_t_CaptionSearch;

    [SerializeField]
    GameObject                                  h_Button;

    [SerializeField]
    GameObject                                  h_Back1;
    Image                                       h_uii_Back1;

    bool                                        m_IsSearching;

    /// <summary>
    /// Must hold at least one sprite, since f_ChangeBacks assigns index 0 before its loop.
    /// </summary>
    [SerializeField]
    Sprite[]                                    m_sprite_ScreenShots;

    Text                                        h_text_SearchingText;

    [SerializeField]
    float                                       m_TimerForChange;

    [SerializeField]
    float                                       m_TimerLimit;

    string                                      m_string_Caption        = "Downloading resources...";

    float                                       m_UpperLimit            = 4f;
    float                                       m_LowerLimit            = 0.5f;

    void    Awake() {
        h_text_SearchingText         = h_t_CaptionSearch.GetComponent<Text>();
        h_uii_Back1                 = h_Back1.GetComponent<Image>();
    }

    public void f_OnPlayPress() {

        h_t_CaptionSearch.SetActive(true);
        h_Back1.SetActive(true);

        h_Button.SetActive(false);

        m_TimerLimit            = UnityEngine.Random.Range(m_LowerLimit, m_UpperLimit);

        f_StartSearching();

    }

    public void f_OnCancelPress() {
        h_t_CaptionSearch.SetActive(false);
        h_Back1.SetActive(false);
        
        h_Button.SetActive(true);

        m_IsSearching               = false;
        // The coroutine is stopped by the same string name it was started with; f_ChangeText is
        // not stopped here but exits on its next frame because the flag above is now false.
        StopCoroutine("f_ChangeBacks");
    }

    void    f_StartSearching        () {

        // When offline, only the message is set and no coroutine starts, so the screen stays
        // static until cancel.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            h_text_SearchingText.text            = "Network is not available...";
        }

        else {
            h_text_SearchingText.text            = "Connecting to game servers...";

            StartCoroutine("f_ChangeText");
            StartCoroutine("f_ChangeBacks");
        }
    }

    /// <summary>
    /// Changing backgrounds
    /// </summary>
    IEnumerator     f_ChangeBacks() {

        float                                           _timer          = 0f;
        float                                           _timerLimit     = 5f;
        Byte                                            _id             = 0;
        h_uii_Back1.sprite                              = m_sprite_ScreenShots[_id];

        bool                                            _isChanging     = true;

        // Nothing sets this flag to false, so the loop runs until f_OnCancelPress stops the
        // coroutine.
        while (_isChanging) {

            _timer                                      += Time.deltaTime;

            if (_timer > _timerLimit) {

                _id++;
                // Wraps after the last sprite: with three sprites the index goes 0, 1, 2, 0,
                // switching every five seconds.
                if (_id > (m_sprite_ScreenShots.Length-1))  {
                    _id                                     = 0;
                }

                h_uii_Back1.sprite                          = m_sprite_ScreenShots[_id];
                _timer                                      = 0f;

            }

            yield return null;
        }

    }

    IEnumerator     f_ChangeText() {

        m_IsSearching       = true;

        // Re-checks reachability every frame, so the caption switches between the offline message
        // and m_string_Caption as the connection changes.
        while(m_IsSearching) {

            if (Application.internetReachability == NetworkReachability.NotReachable) {
                h_text_SearchingText.text                = "Network is not available...";
            }

            else {
                h_text_SearchingText.text                = m_string_Caption;
            }

            yield return null;

        }

    }

}
