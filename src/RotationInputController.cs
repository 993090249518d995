/*
 * Turns mouse or touch drags around a steering wheel into a rotation speed, published every frame.
 * Start places wheelCenter under the wheel image by converting the image's canvas position to
 * viewport and then world coordinates. Each Update, GetRotation measures the signed angle swept
 * around the wheel's screen center since the last frame. It smooths that into swipeSpeed and
 * scales it down, and the negated result is published on SteeringWheelRotationUpdated.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RotationInputController : MonoBehaviour
{
    [SerializeField]
    private Camera camera;
    [SerializeField]
    private Transform wheelCenter;

    [Header("Canvas data")]
    [SerializeField]
    private RectTransform wheelImageTransform;
    [SerializeField]
    private RectTransform mainCanvas;

    private bool touch;
    private Vector3 initPoint;
    private float swipeSpeed;

    private float angle;

    float swipeTresholdOfSensitivity = 0.01f;

    Vector3 wheelCenterPos
    {
        get
        {
            return camera.WorldToScreenPoint(wheelCenter.position);
        }
    }

    void Start()
    {
        CalculcateSteeringWheelViewport();
    }

    void CalculcateSteeringWheelViewport()
    {
        // The math treats the anchored position as measured from the canvas's bottom center: x is
        // shifted by half the width before dividing, and y is only divided. For example, x = -100
        // on a 1000-wide canvas gives a viewport x of 0.4.
        Vector2 viewportPos = wheelImageTransform.anchoredPosition;

        viewportPos.x += mainCanvas.sizeDelta.x / 2;
        viewportPos.x /= mainCanvas.sizeDelta.x;

        viewportPos.y /= mainCanvas.sizeDelta.y;
 
        Vector3 worldPos = camera.ViewportToWorldPoint(viewportPos);

        worldPos.z = 0;

        wheelCenter.position = worldPos;
    }

    float GetRotation()
    {
        // Returns 0 while the pointer is over UI, so a touch that starts on a button doesn't
        // steer; a release there still ends the touch.
        if (InputController.IsPointerOverUIObject(Input.mousePosition) && !Input.GetMouseButtonUp(0))
        {
            return 0;
        }

        if (Input.GetMouseButtonDown(0))
        {
            touch = true;
            initPoint = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            touch = false;
            angle = 0;
            swipeSpeed = 0;
        }

        if (touch)
        {
            // Both vectors run from a pointer position to the wheel center. A negative z in their
            // cross product marks the opposite turn direction, so the angle is negated.
            Vector3 vectorInit = wheelCenterPos - initPoint;
            Vector3 vectorNow = wheelCenterPos - Input.mousePosition;
            angle = Vector3.Angle(vectorInit, vectorNow);
            if (Vector3.Cross(vectorInit, vectorNow).z < 0)
            {
                angle = -angle;
            }

            // Half the new angular speed plus half the previous speed. For example, an angle of -2
            // degrees over 0.02 s gives 100 degrees per second. Averaged with a previous 0, that
            // yields 50, which is returned as 1.
            swipeSpeed = (-angle / Time.deltaTime) * 0.5f + 0.5f * swipeSpeed;

            // The reference point moves every frame, so each angle covers one frame rather than
            // the whole drag.
            initPoint = Input.mousePosition;

            if (Mathf.Abs(swipeSpeed) > swipeTresholdOfSensitivity)
            {
                return swipeSpeed / 50f;
            }
        }

        return 0;
    }

    private void Update()
    {
        ControlUpdate();
    }

    private void ControlUpdate()
    {
        EventAggregator.SteeringWheelRotationUpdated.Publish(-GetRotation());
    }
}
