/*
 * Turns screen taps into boat control events. A tap on the left or right half of the viewport
 * picks a turn and opens a short window; a tap on the other half inside that window turns it into
 * an acceleration. When the window ends, Update publishes one ControlInput event and clears the
 * state. Taps over UI elements are ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputController : MonoBehaviour
{
    [SerializeField]
    Camera camera;

    bool _isBtnPressed;

    ControlType currentInputType;
    float currentTime;

    /// <summary>
    /// Length of the window, in seconds, during which a second tap can turn a single turn into an
    /// acceleration.
    /// </summary>
    float TIME_DUMP = 0.08f;

    bool isLeftPressed;
    bool isRightPressed;
    bool isDoubleTap;

    bool isBtnPressed
    {
        get => _isBtnPressed;
        set
        {
            // The window is only reset when the button goes from released to pressed; setting it
            // to true again while pressed leaves the countdown alone.
            if(value && !_isBtnPressed)
            {
                currentTime = TIME_DUMP;
            }

            _isBtnPressed = value;
        }
    }

    private void Update()
    {
        MobileInputUpdate();
    }

    void EditorInputUpdate()
    {
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D))
        {
            isBtnPressed = true;
            currentInputType = ControlType.Accelerate;
        }
        else if (Input.GetKey(KeyCode.A))
        {
            isBtnPressed = true;
            currentInputType = ControlType.TurnLeft;
        }
        else if (Input.GetKey(KeyCode.D))
        {
            isBtnPressed = true;
            currentInputType = ControlType.TurnRight;
        }
        else
        {
            isBtnPressed = false;
        }

    }

    void MobileInputUpdate()
    {
        if(Input.touchCount > 0)
        {
            var touches = Input.touches;
            foreach (var t in touches)
            {
                // Only the first frame of each touch counts, so holding a finger does not repeat
                // input.
                if(t.phase != TouchPhase.Began)
                {
                    continue;
                }

                if(IsPointerOverUIObject(t.position))
                {
                    continue;
                }

                // Viewport x runs from 0 at the left edge to 1 at the right, so below 0.5 is the
                // left half.
                var coeff = camera.ScreenToViewportPoint(t.position).x;

                if(coeff < 0.5)
                {
                    // A left tap while a right turn is pending becomes an acceleration; after
                    // that, further taps are ignored until the event is published.
                    if (currentInputType == ControlType.TurnRight && isBtnPressed)
                    {
                        // Double
                        currentInputType = ControlType.Accelerate;
                        isDoubleTap = true;
                    }
                    else if(!isDoubleTap)
                    {
                        // Left
                        currentInputType = ControlType.TurnLeft;
                        isBtnPressed = true;
                    }
                }
                else
                {
                    if (currentInputType == ControlType.TurnLeft && isBtnPressed)
                    {
                        // Double
                        currentInputType = ControlType.Accelerate;
                        isDoubleTap = true;
                    }
                    else if(!isDoubleTap)
                    {
                        // Right
                        currentInputType = ControlType.TurnRight;
                        isBtnPressed = true;
                    }
                }
                
            }
        }

        if (isBtnPressed)
        {
            // At 60 fps the tap's frame and the next four count 0.08 down below zero, and the
            // sixth frame publishes.
            if (currentTime > 0)
            {
                currentTime -= Time.deltaTime;
            }
            else
            {
                // currentInputType is kept after publishing, so the next tap is compared against
                // it only while isBtnPressed is true again.
                EventAggregator.ControlInput.Publish(currentInputType);
                isBtnPressed = false;
                isDoubleTap = false;
                currentTime = TIME_DUMP;
            }
        }
    }

    void PressButtonUpdate()
    {
        if(isBtnPressed)
        {
            currentTime -= Time.deltaTime;

            if(currentTime <= 0)
            {
                currentTime = TIME_DUMP;
                EventAggregator.ControlInput.Publish(currentInputType);
            }
        }
    }

    public static bool IsPointerOverUIObject(Vector2 positionOfTouch)
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = positionOfTouch;
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // Any hit from any raycaster counts as being over UI; EventSystem.current must exist.
        return results.Count > 0;
    }
}
