/*
 * Runs the level's countdown once a second, keeps a mm:ss label, plays a warning in the last ten
 * seconds and marks the game lost at zero.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour
{

	private static TimerScript _instance= null;
	public static TimerScript SharedInstance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType(typeof(TimerScript)) as TimerScript;
			}
			return _instance;
		}
	}

	public bool isTimeclockStarted;
	public string timeLabel = "00:00";
	public int minutes, seconds;
	private int totalGameMin;

    void updateTime()
    {
		seconds--;
		if (minutes <= 0 && seconds <= 10) {
						MySound.playSound (SOUND_CLIP.COUNT_DOWN, transform, true);
				}
        if (seconds <= 0)
        {
            seconds = 60;
           
            // At 0 minutes and 0 seconds, seconds stay 0 and minutes clamp from -1 back to 0,
            // which ends the clock.
            if (minutes <= 0)
            {
                seconds = 0;
            }
            minutes--;

			minutes=Mathf.Clamp(minutes,0,totalGameMin);
			
			if(minutes<=0 && seconds<=0)
			{
				stopClock();
				checkGameStatus();

				MySound.StopSound(SOUND_CLIP.COUNT_DOWN,transform);
				MySound.playSound(SOUND_CLIP.LEVEL_FAIL,transform,false);

			}

        }

		// seconds runs from 60 down to 1, so 3 minutes and 60 seconds shows as 04:00.
		timeLabel =string.Empty+ (minutes+seconds/60).ToString("00")+":"+(seconds%60).ToString("00");
    }

	public void startTimeClock(int totalMin)
	{
		isTimeclockStarted=true;
		totalGameMin=totalMin;

		minutes=totalGameMin-1;
		seconds=60;
		InvokeRepeating("updateTime",0,1.0f);
		
	}

	public void addTimeMin(int min)
	{
		// Added time is capped at the starting amount of totalGameMin-1 minutes plus 60 seconds.
		if(minutes+min>=totalGameMin)
		{
			minutes=totalGameMin-1;
			seconds=60;
		}else
		{
			minutes+=min;
		}
	}

	public void addTimeSec(int sec)
	{
		// A bonus flag of 1 adds 8 extra seconds.
		if(BikeController.SharedInstance.isBonusTimeValue==1)
		{
			sec+=8;
		}
		if(seconds+sec>=60)
		{
			seconds=seconds+sec-60;
			addTimeMin(1);
		}else
		{
			seconds+=sec;
		}
		
	}

	public void stopClock()
	{
		isTimeclockStarted=false;
		CancelInvoke("updateTime");
	}

	void checkGameStatus()
	{
		Debug.Log("Checking Game Status");
		if(BikeController.SharedInstance.GameSatus==0)
		{
			BikeController.SharedInstance.GameSatus = -1;
		}
	}
}
