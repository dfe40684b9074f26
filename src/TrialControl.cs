/*
 * Limits play in trial mode. When the shared move counter changes, a locked game without coins
 * returns to the About scene after three seconds, while the first move with coins available starts
 * a server check that charges one coin. The check posts the stored key and matches the returned
 * identifier against the machine's MAC addresses or its device identifier. It then posts a second
 * request and, on success, lowers the coin count and plays a coin sound.
 */
using UnityEngine;
using System.Collections;

public class TrialControl : MonoBehaviour {

	public AudioClip koin;
	public static int movescounter = 0;
	int prevmovcount = 0;
	void Start () {
		
		
		GUIAbout.coincharged = false;
		movescounter = 0;
		prevmovcount = 0;
	}

	void Update () {
		
		if(movescounter > 0)
		{	
			
			// Acts only on frames where the counter changed, so each new move is judged once.
			if(prevmovcount != movescounter)
			{
				if(!GUIAbout.unlocked && GUIAbout.koins <= 0)
				{
					movescounter = 0;
					StartCoroutine(DelayedStop());
				}
				else if(!GUIAbout.coincharged && GUIAbout.koins > 0 && movescounter == 1)
				{
					
					StartCoroutine(checkPPPRegister());
				}
			}
			
			
			
		}
		
		prevmovcount = movescounter;
	}
	IEnumerator DelayedStop()
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("About");
	}
	IEnumerator checkPPPRegister()
	{
		
	WWWForm myform = new WWWForm();
	myform.AddField("id", "null");
	myform.AddField("Key", PlayerPrefs.GetString("KeyCode",""));
	WWW macaddress_post = new WWW(GUIAbout.thepaddress, myform);
	yield return (macaddress_post);
	int tempkoins = 0;
	string theresult = string.Empty;
	if(!string.IsNullOrEmpty(macaddress_post.error))
	{
					
		theresult = "Error";
	}
	else
	{
		
		
		theresult = macaddress_post.text;
		if(theresult!=null && theresult!=string.Empty)
		{
			theresult = theresult.Replace("<br", string.Empty);
			// The reply is split on '>' after '<br' is removed: "a<br>ID<br>3" gives ID as
			// lines[1] and 3 coins as lines[2].
			string[] lines =theresult.Split(">"[0]);
			theresult=lines[1];
			tempkoins = int.Parse(lines[2]);
		}
	}
	
	if(theresult==null)
	{
		// Makes one retry after two seconds when the first reply left no result.
		yield return new WaitForSeconds(2);
		macaddress_post = new WWW(GUIAbout.thepaddress, myform);
		yield return (macaddress_post);
		if(!string.IsNullOrEmpty(macaddress_post.error))
		{
					
			theresult = "Error";
		}
		else
		{
		
			theresult = macaddress_post.text;
			if(theresult!=null && theresult!=string.Empty)
			{
				theresult = theresult.Replace("<br", string.Empty);
				string[] lines =theresult.Split(">"[0]);
				theresult=lines[1];
				tempkoins = int.Parse(lines[2]);
			}
		}
	}
		
	
	if(theresult == "Error")GUIAbout.koins = 0;
	
	string[] themacaddress =null;
	if(PlayIntroSound.mobile)
	{
		// On mobile the one-element array holds only null, so only the device identifier
		// comparison can match.
		themacaddress =  new string[1];	
					
	}
	else themacaddress = MacFinder.GetMacAddress();
	
	
	
	
	if(Containss(themacaddress, theresult.ToUpper()) || theresult ==SystemInfo.deviceUniqueIdentifier)
	{
		if(tempkoins < 1) GUIAbout.koins = 0;
		else
		{
			WWWForm myform2 = new WWWForm();
			myform2.AddField("id", "null");
			myform2.AddField("Key", PlayIntroSound.thecode);
			WWW pmacaddress_post = new WWW(GUIAbout.theppaddress, myform2);
			yield return (pmacaddress_post);
			if(string.IsNullOrEmpty(pmacaddress_post.error))
			{
				GUIAbout.koins = (tempkoins -1);
				GUIAbout.coincharged = true;	
				GetComponent<AudioSource>().clip = koin;
				GetComponent<AudioSource>().volume = GUISettingss.volumeFX;
		    	GetComponent<AudioSource>().Play();		
				
			}
		}
	}
		
	}
	
	public bool Containss(string[] arreglo, string palabra)
	{
		
		bool dada = false;
		
		
		// Scans the whole array and returns true if any entry equals the word.
		for(int i=0; i < arreglo.Length; i++)
		{  
		  if(arreglo[i] == palabra)
		  {    
		   	dada = true; 
			 
			
			
		  }
		   
		}
		return dada;
		
		
	}
}
