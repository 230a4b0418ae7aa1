// Stand-in for the ad service (RevMob): an ad service is not rebuilt. A session prints that a
// fullscreen ad is shown; there is no network.
using System;
using System.Collections.Generic;

public class RevMob
{
	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName) { return new RevMob(); }

	public void ShowFullscreen() { Console.WriteLine("RevMob: fullscreen ad shown"); }
}
