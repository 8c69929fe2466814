/*
 * Coroutine helper that deactivates its object after a delay; the caller must start it with
 * StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ef_hide : MonoBehaviour
{
    public IEnumerator hideSelf(float delay)
    {
        yield return new WaitForSeconds(delay);
        gameObject.SetActive(false);
    }
}
