/*
 * Moves the camera along a spline through four points while it looks at _target, then switches to
 * a closing shot. Before time2, Update samples iTween.PointOnPath at fraction; when fraction
 * passes two thirds, it shifts the points, puts the current position in slot 1, appends a point
 * from RandomPoint and rescales the speed. After time2 it releases the children of cubes and games
 * to physics once, then each frame eases _target toward gameLogo and the camera toward a fixed
 * spot.
 */
using UnityEngine;

[System.Serializable]
public class RandomCamera : MonoBehaviour
{
    public float speed = 2.0f;
    public Transform _target;
    public Transform quabetixLogo;
    public Transform gameLogo;
    float time1 = 2;
    float time2 = 4;
    private Transform[] markers = new Transform[4];
    private Vector3[] path = new Vector3[4];
    private float fraction;
    private float _speed;
    float boundary = 2.0F/3.0F;
    bool godown;
    public Transform quabetix;
    public Transform cubes, games;


    // Use this for initialization
    public virtual void Start()
    {
        for(int i = 0; i < path.Length; i++)
        {
            if(i<10)
            {
                path[i] = new Vector3(0f,1.48f,-1f);
            }
            else
            {
                path[i] = RandomPoint();  
            }
            var marker = new GameObject();
            marker.transform.localScale = new Vector3(0.2f,0.2f,0.2f);
            marker.transform.position = path[i];
            markers[i] = marker.transform;


        }

        // Dividing by the path length makes fraction advance by roughly speed world units per
        // second; for example, speed 2 over a 4-unit path gives 0.5 per second.
        _speed = speed/(GetPathLength());
        _target.position = quabetixLogo.position;
    }
    public virtual void Update()
    {
        if(Time.time < time2)
        {
            this.transform.position = iTween.PointOnPath(path,fraction);
            this.transform.LookAt(_target);
        fraction+=Time.deltaTime*_speed;

            if (fraction > boundary)
            {
                path[0] = path[1];
                path[1] = this.transform.position;
                path[2] = path[3];
                path[3] = RandomPoint();
                // Slot 1 now holds the camera's own position, and with four points fraction 1/3
                // falls on slot 1, so the reset continues from where the camera already is.
                fraction = 1.0F / 3.0F;
                _speed = speed/(GetPathLength());
                SetMarkers();


            }

        }
        else if(!godown)
        {
           foreach(Transform cube in cubes)
            {

                cube.GetComponent<Rigidbody>().isKinematic = false;
                cube.GetComponent<Rigidbody>().WakeUp();
                cube.GetComponent<Rigidbody>().angularVelocity = Random.onUnitSphere * 2.0f;

            }

           foreach(Transform game in games)
            {
                game.GetComponent<Rigidbody>().isKinematic = false;
                game.GetComponent<Rigidbody>().WakeUp();    
                game.GetComponent<Rigidbody>().angularVelocity = Random.onUnitSphere * 2.0f;
            }
        godown = true;
        }


        if(godown)
        {
            _target.position = Vector3.Lerp(_target.position, gameLogo.position, Time.deltaTime*2);
            // Lerp by Time.deltaTime*2 closes a share of the remaining gap each frame, about 3% at
            // 60 fps, so both ease in and only approach their end points.
            this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(0, 0.48f, -1.5f), Time.deltaTime*2);
            this.transform.LookAt(_target);
        }
    }
    public virtual void SetMarkers()
    {
       for(int i = 0; i<markers.Length; i++)
            markers[i].position = path[i];
    }
    public virtual float GetPathLength()
    {
        float length = 0;
        for(int i = 1; i < path.Length; i++)
        {
            length += Vector3.Distance(path[i-1], path[i]);
        }
        return length; 
    }
    public virtual Vector3 RandomPoint()
    {
        // New points fall inside a random box only during the first time1 seconds; after that
        // every new point is (0,0,-1).
        if(Time.time < time1)
        {
            float randx = Random.Range(-0.5f,0.5f);
            float randy = Random.Range(1.18f,1.78f);
            float randz = Random.Range(-0.3f,-1f);
            Vector3 point = new Vector3(randx,randy,randz);
            return point;
        }
        else
        {
            return new Vector3(0f,0f,-1f);
        }
     }
}
