/*
 * Pulses the object by tweening its scale a little below its Start scale and back, half a second
 * each way, forever. MainScript enables this on the timer text when five counts remain.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ScalingScaleOut : MonoBehaviour {
    private Vector3 originalScale;
	// Use this for initialization
	void Start ()
    {
        originalScale = transform.localScale;
        StartCoroutine(Scaling());
        
	}
	

    IEnumerator Scaling()
    {
        while(true)
        {
            transform.DOScale(originalScale - new Vector3(0.005f,0.005f,1), 0.5f);
            yield return new WaitForSeconds(0.5f);
            transform.DOScale(originalScale, 0.5f);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
