/*
 * Shuttles an object along local X between 255 and 1532 with a 60-second eased move. Through
 * Invoke, firstStation and secondStation alternate every 70 seconds, so each move finishes first.
 * A step moves only if the object sits exactly at its stop. Each move made while
 * siteSeenMan.startMonoRide is set adds one to stationCnt.
 */
using UnityEngine;

public class MonoController : MonoBehaviour {

	public bool firstTrain, secondTrain;

	public int stationCnt;

	public SiteSeenManager siteSeenMan;

	void Start () {
		
		if (firstTrain == true) {
			
			firstStation ();
		}
		
		if (secondTrain == true) {
			
			secondStation ();
		}
		
	}
	
	void firstStation(){
		
		if (this.gameObject.transform.localPosition.x == 255f) {
			
			LeanTween.moveLocalX(this.gameObject, 1532f, 60f).setEase(LeanTweenType.easeInOutSine);
			
			if (siteSeenMan.startMonoRide == true) {
				
				stationCnt++;
			}
		}
		Invoke ("secondStation", 70f);
	}

	void secondStation(){

			if (this.gameObject.transform.localPosition.x == 1532f) {

			LeanTween.moveLocalX(this.gameObject, 255f, 60f).setEase(LeanTweenType.easeInOutSine);

				if (siteSeenMan.startMonoRide == true) {
					
					stationCnt++;
				}
			}
		Invoke ("firstStation", 70f);
	}

}
