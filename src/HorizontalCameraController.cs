using UnityEngine;

public class HorizontalCameraController : MonoBehaviour {

public Transform Target;
float tempX;
Transform oldTarget=null;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The camera eases toward a point 1.5 units to the right of the target.
        tempX = Mathf.Lerp(tempX, Target.position.x+1.5f, Time.deltaTime*2);
        transform.position = 
        new Vector3(tempX, transform.position.y, transform.position.z);

        // The label shows only once the offset settles between 1.4 and 1.6.
        if((transform.position.x - Target.position.x) < 1.6f)
        {
            if((transform.position.x - Target.position.x) > 1.4f)
            {
                SetTextON();
            }
        }

    }

    public void TargetChange(Transform newTarget)
    {
        // This runs before the swap, so child 0 of the old target is hidden.
        SetTextOFF();
        // A SetFalse still pending is for the current oldTarget, so it is done now, before oldTarget is overwritten.
        if(IsInvoking("SetFalse")) { CancelInvoke("SetFalse"); SetFalse(); }
        oldTarget= Target;
        Target=newTarget;
        newTarget.gameObject.SetActive(true);
        if(oldTarget!=newTarget)
        {
        // The old target is deactivated one second later, unless it is the same as the new one.
        Invoke("SetFalse", 1);
        }
    }

    void SetFalse()
    {
        oldTarget.gameObject.SetActive(false);
    }

    void SetTextOFF()
    {
        Target.GetChild(0).gameObject.SetActive(false);
    }

    void SetTextON()
    {
        Target.GetChild(0).gameObject.SetActive(true);
    }

}
