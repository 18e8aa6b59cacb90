// Stand-in for the RCC vehicle package and the RadialBlurEffect2 camera effect. There is no physics:
// an enabled car whose Rigidbody isn't kinematic moves its speed (km/h) towards maxspeed x gasInput,
// as fast as its engineTorque allows, and drives round the track's waypoints. The ranking is real:
// CalculateDis measures how far a car is round the track, CalculateRank counts the cars further on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public Rigidbody rigid;
    public float maxspeed = 200f;
    public float brakeTorque = 2000f;
    public float engineTorque = 2000f;
    public float maxEngineRPM = 7000f;
    public float gasInput;
    public float CurrentSpeed;
    public bool AIController;
    public bool driftingNow;
    public Transform carHead;
    public WheelCollider FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider;
    public GameObject Flame1, Flame2;
    public AudioSource NOSSound;
    // the waypoint it drives towards
    int target = 1;

    void Awake()
    {
        rigid = gameObject.AddComponent<Rigidbody>();
        FrontLeftWheelCollider = gameObject.AddComponent<WheelCollider>();
        FrontRightWheelCollider = gameObject.AddComponent<WheelCollider>();
        RearLeftWheelCollider = gameObject.AddComponent<WheelCollider>();
        RearRightWheelCollider = gameObject.AddComponent<WheelCollider>();
        NOSSound = gameObject.AddComponent<AudioSource>();
        carHead = transform;
        Flame1 = Part("Flame1");
        Flame2 = Part("Flame2");
    }

    GameObject Part(string partName)
    {
        GameObject part = new GameObject(partName);
        part.transform.parent = transform;
        part.SetActive(false);
        return part;
    }

    void Update()
    {
        if (rigid.isKinematic) return;
        CurrentSpeed = Mathf.MoveTowards(CurrentSpeed, maxspeed * gasInput, engineTorque / 100f * Time.deltaTime);
        List<Transform> waypoints = GetComponent<RCC_AICarController>().waypointsContainer.waypoints;
        for (float step = CurrentSpeed / 3.6f * Time.deltaTime; step > 0f; target = (target + 1) % waypoints.Count)
        {
            float distance = Vector3.Distance(transform.position, waypoints[target].position);
            transform.position = Vector3.MoveTowards(transform.position, waypoints[target].position, step);
            step -= distance;
            if (step < 0f) break;
        }
    }
}

public class RCC_AICarController : MonoBehaviour
{
    public RCC_CarControllerV3 carController;
    public RCC_AIWaypointsContainer waypointsContainer;
    public float maximumSpeed = 200f;
    public int rank;
    public int lap;
    public int nextRankWaypoint = 1;
    // how far round the track: each passed waypoint counts 1000
    float progress;

    void Awake()
    {
        carController = GetComponent<RCC_CarControllerV3>();
    }

    void Update()
    {
        carController.gasInput = Mathf.Clamp01(maximumSpeed / carController.maxspeed);
    }

    public void CalculateDis()
    {
        List<Transform> waypoints = waypointsContainer.waypoints;
        if (Vector3.Distance(transform.position, waypoints[nextRankWaypoint].position) < 2f)
        {
            nextRankWaypoint = (nextRankWaypoint + 1) % waypoints.Count;
            if (nextRankWaypoint == 1) lap++;
        }
        int passed = lap * waypoints.Count + (nextRankWaypoint == 0 ? waypoints.Count : nextRankWaypoint);
        progress = passed * 1000f - Vector3.Distance(transform.position, waypoints[nextRankWaypoint].position);
    }

    public void CalculateRank(List<RCC_AICarController> cars)
    {
        rank = 1 + cars.Count(c => c.progress > progress);
    }
}

public class RCC_AIWaypointsContainer : MonoBehaviour
{
    public List<Transform> waypoints = new List<Transform>();
}

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, FPS }

    public static RCC_Camera Instance;
    public Camera cam;
    public Transform playerCar;
    public CameraMode cameraMode;
    public float maximumFOV = 70f;
    public float speedf = 150f;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Only TPS and FPS alternate in this stub; the RCC camera also has further modes, such as
    /// fixed and cinematic.
    /// </summary>
    public void ChangeCamera()
    {
        cameraMode = (CameraMode)(((int)cameraMode + 1) % 2);
    }
}

public class RadialBlurEffect2 : MonoBehaviour { }
