using UnityEngine;

[System.Serializable]
public class RustyAnimationFinisher : MonoBehaviour {
    //flag que se activa/desactiva dentro del parpadeo
	public bool isShocked = false;
	public bool isBombed = false;
	public bool isNormalBump = false;
	public bool showShock = false;
	public bool showHitted = false;
	
	//variable de tiempo del parpadeo de la pura
	float shockTime = 0f;
	//tiempo de cada parpadeo
	public float shockRate = 0.5f;
    //duración del efecto de estar quemado
	public float burnDuration = 1;
	//agarra el valor del tiempo cuando se quema
	public float startBurn = 0;

    //varibale de control del tiempo del efecto de estar pura
	float invicibilityTime = 0f;
	//tiempo de duración del intervalo del efeto de estar pura
	public float invicibleRate = 5f;

    //tiempo del parpadeo rojo del cuerpo de rusty
	float hittedTime = 0f;
	//intervalo del efecto del cuerpto parpadeando rojo
	public float hittedRate = 0.25f;
	// color del parpadeo de rusty
	public Color hittedColor;

    //opsionalmente la animación puede disparar el sonido de las aletas
	public AudioSource flappingAudio;

    //shacs de la burbuja de estar pura
	public GameObject[] shocks;

    //el sprite de la ola que se forma en la superficie cuando rusty escapa de un shark en la superficie
	public GameObject seaWave;

    // el objeto mar - les recuerdo que al principiar el juego el mar sube, este objeto tiene el script de suvi de la olas
	public Transform sea;

    public float wtf;
	
