/*
 * Turns the first touch on iOS and Android into one-frame swipe flags that other scripts read
 * through the static fields. Each touch raises at most one horizontal and one vertical flag, then
 * is ignored until it ends or a new touch begins.
 */
using UnityEngine;

public class SwipeControl : MonoBehaviour {
	
	Vector2 firstPressPos;
	Vector2 lastPressPos;
	public static bool swup, swdown, swleft, swright;
	Touch[] myTouches;
	Touch touch;
	bool swipe;
	bool isMobile;
	
	
	void Start () {
		if(	Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android)
			isMobile = true;
		
	}

	void Update () {
		if(!isMobile)return;
		
		// All flags are cleared at the start of every Update, so a detected swipe stays set only
		// until the next frame.
		swleft = false;
		swright = false;
		swdown = false;
		swup = false;
		myTouches = Input.touches;
		if(Input.touchCount >0 ){
			touch = myTouches[0];
			//firstpoint
			if(touch.phase == TouchPhase.Began){
				firstPressPos = touch.position;
				lastPressPos = touch.position;
				swipe= false;
				
			}
				
			//move
			if(!swipe && touch.phase == TouchPhase.Moved){
				lastPressPos = touch.position;
			
				//check left or right 
				if(firstPressPos.x - lastPressPos.x > 80){
					swleft = true;
					swipe = true;
					
				}
				else if(firstPressPos.x - lastPressPos.x < - 80){
					swright= true;
					swipe = true;
				}
				
				//check up or down
				if(firstPressPos.y - lastPressPos.y > 80){
					swdown= true;
					swipe = true;
				}
				else if(firstPressPos.y - lastPressPos.y < - 80){
					swup= true;
					swipe = true;
				}
			}
		
			//last point
			if(touch.phase == TouchPhase.Ended){
				swipe= false;
			}
			
		}
		
	}
	
}
