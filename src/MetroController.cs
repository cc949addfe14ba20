/*
 * Moves a train along local Z between stops at 0, 503 and 870 with a chain of Invoke calls. Each
 * step starts a 10-second eased move only if the train sits exactly at the expected stop. It then
 * schedules the next step 15 or 20 seconds later, so each move ends before the next check. A move
 * made while siteSeenMan.startMetroRide is set adds one to stationCnt.
 */
using UnityEngine;

public class MetroController : MonoBehaviour {

	public bool firstTrain, secondTrain;

	public int stationCnt;

	public SiteSeenManager siteSeenMan;

	void Start () {
	
		if (firstTrain == true) {

			firstStation ();
		}

		if (secondTrain == true) {

			// The second train starts at the far end, so this first check expects z to be 870.
			prevStation ();
		}

	}

	void firstStation(){
	
		if (this.gameObject.transform.localPosition.z == 0) {

			LeanTween.moveLocalZ(this.gameObject, 503f, 10f).setEase(LeanTweenType.easeInOutSine);
			

			if (siteSeenMan.startMetroRide == true) {

				stationCnt++;
			}
		}
		Invoke ("nextStation", 15f);
	}

	void nextStation(){
		if (this.gameObject.transform.localPosition.z == 503) {

			LeanTween.moveLocalZ(this.gameObject, 870f, 10f).setEase(LeanTweenType.easeInOutSine);

			if (siteSeenMan.startMetroRide == true) {

				stationCnt++;
			}
		}
		Invoke ("prevStation", 15f);
	}

	void prevStation(){

		if (this.gameObject.transform.localPosition.z == 870) {
			
			LeanTween.moveLocalZ(this.gameObject, 503f, 10f).setEase(LeanTweenType.easeInOutSine);
			if (siteSeenMan.startMetroRide == true) {

				stationCnt++;
			}

		}
		Invoke ("startingStation", 20f); 
	}

	void startingStation (){

		if (this.gameObject.transform.localPosition.z == 503f) {

			LeanTween.moveLocalZ(this.gameObject, 0f, 10f).setEase(LeanTweenType.easeInOutSine);
				if (siteSeenMan.startMetroRide == true) {
				stationCnt++;
			}
		}



		Invoke ("firstStation", 20f);
	}
}