	// Update is called once per frame
	public virtual void Update () {

        // Seconds since the burn ended; it is negative until startBurn plus burnDuration is
        // reached, and SmoothStep clamps it to the 0 to 1 range.
        float getTime = Time.time - startBurn - burnDuration;
		
		// Nothing is animated once the lives reach zero.
		if (PlayerController.rustyLives != 0)
		{
			if (isShocked)
			{
				// With shockRate at 0.5 the flag toggles every half second, giving one full blink
				// per second.
				if(Time.time > shockTime)
				{
					//giro el flag de true y false cada medio segundo
					showShock = !showShock;
					shockTime = Time.time + shockRate;
				}
				
				//se le está dando el efecto de shock a rusty
				if(showShock && !PlayerController.isJelly)
				{
					Color colorIncreaseAlpha;
					//le cambio el color a las plumas de rusty
					colorIncreaseAlpha = this.transform.GetComponent<Renderer>().materials[1].color;
                    colorIncreaseAlpha.a = 1;
					this.transform.GetComponent<Renderer>().materials[1].color = colorIncreaseAlpha;
				}
				//no tiene el efecto
				else
				{
					Color colorDecreaseAlpha;
					//le vuelve a poner las plumas normal
					colorDecreaseAlpha = this.transform.GetComponent<Renderer>().materials[1].color;
                    colorDecreaseAlpha.a = 0;
					this.transform.GetComponent<Renderer>().materials[1].color = colorDecreaseAlpha;
				}
			}
			else if (isBombed)
			{
                //le pongo el efecto de las plumas rojas
                Color colorIncreaseAlpha;
                //le cambio el color a las plumas de rusty
                colorIncreaseAlpha = this.transform.GetComponent<Renderer>().materials[1].color;
                colorIncreaseAlpha.a = 1;
                this.transform.GetComponent<Renderer>().materials[1].color = colorIncreaseAlpha;
			}
			else
			{
                //si no es ninguna de las dos de arriba le decresco el alpha de las plumas de electricidad o de fuego poco a poco de acuerdo
				//al tiempo actual menos el tiempo en que el objeto toco las plumas, asi para poder mantener un movimiento de transición del alpha suave
				//pero cuando el alpha está minimo no hago nada
				if(transform.GetComponent<Renderer>().materials[1].color.a != 0)
				{
                    // Fades the shock or burn overlay from alpha 1 to 0 over the first second
                    // after the burn ended.
					Color colorDecreaseAlpha;
					//le vuelve a poner las plumas normal
					colorDecreaseAlpha = this.transform.GetComponent<Renderer>().materials[1].color;
                    colorDecreaseAlpha.a = Mathf.SmoothStep(1,0,getTime);
					this.transform.GetComponent<Renderer>().materials[1].color = colorDecreaseAlpha;
				}
				
				//si el color esta rojo vuelve a dejar el cuerpo mas blanquecino lo mas natural posible
				if(this.transform.GetComponent<Renderer>().material.color == hittedColor)
				{

                    //intervalo de cambio de color entre la coordena roja
					Color colorSmooth;
					//le cambio el color a las plumas de rusty
					
					colorSmooth = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmooth.r = Mathf.SmoothStep(hittedColor.r,1,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmooth;
					
					
                    //intervalo de cambio de color entre la coordena verde
					colorSmooth = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmooth.g = Mathf.SmoothStep(hittedColor.g,1,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmooth;
					
					//intervalo de cambio de color entre la coordena azul
					colorSmooth = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmooth.b = Mathf.SmoothStep(hittedColor.b,1,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmooth;
				}
			}
			
			//si se le pone el tipo de efecto rojo cuando se le golpea
			if (isNormalBump)
			{
				// hittedTime works like shockTime: with hittedRate 0.25 the body switches between
				// red and normal four times per second.
				if (Time.time > hittedTime)
				{
					//cambio de false a true segun el intercalo para hacer el efecto de que parpadee despues de ser golpeado
					showHitted = !showHitted;
					hittedTime = Time.time + hittedRate;
				}
				//esto es para hacer la textura roja
				if(showHitted)
				{

                    //intervalo de cambio de color entre la coordena roja
					Color colorSmoothI;
					//le cambio el color a las plumas de rusty
					
					colorSmoothI = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmoothI.r = Mathf.SmoothStep(hittedColor.r,1,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmoothI;
					
                    //intervalo de cambio de color entre la coordena verde
					colorSmoothI = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmoothI.g = Mathf.SmoothStep(hittedColor.g,1,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmoothI;
					
					//intervalo de cambio de color entre la coordena azul
					colorSmoothI = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmoothI.b = Mathf.SmoothStep(hittedColor.b,1,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmoothI;
				}
				else
				{
					//se hace lo inverso
					
					//otro intervalo de cambios de colores pero quedando los valores en el color del golpe
					//rojo
					Color colorSmoothO;
					//le cambio el color a las plumas de rusty
					
					colorSmoothO = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmoothO.r = Mathf.SmoothStep(1,hittedColor.r,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmoothO;
					
                    //verde
					colorSmoothO = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmoothO.g = Mathf.SmoothStep(1,hittedColor.g,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmoothO;
					
					//azul
					colorSmoothO = this.transform.GetComponent<Renderer>().materials[0].color;
					colorSmoothO.b = Mathf.SmoothStep(1,hittedColor.b,getTime);
					this.transform.GetComponent<Renderer>().materials[0].color = colorSmoothO;
				}
				
				
				//si el tiempo del "pelicano invencible cuando se golpea" se termina entonces cambio el flag de el modo de golpeado de "normal bump" a false, tambien
				//el flag del efecto "invincibilty" falso y vuelvo a mostrar el renderer
				if(Time.time > invicibilityTime)
				{
					isNormalBump = false;
					PlayerController.isInvincible = false;
					transform.GetComponent<Renderer>().enabled = true;
				}
			}
		}
    }

	//la primera coroutina de kill de todas las demas que vienen, cuando(dentro del  animationcurve de la animación) se termina la animación, viene y llama a este metodo
	// ya que este metodo esta dentro del clip de la animación 
    public virtual void OnAnimationFinish()
    {
        PlayerController _pc = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
        HUDBehaviour _hud = (HUDBehaviour)GameObject.FindGameObjectWithTag("HUD").GetComponent(typeof(HUDBehaviour));
        if (PlayerController.rustyLives != 0)
        {
            //aqui es en donde se hace el global shake (el efecto de movimiento de pantalla)
            if (_pc.endShake)
            {
                //estado normal entonces cuando regrese a las profundiditas le dise que volé pues, no subir hacia la superficie
                if (!UnderwaterCamera.isUnderwater)
                    this.GetComponent<Animation>().CrossFade("PELICANO Gliding", 0.5f);

                //cuando vuelve estando bajo el agua le dise que nade también >.<!!
                if (UnderwaterCamera.isUnderwater)
                    this.GetComponent<Animation>().CrossFade("PELICANO Swimming");

            }
            else//aqui cuando sucede una catastrofe entonces los flag se vuelven a true para que dentro del updatemi puedan llamarse
            {
                //se para la animación donde se esta haciendo el shake
                this.GetComponent<Animation>().Stop();

                // Both the shark and octopus branches run if both flags are set, and the second
                // CrossFade takes over.
                if (_pc.isShark)
                {
                    if (_pc.belowDead)
                        this.GetComponent<Animation>().CrossFade("PELICANO Octopus Escape Bottom");
                    else
                        this.GetComponent<Animation>().CrossFade("PELICANO Shark Attack Reinicio (light)");

                    if (UnderwaterCamera.isUnderwater)
                        _hud.AirLoss();
                }


                if (_pc.isOcto)
                {
                    if (_pc.belowDead)
                        this.GetComponent<Animation>().CrossFade("PELICANO Octopus Escape Bottom");
                    else
                        this.GetComponent<Animation>().CrossFade("PELICANO Shark Attack Reinicio (light)");
                }
                // The death flags are cleared here so the sea can start its next speed change
                // again.
                _pc.highDead = _pc.middleDead = _pc.belowDead = false;
                // Puts the player's grandparent back under the sea so it moves with the sea's
                // rotation.
                transform.parent.parent = sea;
            }
        }
        else
        {
            // With no lives left a ragdoll takes over.
            _pc.RagdollEnabler();
        }
    }
	
	//physical shake
	public virtual void StartWave()
	{
	}

	//efecto de pelicano invencible
    public virtual void Invencibility()
    {
		PlayerController _pc = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));

        //si el flag entre el valor isInvincible de actividad toma el valor de true, pongo el flag de efecto de golpe a true
        //y le digo a los segundos que empiezen a contar desde ahorita
         if(PlayerController.isInvincible)
        {
        	
            isNormalBump = true;
            invicibilityTime = Time.time + invicibleRate;
            
        }
    }

	//efectos de pelicano electrico
    public virtual void ElectricShock()
    {
        isShocked = true;
        shocks[0].GetComponent<ParticleEmitter>().emit = true;
        shocks[1].GetComponent<ParticleEmitter>().emit = true;
    }
    public virtual void ElectrickShockEnd()
    {
        isShocked = false;
        shocks[0].GetComponent<ParticleEmitter>().emit = false;
        shocks[1].GetComponent<ParticleEmitter>().emit = false;
    }

    public virtual void ElectrickShockEndSound()
    {
        PlayerController _pc = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
		iTween.AudioTo(_pc.electricSound.gameObject, iTween.Hash("volume", 0, "time", 0.5f));
    }
	//sonido de las aletas del pelicano, puesto en la animación
    public virtual void StarFlapping()
    {
        PlayerController _pc = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
        // Flapping sound only plays while pos is below 6.
        if (_pc.pos < 6)
        {
            flappingAudio.volume = GUISettingss.volumeFX;
            flappingAudio.Play();
        }
    }
    public virtual void EndFlapping()
    {
        iTween.AudioTo(flappingAudio.gameObject, iTween.Hash("volume", 0, "time", 0.5f));
    }
	
	//cuando termina la animación de gas
    public virtual void BurnEnd()
    {
        // Sets the time the fades measure from, so getTime counts from burnDuration seconds after
        // this call.
        startBurn = Time.time;
        isBombed = false;
    }
    public virtual void Dead()
    {
        this.GetComponent<Animation>().Stop();
        this.GetComponent<Animation>().CrossFade("PELICANO Eated by Shark (gore)");

    }
    public virtual void Resume()
    {
        PlayerController _pc = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));
        _pc.endShake = true;
        _pc.isShark = false;
        _pc.isOcto = false;
    }
	
}
