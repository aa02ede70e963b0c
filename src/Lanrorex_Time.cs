using UnityEngine;

public class Lanrorex_Time {
	
	/// <summary>
	/// Shows a time in seconds as minutes, seconds and hundredths, "mm:ss.hh": 102.5 gives
	/// "01:42.50". Minutes are not wrapped into hours, so 3725.5 gives "62:05.50".
	/// </summary>
	public static string TimeToText(float fSeconds){
		int iHundredths = Mathf.RoundToInt(fSeconds*100);
		int iMinutes = iHundredths/6000;
		int iSeconds = (iHundredths/100)%60;
		return iMinutes.ToString("00") + ":" + iSeconds.ToString("00") + "." + (iHundredths%100).ToString("00");
	}
}
