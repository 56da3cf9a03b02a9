/*
 * Clicking the object disables its own AudioSource, which Start caches, and that silences it.
 */
using UnityEngine;

public class EbaloOff : MonoBehaviour
{
    AudioSource diman;
    void Start()
    {
        diman = gameObject.GetComponent<AudioSource>();
    }

    void OnMouseDown()
    {
        EbaloNaNol();
    }

    public void EbaloNaNol()
    {
        diman.enabled = false;
    }
}
