/*
 * Makes a car flash for 1.2 seconds by switching every child renderer off and on every 0.03
 * seconds, then moves it to x 1000 with its y and z kept.
 */
using UnityEngine;
using System.Collections;

public class CarScript : MonoBehaviour
{
	public int LaneIndex;

	public void startBlinking ()
	{
		StartCoroutine (Blink (1.2f));
	}

	IEnumerator Blink (float waitTime)
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer> ();
		float endTime = Time.time + waitTime;
		while (Time.time < endTime) {
			setVisible (renderers, false);
			yield return new WaitForSeconds (0.03f);
			setVisible (renderers, true);
			yield return new WaitForSeconds (0.03f);
		}
		// The loop's last step turns the renderers back on, so the car is visible when it is moved
		// away.
		transform.position = new Vector3 (1000, transform.position.y, transform.position.z);
	}

	void setVisible (Renderer[] renderers, bool visible)
	{
		foreach (Renderer carRenderer in renderers) {
			carRenderer.enabled = visible;
		}
	}
}
