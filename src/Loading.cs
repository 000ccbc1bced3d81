using UnityEngine;

public class Loading : MonoBehaviour {

    public Transform       h_trans_Loading;

    // Update is called once per frame
    void Update () {
        // Spins clockwise at 125 degrees per second regardless of frame rate.
        h_trans_Loading.Rotate(Vector3.back * Time.deltaTime * 125f);
    }
}
