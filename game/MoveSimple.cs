/*
 * On a tap or left click, casts a ray from the main camera through that point and, if it hits this
 * object's own collider within 100 units, steps it forward by speed and turns it rotateSpeed
 * degrees about up. Awake chooses touch or mouse input once; Update reads it each frame.
 */
using UnityEngine;

[System.Serializable]
public class MoveSimple : MonoBehaviour
{
    public float speed = 3f;
    public float rotateSpeed = 10f;

    bool isTouchDevice;

    public void Awake()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            isTouchDevice = true;
        else
            isTouchDevice = false;
    }

    // Update is called once per frame
    public void Update()
    {
        bool isInputDown = false;
        Vector3 inputPosition = Vector3.zero;

        if (isTouchDevice)
        {
            // Counts only the frame a touch begins, so holding a finger does not keep moving the
            // object.
            isInputDown = Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
            if (Input.touchCount > 0)
                inputPosition = Input.GetTouch(0).position;
        }
        else
        {
            isInputDown = Input.GetMouseButtonDown(0);
            inputPosition = Input.mousePosition;
        }

        if (isInputDown)
        {
            Ray ray = Camera.main.ScreenPointToRay(inputPosition);
            RaycastHit hit;
            // Tests this collider alone, so clicks on other objects are ignored.
            if (GetComponent<Collider>().Raycast(ray, out hit, 100f))
            {
                Debug.Log("Moving the target");
                transform.Translate(Vector3.forward * speed);
                transform.Rotate(Vector3.up * rotateSpeed);
            }
            else
            {
                Debug.Log("");
            }
        }

    }
}
