/*
 * Makes a coin fly toward a fixed screen point once the bike touches it, then destroys it when
 * close and its sound has finished.
 */
using UnityEngine;

public class coins_flotate : MonoBehaviour 
{
    Vector3 dir;
    float distance;
    Vector3 position;
	bool isCollected=false;

    void Update()
    {
		if(!isCollected)
		{
			return;
		}

			transform.position = Vector3.MoveTowards(transform.position, position, Time.deltaTime * 150);
			if (Vector3.Distance(transform.position, position) <=0.5)
			{
				OnBecameInvisible();
			}

    }


    public void OnBecameInvisible()
    {
		if(isCollected== true && !audio.isPlaying )
			Destroy(gameObject);
    }

	void OnTriggerEnter (Collider other)
	{
		if(other.CompareTag ("bike"))
		{
			isCollected=true;
			MySound.playSound(SOUND_CLIP.COIN_COLLECT,transform,false);
			// The target is that screen point at the coin's z-distance from the camera, converted
			// to world space.
			distance = transform.position.z - Camera.main.transform.position.z;
			position = new Vector3 (839.5f, 576.5f, distance);
			position = Camera.main.ScreenToWorldPoint (position);
		}
	}
}
