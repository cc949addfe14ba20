/*
 * Cycles traffic signals so that the signals sharing a crossing number turn green one at a time,
 * each for one ten-second period in turn. Every instance counts its own time in Update. At each
 * ten-second mark it defaults to red and turns green only if its ownVal matches the static turn
 * counter for its crossing. It then advances that counter two seconds later by calling Invoke on
 * the matching minValNIncrease method. The counters are static, so all instances share them, and
 * they wrap back to 1 once they pass maxVal.
 */
using UnityEngine;

public class TrafficSignal : MonoBehaviour {

	/// <summary>
	/// Request flags set by the switch and applied to the light objects at the end of Update, which
	/// then resets them to false, so the lights only change on a frame where a flag was raised.
	/// </summary>
	public bool redLight;
	public bool greenLight;
	public GameObject objRedLight1;
	public GameObject objRedLight2;
	public GameObject objGreenLight1;
	public GameObject objGreenLight2;
	public BoxCollider collRedLight;
	/// <summary>
	/// Seconds since the last ten-second mark; it is reset to 0 each time the mark is handled, so
	/// each instance runs its own cycle.
	/// </summary>
	public float timer;
	private int intTimer;
	/// <summary>
	/// Number of turns in this crossing's rotation; a counter above this wraps to 1.
	/// </summary>
	public int maxVal;
	/// <summary>
	/// This signal's turn number; it can be green only when it lies between 1 and maxVal and equals
	/// its crossing's counter.
	/// </summary>
	public int ownVal;
	/// <summary>
	/// Turn counters shared by every instance, one per crossing number 1 to 18, each holding the
	/// ownVal whose turn is next.
	/// </summary>
	static int minVal;
	static int minVal1;
	static int minVal2;
	static int minVal3;
	static int minVal4;
	static int minVal5;
	static int minVal6;
	static int minVal7;
	static int minVal8;
	static int minVal9;
	static int minVal10;
	static int minVal11;
	static int minVal12;
	static int minVal13;
	static int minVal14;
	static int minVal15;
	static int minVal16;
	static int minVal17;
	static int minVal18;

	/// <summary>
	/// Selects which static counter this signal follows; a value outside 1 to 18 matches no case,
	/// so the signal never raises a flag itself.
	/// </summary>
	public int crossing;

	/// <summary>
	/// Resets every shared counter to 1; because each instance runs this, the counters restart
	/// whenever any signal starts.
	/// </summary>
	void Start () {
		minVal = 1;
		minVal1 = 1;
		minVal2 = 1;
		minVal3 = 1;
		minVal4 = 1;
		minVal5 = 1;
		minVal6 = 1;
		minVal7 = 1;
		minVal8 = 1;
		minVal9 = 1;
		minVal10 = 1;
		minVal11 = 1;
		minVal12 = 1;
		minVal13 = 1;
		minVal14 = 1;
		minVal15 = 1;
		minVal16 = 1;
		minVal17 = 1;
		minVal18 = 1;
	}
	

