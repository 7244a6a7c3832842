/*
 * Moves the camera to each new target in four string-named phases: it slides a look-at point to
 * the target, moves behind it, turns to face it, and then orbits with smoothed angle, distance and
 * height. NewTarget is the entry point. It calls PreReset while Target still holds the old object,
 * then calls Reset, which restarts the phases. During the move phase, AllObjects are hidden except
 * those sharing the target's tag.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

    [Header("Space Object")]
    public Transform Target;

    [Header("Empty Object")]
    public Transform[] AllObjects;

    //Move the camera back or front
    public Transform CameraTarget;
    public float height;
    public float distance;
    private float rotationDamping = 2f;
    private float heightDamping = 3f;
    private float lookingSpeed;

    [HideInInspector]
    public string currentPhase = "StartLooking";

    //Rotate Image
    public float added_rotation;
    private float Lerp_added_rotation;
    private float Lerp_distance;

    //Rotate Camera
    private Quaternion rot;

    //Check if the Planet should move to the center
    public bool movingToTheReference = false;

    void Start ()
    {
        Reset ();
    }

    void Update()
    {
        // Each frame, both smoothed values close a deltaTime fraction of their gap, about 1.7% at
        // 60 fps.
        Lerp_added_rotation = Mathf.Lerp
        (Lerp_added_rotation, added_rotation, Time.deltaTime);

        Lerp_distance = Mathf.Lerp
        (Lerp_distance, distance, Time.deltaTime);

        Quaternion yaw = Quaternion.Euler(0f, Target.rotation.eulerAngles.y, 0f);

        switch(currentPhase)
        {
            case "StartLooking" :

                // Reset sets lookingSpeed to half the starting gap, so this move takes about two
                // seconds: a 10-unit gap moves at 5 units per second.
                CameraTarget.position = Vector3.MoveTowards
                (CameraTarget.position, Target.position, Time.deltaTime * lookingSpeed);

                transform.LookAt(CameraTarget.position);

                // The exact comparison holds because MoveTowards lands exactly on the goal once it
                // is within one step.
                if(Vector3.Distance(CameraTarget.position, Target.position)==0)
                {
                    // Copying the camera rotation makes the yaw computed above follow the camera's
                    // heading from the next frame.
                    Target.rotation = transform.rotation;
                    currentPhase = "StartMoving";
                }

            break;

            case "StartMoving" :

                // ScaleDown must come before ScaleUp, because ScaleDown also zeroes the target,
                // which ScaleUp restores.
                if(!movingToTheReference)
                {
                //We scale down the other planets
                ScaleDown();

                //We scale up the current planet
                ScaleUp();
                }

                //We move the camera to a certain distance away from the target
                transform.position = Vector3.Lerp(transform.position,
                Target.position - yaw * Vector3.forward * distance, Time.deltaTime*5);

            // Lerp only approaches its goal, so a 0.01 threshold ends the phase and the position
            // snaps exactly.
            if(Vector3.Distance(transform.position, Target.position - yaw * Vector3.forward * distance)<0.01f)
                {
                    transform.position = Target.position - yaw * Vector3.forward * distance;
                    currentPhase = "StartLookingAgain";
                }
            
            break;

            case "StartLookingAgain" :

                transform.rotation = Quaternion.RotateTowards(transform.rotation, 
                Quaternion.LookRotation(Target.position-transform.position, Vector3.forward), Time.deltaTime*250);

                transform.rotation =
                Quaternion.Euler(0f, transform.rotation.eulerAngles.y, 0f);

                rot = Quaternion.LookRotation(Target.position-transform.position, Vector3.forward);

                rot = Quaternion.Euler(0f, rot.eulerAngles.y, 0f);

                // Unity's Quaternion equality tolerates tiny differences, so this fires once the
                // flattened rotations meet.
                if(transform.rotation ==rot)
                {
                    currentPhase = "StaticLooking";
                }

            break;

            case "StaticLooking" :

                float wantedHeight = Target.position.y + height;

                float currentAngle = transform.eulerAngles.y;
                float currentHeight = transform.position.y;

                currentAngle = Mathf.LerpAngle
                (currentAngle, (Lerp_added_rotation), rotationDamping * Time.deltaTime);

                currentHeight = Mathf.Lerp
                (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

                yaw = Quaternion.Euler(0, currentAngle, 0f);

                // Example: at angle 90 and distance 5, the camera sits 5 units on the target's -x
                // side, at the eased height.
                transform.position = Target.position;

                transform.position -= yaw * Vector3.forward * (Lerp_distance);

                transform.position = new Vector3
                (transform.position.x, currentHeight, transform.position.z);
                transform.LookAt(Target);

            break;
        }
    }

    public void NewTarget(Transform newTarget)
    {
        // A target with the same tag as the current one is ignored, so the phases do not restart.
        if(Target.tag != newTarget.tag)
        {
            //PRERESET
            PreReset (newTarget);
            Target=newTarget;
            Reset();
        }
    }

    /// <summary>
    /// Reads the old Target: its ReferenceSmall result decides whether StartMoving skips scaling.
    /// </summary>
    void PreReset(Transform newTarget)
    {
        movingToTheReference=false;
        if(Target.GetComponent<ReferenceObjectController>())
        {
        movingToTheReference = Target.GetComponent<ReferenceObjectController>().ReferenceSmall(newTarget);
        }
        if(newTarget.tag =="SUN")
        newTarget.GetComponent<LensFlare>().brightness=0;
        else if(Target.tag =="SUN")
        Target.GetComponent<LensFlare>().brightness=0.4f;
    }
    void Reset()
    {
        currentPhase = "StartLooking";
        added_rotation = 0;
        height = 0;
        // Requires a PlanetController on the target.
        distance = Target.GetComponent<PlanetController>().distance;

        lookingSpeed = (Vector3.Distance(Target.position, CameraTarget.position)/2);
    }

    void ScaleDown()
    {
        for (int i = 0; i < AllObjects.Length; i++)
        {
            if(Target.tag!="SUN")
            {
                AllObjects[i].localScale = Vector3.zero;
            }
        }
    }

    void ScaleUp()
    {
        for (int i = 0; i < AllObjects.Length; i++)
        {
            if (Target.tag == AllObjects[i].tag)
            {
                AllObjects[i].localScale = Vector3.one;
            }

        }
        if(Target.GetComponent<ReferenceObjectController>())
        {
            Target.GetComponent<ReferenceObjectController>().ReferenceBig();
        }

    }
}
