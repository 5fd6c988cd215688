// Stand-in for the ConsoliAds ad SDK: there is no ad network here, so no ad is shown; each call
// writes a line of what was asked.
using UnityEngine;

public class ConsoliAds {
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	public void HideBanner () {
		Debug.Log ("ConsoliAds: hide banner");
	}

	public void ShowSequence (int index) {
		Debug.Log ("ConsoliAds: show sequence " + index);
	}
}
