/*
 * Once first seen by a camera, it waits for the object to move more than 0.01 from its start
 * position. It then disables the collider, flashes the renderer every 0.02 s for 1.2 s, and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

public class BlinkScript : MonoBehaviour
{

	bool isBlinking;

	Transform myTransform;

	bool isVisible;

	Vector3 intPos;

	void Start()
	{
		myTransform = transform;
		intPos = myTransform.position;
	}

	public void startBlinking()
	{

		StartCoroutine(Blink(1.2f));
	}

	IEnumerator Blink(float waitTime)
	{
		isBlinking = true;
		
		float endTime = Time.time + waitTime;	

		collider.enabled = false;

		while (Time.time < endTime)
		{
			renderer.enabled = false;
			yield return new WaitForSeconds(0.02f);
			
			renderer.enabled = true;

			yield return new WaitForSeconds(0.02f);
		}

		isBlinking = false;
        Destroy(gameObject);
	}

	void OnBecameVisible()
	{
		isVisible = true;
	}

	void Update()
	{
		if (!isVisible)
		{
			return;
		}

		if (!isBlinking && Vector3.Distance(myTransform.position, intPos) > 0.01f)
		{
			startBlinking();
		}
	}

}