	void Update () {
		timer += Time.deltaTime;
		intTimer = (int)timer;

		switch (crossing)
		{
		case 1:
		// Fires when the whole-second count is a nonzero multiple of ten; since timer restarts at
		// 0 here, that is normally at 10 seconds. A frame that steps the timer from 9.9 to 11.2
		// misses the mark, and the next chance is at 20.
		if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				// Example with maxVal 3 and signals with ownVal 1, 2 and 3: the counter goes 1, 2,
				// 3 over three periods, then reaches 4, and the first signal to check in the
				// fourth period sets it back to 1, so signal 1 is green again.
				if ((minVal1>maxVal))
				{
					minVal1 = 1;
				}
				// Only the signal whose turn it is goes green; the others keep the red request set
				// above.
				if ((ownVal == minVal1) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					// If the counter advanced at once, a signal with the next ownVal checking
					// later in the same frame would also match and turn green; the two-second
					// delay keeps one green per period.
					Invoke("minVal1Increase",2);
				}
			}
		break;
		// Cases 2 through 18 repeat case 1, each against its own static counter and increase
		// method, so crossings rotate independently.
		case 2:
		if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal2>maxVal))
				{
					minVal2 = 1;
				}
				if ((ownVal == minVal2) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal2Increase",2);
				}
			}
			break;
		case 3:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal3>maxVal))
				{
					minVal3 = 1;
				}
				if ((ownVal == minVal3) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal3Increase",2);
				}
			}
			break;
		case 4:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal4>maxVal))
				{
					minVal4 = 1;
				}
				if ((ownVal == minVal4) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal4Increase",2);
				}
			}
			break;
		case 5:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal5>maxVal))
				{
					minVal5 = 1;
				}
				if ((ownVal == minVal5) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal5Increase",2);
				}
			}
			break;
		case 6:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal6>maxVal))
				{
					minVal6 = 1;
				}
				if ((ownVal == minVal6) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal6Increase",2);
				}
			}
			break;
		case 7:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal7>maxVal))
				{
					minVal7 = 1;
				}
				if ((ownVal == minVal7) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal7Increase",2);
				}
			}
			break;
		case 8:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal8>maxVal))
				{
					minVal8 = 1;
				}
				if ((ownVal == minVal8) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal8Increase",2);
				}
			}
			break;
		case 9:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal9>maxVal))
				{
					minVal9 = 1;
				}
				if ((ownVal == minVal9) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal9Increase",2);
				}
			}
			break;
		case 10:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal10>maxVal))
				{
					minVal10 = 1;
				}
				if ((ownVal == minVal10) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal10Increase",2);
				}
			}
			break;
		case 11:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal11>maxVal))
				{
					minVal11 = 1;
				}
				if ((ownVal == minVal11) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal11Increase",2);
				}
			}
			break;
		case 12:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal12>maxVal))
				{
					minVal12 = 1;
				}
				if ((ownVal == minVal12) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal12Increase",2);
				}
			}
			break;
		case 13:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal13>maxVal))
				{
					minVal13 = 1;
				}
				if ((ownVal == minVal13) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal13Increase",2);
				}
			}
			break;
		case 14:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal14>maxVal))
				{
					minVal14 = 1;
				}
				if ((ownVal == minVal14) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal14Increase",2);
				}
			}
			break;
		case 15:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal15>maxVal))
				{
					minVal15 = 1;
				}
				if ((ownVal == minVal15) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal15Increase",2);
				}
			}
			break;
		case 16:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal16>maxVal))
				{
					minVal16 = 1;
				}
				if ((ownVal == minVal16) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal16Increase",2);
				}
			}
			break;
		case 17:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal17>maxVal))
				{
					minVal17 = 1;
				}
				if ((ownVal == minVal17) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal17Increase",2);
				}
			}
			break;
		case 18:
			if ((( intTimer %10 ==0))&& intTimer > 0)
			{
				timer = 0;
				redLight = true;
				greenLight = false;
				if ((minVal18>maxVal))
				{
					minVal18 = 1;
				}
				if ((ownVal == minVal18) && (ownVal <= maxVal))
				{
					greenLight = true;
					redLight = false;
					Invoke("minVal18Increase",2);
				}
			}
			break;
		}

		if (redLight)
		{
			// Red is shown by putting the first red light back at its working local position; that
			// object is moved, not deactivated.
			objRedLight1.transform.localPosition = new Vector3 (0.013f, 0.439f, 0.072f);
			// Poles tagged trafficPoleSmall skip the second pair of lights.
			if (transform.gameObject.tag != "trafficPoleSmall")
			{
				objRedLight2.SetActive(true);
				objGreenLight2.SetActive(false);
			}

			objGreenLight1.SetActive(false);
			// Clearing the request makes this block run once per raised flag.
			redLight =false;
			
		}
		
		// Checked after the red block, so if both flags were set in the same frame, green is what
		// stays shown.
		if (greenLight)
		{
			objGreenLight1.SetActive(true);
			if (transform.gameObject.tag != "trafficPoleSmall")
			{
				objGreenLight2.SetActive(true);
				objRedLight2.SetActive(false);
			}
			
			// Hides the first red light by moving it to a local y of -13 instead of calling
			// SetActive.
			objRedLight1.transform.localPosition = new Vector3 (0.013f, -13.000f, 0.072f);
			greenLight = false;
		}
	}
	
	void minValIncrease ()
	{
		minVal = minVal + 1;
	}

	/// <summary>
	/// Called by name through Invoke from case 1, two seconds after a signal on crossing 1 turns
	/// green, moving the turn to the next ownVal.
	/// </summary>
	void minVal1Increase ()
	{
		minVal1 = minVal1 + 1;
	}
	void minVal2Increase ()
	{
		minVal2 = minVal2 + 1;
	}
	void minVal3Increase ()
	{
		minVal3 = minVal3 + 1;
	}
	void minVal4Increase ()
	{
		minVal4 = minVal4 + 1;
	}
	void minVal5Increase ()
	{
		minVal5 = minVal5 + 1;
	}
	void minVal6Increase ()
	{
		minVal6 = minVal6 + 1;
	}
	void minVal7Increase ()
	{
		minVal7 = minVal7 + 1;
	}
	void minVal8Increase ()
	{
		minVal8 = minVal8 + 1;
	}
	void minVal9Increase ()
	{
		minVal9 = minVal9 + 1;
	}
	void minVal10Increase ()
	{
		minVal10 = minVal10 + 1;
	}
	void minVal11Increase ()
	{
		minVal11 = minVal11 + 1;
	}
	void minVal12Increase ()
	{
		minVal12 = minVal12 + 1;
	}
	void minVal13Increase ()
	{
		minVal13 = minVal13 + 1;
	}
	void minVal14Increase ()
	{
		minVal14 = minVal14 + 1;
	}
	void minVal15Increase ()
	{
		minVal15 = minVal15 + 1;
	}
	void minVal16Increase ()
	{
		minVal16 = minVal16 + 1;
	}
	void minVal17Increase ()
	{
		minVal17 = minVal17 + 1;
	}
	/// <summary>
	/// The wrap back to 1 happens in Update, not here, so the counter can sit above maxVal until
	/// the next ten-second mark.
	/// </summary>
	void minVal18Increase ()
	{
		minVal18 = minVal18 + 1;
	}
}
