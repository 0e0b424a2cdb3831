using UnityEngine;
using System.Collections;

public class RampScript : MonoBehaviour 
{

	public Collider boxCollider;
	private Transform myTransform;
	bool isBlinking=false;
	public MeshRenderer rampRenderer;
	// Use this for initialization
	void Start () 
	{
		myTransform=transform;
	}
	

	public void startBlinking()
	{
		StartCoroutine(Blink(1.2f));
	}

	/// <summary>
	/// Each pass lasts about 0.06 s, so about 20 flashes in 1.2 s; time is checked only between
	/// passes.
	/// </summary>
	IEnumerator Blink(float waitTime)
	{
		// Set your current time
		isBlinking=true;
		float endTime = Time.time + waitTime;	
		// Check to see if we're past the end time
		while(Time.time < endTime)
		{
			rampRenderer.enabled=false;
			yield return new WaitForSeconds(0.03f);
			rampRenderer.enabled=true;
			yield return new WaitForSeconds(0.03f);

		}


		isBlinking=false;
		// Ends with the renderer enabled; only x changes.
		transform.position=new Vector3(1000,transform.position.y,transform.position.z);

	}
}
