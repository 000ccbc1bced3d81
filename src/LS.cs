/*
 * Shows a loading screen for a random six to nine seconds, then hides the caption and fades in
 * clickable text. Clicking hides the text and, after 1.2 seconds, fades out and disables the
 * background.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class LS : MonoBehaviour {

    public Image        h_uii_Back;
    public Text         h_uit_LoadingText;

    int                 m_currentStatus;

    public GameObject         obj_LoadingCaption;

    void    Awake() {

        StartCoroutine("f_StartLoad");

    }

    IEnumerator     f_StartLoad() {

        yield return new WaitForSeconds(5f + UnityEngine.Random.Range(1f, 4f));

        obj_LoadingCaption.SetActive(false);

        h_uit_LoadingText.GetComponent<Button>().interactable       = true;

        while(h_uit_LoadingText.color.a < 0.98f) {
            // The Color32 converts to an alpha step of 2/255, so fading in from zero takes about
            // 125 frames.
            h_uit_LoadingText.color         += new Color32(0, 0, 0, 2);
            yield return null;
        }
    }

    public void f_PressText() {

        StopCoroutine("f_StartLoad");
        StartCoroutine("f_StartTheGame");

        h_uit_LoadingText.GetComponent<Button>().interactable       = false;

    }

    IEnumerator     f_StartTheGame() {

        h_uit_LoadingText.gameObject.SetActive(false);
        yield return new WaitForSeconds(1.2f);

        while (h_uii_Back.color.a > 0.03f) {
            // Alpha drops 1/255 per frame, so from full opacity it takes about 248 frames to reach
            // 0.03.
            h_uii_Back.color                     -= new Color32(0, 0, 0, 1);
            yield return null;
        }

        h_uii_Back.enabled  = false;

    }
}
