using System;
using System.Collections;
using UnityEngine;

///<summary>
///oleaje primero que relaciona la velocidad del puerco con la distancia
///</summary>

[Serializable]
public class SeaBehaviour : MonoBehaviour
{
    //velocidad con la que se mueve el puerco
    public float xRotation;

    //la rotación del mar
    public float toValue;

    //las alturas del mar dependiendo de cada nivel
    public float[] currentSpeed;

    //la variable en la que se guarda la distancia 
    [NonSerialized]
    public static float distance;

    //el tiempo para poder cambiar de velocidad y distancias
    public float distanceTime;

    //las velocidades en velocidad de acuerdo a las velocidades definidas por los checkpoints
    public float distanceRate = 2;

    //velocidades para el requerimiento del cambio de velocidad (fácil, normal, dificil, extra dificil)
    public float[] checkPointsDistances;

    //la variable que toma la posición en Y de donde está el navío 
    [NonSerialized]
    public static float currentEulerAngles;

    //la varible que representa al próximo nivel
    [NonSerialized]
    public static int nextCheckPoint;
    private bool firstTime = true;
    public AudioSource speedChangeSound;

    //la bandera que dispara
    [NonSerialized]
    public static bool valueToFlag;
	
    //variable que pregunta si la velocidad llegó a lo que se está mandando
    [NonSerialized]
    public static bool reachSpeed;
    public SpawnerBehaviour spawner;
    public PlayerController PC;

    //públicas para utilizarse en algun otro script en cualquier parte
    public GameDifficulty difficultyLevel;

    public virtual void Start()
    {
        //busco el script principal del jugador
		spawner = (SpawnerBehaviour)GameObject.FindGameObjectWithTag("Spawner").GetComponent(typeof(SpawnerBehaviour));
		PC = (PlayerController)GameObject.FindGameObjectWithTag("Rusty").GetComponent(typeof(PlayerController));

        //distancia la pongo en 0, no ha empezado el juego, no siento que quesea necesario ni el valor ni el tipo de dato de la variable
        distance = 0;

        //cuando regrese a jugar debe tener la velocidad en 2 que es la normal
        reachSpeed = true;
		

        //agarro la dificultad definida por el usuario en las opciones, aqui la dejo actualizada por siaca, en porsiaca no la uso asi que me da mucha paja borrarla
		GameInfo.difficulty = (GameDifficulty)(nextCheckPoint = GUISettingss.selectionLevel);

		//el numero de chechpoint es lineal, y las velocidades van desde 2(0) hasta 5(3) asi que nada más les sumo el numero de la dificultad
        //para agarrar su posición correspondiente de checkpointdistances, el chekcpoin 0 es para despues otras dicficultades
		if(GUISettingss.selectionLevel == 0)
		{
			distance = 0;
			firstTime = false;
		}
		else
			distance = checkPointsDistances[GUISettingss.selectionLevel];
    }
    
	//update de los checkpoints de acuerdo a los puntajes bomba repulope de mecanca niveles modificados y la distancia y eso!!! NO SE OLVIDA NO SE VUELE EL AIRE A VER CHAMOS....
    public virtual void Update()
    {
        
        //el giro que da de acuerdo a la velocidad que se le puso puestas
        transform.Rotate(-xRotation * Time.deltaTime, 0f, 0f);

        //esto es un auxiliar
        currentEulerAngles = transform.localEulerAngles.x;

        // The distance grows by 1 every distanceRate seconds; distanceTime holds when the next step
        // is due.
        if (Time.time >= distanceTime)
        {
            distance++;
            distanceTime = Time.time + distanceRate;
        }

        //distancia se va aumentando conforme avance la altura del mar pues
        if (distance >= checkPointsDistances[nextCheckPoint])
        {
            //el valor del limit se aumenta en 1, no necesariamente el limit necesariamente esta relacionado con la dificultad
            nextCheckPoint++;

            //aqui si esta relacionado, y aqui afecta las demás partes del juego que son relacionadas con los checkpoints
            GameInfo.difficulty = (GameDifficulty)nextCheckPoint;

            //toma nueva velocidad de acuerdo en la que está avanzando
            toValue = currentSpeed[nextCheckPoint];

            //el tiempo en ir subiendo disminuye cada vez mas
            distanceRate -= 0.2f;
			
			// A checkpoint reached at start plays no sound and counts no move.
			if(!firstTime)
			{
				speedChangeSound.Play();
				TrialControl.movescounter++;
			}
			else
				firstTime = false;
			
			// Button move time is cut by 0.1 only at checkpoints 2 and 5, and the animation speed
			// is synced to it.
			if(nextCheckPoint == 2 || nextCheckPoint == 5)
			{
				//si varia el tiempo entonces varia el de los botones tambien si no no sirve
				PC.moveTime -= 0.1f;
                PC.AnimSpeedSync();
				
			}
            //activa el valor del tipo Flag
            valueToFlag = true;
            Debug.Log(GameInfo.difficulty);
        }

        //despues de que choca rusty con cualquiera de los tres flags diferentes entonces este flag se vuelve falso y desactiva esto
        if (!PC.belowDead && !PC.middleDead && !PC.highDead && !PlayerController.killed)
        {
            //me como todo y vuelvo a empezar
            if (valueToFlag)
            {
                //se hace el efecto visible del oleaje cambiando a través del intervalo los valores deseados
                Hashtable speedTween = new Hashtable();
                speedTween.Add("from", xRotation);
                speedTween.Add("to", toValue);
                speedTween.Add("onupdate", "SeaStop_Move");
                speedTween.Add("time", 1.5f);
                speedTween.Add("onComplete", "ReachSpeed");

                // Tweens xRotation to the new speed over 1.5 seconds through SeaStop_Move, then
                // calls ReachSpeed.
                iTween.ValueTo(gameObject, speedTween);
                valueToFlag = false;
            }

        }
    }
    
	//no se me ocurrio un nombre para esta madre entonces le puse el mismo nombre que el objeto, aqui se guarda el valor de tipo float, para que de esta manera se pueda ir modificando la rotación
    //en el intervalo
    public virtual void SeaStop_Move(float newValue)
    {
        xRotation = newValue;
    }
    
	//esto es lo que me faltaba, si esto no estaba esto todo se salia de control y no me daba cuenta, y era mucha responsabilidad hacerlo en otro metodo, que quede en Speedbehaviour
    //es donde se le cambia el flag de reachSpeed que es el que le dice a la velocidad de normal a fuerte o viceversa
    public virtual void ReachSpeed()
    {
        reachSpeed = true;
    }
}
