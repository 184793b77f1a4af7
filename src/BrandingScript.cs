/*
 * Reads the page host during Awake and blocks branding clicks when the page URL contains any
 * listed domain. Otherwise it opens links that pass that host as utm_source and the game name as
 * utm_campaign.
 */
using System;
using UnityEngine;
using garvirel;

public class BrandingScript : MonoBehaviour {

	/// <summary>
	/// Matching is a substring test on the whole absolute URL, so any URL containing an entry also
	/// matches.
	/// </summary>
	public static string [] DomainsToIgnore =  new string[]{
		"accounts-hub.example",
		"dressup-portal.example",
		"gameportal.example",
		"arcade-two.example",
		"headlines-play.example",
		"media2.gameportal.example",
		"static2.gameportal.example",
	};
	
	public static string DomainName;
	/// <summary>
	/// When false, DomainName stays null and links carry an empty utm_source.
	/// </summary>
	public static bool CheckSiteURL = true;

	public static bool CanClick = true;
	
	public void Awake() { 	
		ResolvePageAddress();	
	}

    public void Start ()
    {
        CheckDomains ();
    }

	public void CheckDomains() {

		foreach (var domain in DomainsToIgnore) {
			if (Application.absoluteURL.Contains (domain)) { 
				CanClick = false;
				Zendevex.I.IsLogoClickable = false;
			}
		}
	}
	
	public void ResolvePageAddress() {
            if (!CheckSiteURL) return;
            // The Uri constructor throws on an empty or relative string.
            var uri = new Uri(Application.absoluteURL);
            SetPageAddress (uri.Host);	    	
	}
	
	public void SetPageAddress(string address) {
		DomainName = address;
	}
	
	/// <summary>
	/// Static for UI callbacks; does nothing once CheckDomains has cleared CanClick.
	/// </summary>
	public static void ClickedPreLoader() {
		if (CanClick==false) return;
		
		iSGameNameOk();
	
		Application.OpenURL ("http://www.gameportal.example/?utm_source="+DomainName+"&utm_medium=g_prelogo&utm_campaign="+Zendevex.I.GameName);
	}
	
	public static void ClickedMoreGames() {
		if (CanClick==false) return;
		
		iSGameNameOk();
		Application.OpenURL("http://www.gameportal.example/?utm_source="+DomainName+"&utm_medium=g_moregames&utm_campaign="+Zendevex.I.GameName);
	}

	public static void ClickedLogo() {
		if (CanClick==false) return;
		
		iSGameNameOk();
		Application.OpenURL ("http://www.gameportal.example/?utm_source="+DomainName+"&utm_medium=g_menulogo&utm_campaign="+Zendevex.I.GameName);
	}

	public static void ZendevexLink() {
		Application.OpenURL ("http://www.accounts-hub.example");
	}
	
	/// <summary>
	/// Replaces a placeholder or empty game name with a fallback before it is used as the campaign
	/// value.
	/// </summary>
	private static void iSGameNameOk () {
		if(Zendevex.I.GameName == "Your_GameName" || string.IsNullOrEmpty(Zendevex.I.GameName))
			Zendevex.I.GameName="zendevex";
		
		
	}

}
