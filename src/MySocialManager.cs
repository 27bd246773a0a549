using System;
using UnityEngine;

[System.Serializable]
public class Pub {
	public string identifier;
	public bool isiPad;
	public AdType type;
	public AdPos posX;
	public AdPos posY;
}

[System.Serializable]
public class PubAndroid {
	public PubChooser.DeviceType device;
	public string identifier;
	public AdProvider provider;
	public AdType type;
	public AdPos posX;
	public AdPos posY;
}

[System.Serializable]
public class Achievement {
	public string idIOS;
	public string idAndroid;
}

[System.Serializable]
public class Leaderboard {
	public string idIOS;
	public string idAndroid;
}

[System.Serializable]
public class InApp {
	public string identifier;
	public string price;
}

[System.Serializable]
public enum AdProvider { NONE, DEBUG, ADMOBMEDIATION, MOPUB }

/// <summary>
/// Numbering starts at 1, so a default AdType value of 0 matches no member.
/// </summary>
public enum AdType { BANNER=1, SQUARE=2, LEADERBOARD=3, LARGEBANNER=4, SMARTBANNER=5 }
/// <summary>
/// Each position is a distinct bit, so values combine with bitwise OR, e.g. LEFT|TOP is 3.
/// </summary>
public enum AdPos { LEFT=(1<<0), TOP=(1<<1), RIGHT=(1<<2), BOTTOM=(1<<3), 
	CENTER_VERTICAL=(1<<4), CENTER_HORIZONTAL=(1<<5), CENTER=(1<<6) }; 

public enum InAppType { InAppNoPayment, InAppNoWantToBuy, InAppWantToBuy, InAppFailed, InAppRestored, InAppRestoredFailed, InAppBuyed }
