using UnityEngine;

public class SwipeControl : MonoBehaviour {
	
	Vector2 fp; //firstPressPos;
	Vector2 lp; //lastPressPos;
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
		
		swleft = false;
		swright = false;
		swdown = false;
		swup = false;
		myTouches = Input.touches;
		if(Input.touchCount >0 ){
			touch = myTouches[0];
			//firstpoint
			if(touch.phase == TouchPhase.Began){
				fp = touch.position;
				lp = touch.position;
				swipe= false;
				
			}
				
			//move
			if(!swipe && touch.phase == TouchPhase.Moved){
				lp = touch.position;
			
				//check left or right 
				if(fp.x - lp.x > 80){
					swleft = true;
					swipe = true;
					
				}
				else if(fp.x - lp.x < - 80){
					swright= true;
					swipe = true;
				}
				
				//check up or down
				if(fp.y - lp.y > 80){
					swdown= true;
					swipe = true;
				}
				else if(fp.y - lp.y < - 80){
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
