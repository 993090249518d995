/*
 * Runs a steering tutorial as a chain of steps driven by EventAggregator events, button clicks and
 * Update timers. A gameplay request shows step 1. A left turn and then a right turn, by button or
 * wheel, each hide the steps for 0.2 s and then show the next one. Step 3 waits for both turn
 * inputs close together, and acceleration is then published for 1.5 s. The second part shows tips
 * through step4 with a fade, then publishes TutorialFinished and disables this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialCanvasBehaviour : MonoBehaviour {
    [SerializeField] private GameObject raycastBlocker;
    [SerializeField] private GameObject step1;
    [SerializeField] private Button     step1Btn;

    [SerializeField] private GameObject step2;
    [SerializeField] private Button     step2Btn;

    [SerializeField] private GameObject step3;
    [SerializeField] private Button     step3LeftBtn;
    [SerializeField] private Button     step3RightBtn;

    [SerializeField] private GameObject step4;
    [SerializeField] private Button     step4Btn;
    [SerializeField] private CanvasGroup step4Group;

    /// <summary>
    /// Index of the visible step: 0 means none, and 1 to 3 match step1 to step3. Only ShowNextStep
    /// raises it.
    /// </summary>
    private int                stepCount;
    private bool               isFirstPartFinished;
    private int                tipIndex;
    /// <summary>
    /// Seconds of automatic acceleration between the end of step 3 and the second part; it is
    /// counted down once and never reset.
    /// </summary>
    private float              timeBeforeSecondPart = 1.5f;
    private float              timeForDoubleTap     = 0.1f;
    private float              currentTimeForBoubleTap;
    private bool               isLeftTapped;
    private bool               isRightTapped;
    private bool               isStep1Pressed;
    private bool               isStep2Pressed;
    private const   float FADE_LERP_SPEED = 3.0f;
    private List<Subscription> subscriptionList = new List<Subscription>();

    private void Awake() {
        raycastBlocker.SetActive(false);
        subscriptionList.Add(EventAggregator.GameplayRequested.Subscribe(GameStarted));
        subscriptionList.Add(EventAggregator.SteeringWheelRotationUpdated.Subscribe(HandleSteeringWheelRotation));
        ActivateStep(0);
        SetUpButtons();
    }

    private void HandleSteeringWheelRotation(float angle) {
        // The thresholds of 1 and -1 let a slight wheel turn complete steps 1 and 2 as the
        // matching button would, and the step checks keep it from firing in other steps.
        if (stepCount == 1 && angle > 1) {
            Step1BtnPressed();
        }

        if (stepCount == 2 && angle < -1) {
            Step2BtnPressed();
        }
    }

    private void SetUpButtons() {
        step1Btn.onClick.AddListener(Step1BtnPressed);
        step2Btn.onClick.AddListener(Step2BtnPressed);
        step3LeftBtn.onClick.AddListener(Step3LeftBtnPressed);
        step3RightBtn.onClick.AddListener(Step3RightBtnPressed);
        step4Btn.onClick.AddListener(Step4BtnPressed);
    }

    #region Step 1 (left turn)

    public void Step1BtnPressed() {
        // The flag makes the step complete once, even when both the wheel and the button fire or
        // the wheel reports over several frames during the 0.2 s wait.
        if (isStep1Pressed) {
            return;
        }

        isStep1Pressed = true;
        StartCoroutine(SwitchRoutine(ShowNextStep, 0.2f));
        EventAggregator.ControlInput.Publish(ControlType.TurnLeft);
    }

    #endregion

    #region Step 2 (right turn)

    public void Step2BtnPressed() {
        if (isStep2Pressed) {
            return;
        }

        isStep2Pressed = true;
        StartCoroutine(SwitchRoutine(ShowNextStep, 0.2f));
        EventAggregator.ControlInput.Publish(ControlType.TurnRight);
    }

    #endregion

    #region Step 3 (both turns - accelerate)

    public void Step3LeftBtnPressed() {
        DoubleTapDetectionHandler(ControlType.TurnLeft);
    }

    public void Step3RightBtnPressed() {
        DoubleTapDetectionHandler(ControlType.TurnRight);
    }

    private void DoubleTapDetectionHandler(ControlType inputType) {
        // Each tap reopens the window. Left and then right 0.08 s later counts as both, while a
        // gap longer than 0.1 s lets Update clear the first flag.
        currentTimeForBoubleTap = timeForDoubleTap;

        if (inputType == ControlType.TurnLeft) {
            isLeftTapped = true;
        } else if (inputType == ControlType.TurnRight) {
            isRightTapped = true;
        }
    }

    #endregion

    #region Step 4 (second tip information)

    private void Update() {
        // The window is counted down before the check, and the A/D key test is reached only while
        // a step-3 button tap keeps the window open.
        if (currentTimeForBoubleTap > 0) {
            currentTimeForBoubleTap -= Time.deltaTime;

            if (isRightTapped && isLeftTapped) {
                EventAggregator.ControlInput.Publish(ControlType.Accelerate);
                FirstPartFinished();
            } else if (Input.GetKeyDown(KeyCode.A) && Input.GetKeyDown(KeyCode.D)) {
                EventAggregator.ControlInput.Publish(ControlType.Accelerate);
                FirstPartFinished();
            }
        } else {
            isLeftTapped  = false;
            isRightTapped = false;
        }

        // timeBeforeSecondPart stops changing once it drops to 0 or below, so StartSecondPart runs
        // exactly once.
        if (isFirstPartFinished && timeBeforeSecondPart > 0) {
            timeBeforeSecondPart -= Time.deltaTime;

            if (timeBeforeSecondPart <= 0) {
                StartSecondPart();
            } else {
                EventAggregator.ControlInput.Publish(ControlType.Accelerate);
            }
        }
    }

    #endregion

    private void FirstPartFinished() {
        if (isFirstPartFinished) {
            return;
        }

        isFirstPartFinished = true;
        step3.SetActive(false);
        EventAggregator.TutorialFirstPartFinished.Publish();
    }

    private void StartSecondPart() {
        EventAggregator.TutorialSecondPartStarted.Publish();

        step4.SetActive(true);
        Step4BtnPressed();
    }

    private void Step4BtnPressed() {
        // Tips 0 to 4 each blink step4 in. On the call where the index is 5 the tutorial finishes,
        // and tip 5 is then published as well.
        if (tipIndex == 5) {
            TutorialFinished();
        } else {
            StartCoroutine(BlinkStep4(tipIndex == 0));
        }

        EventAggregator.TutorialTipRequested.Publish((TutorialTips) tipIndex);
        tipIndex++;
    }

    private IEnumerator BlinkStep4(bool skipFadeOut = false) {
        // Clicks are blocked until the fade-in ends. With FADE_LERP_SPEED 3 each fade takes about
        // a third of a second, and it uses unscaled time so it runs even at a time scale of zero.
        step4Group.interactable = false;

        // The first tip has nothing to fade out, so it jumps straight to transparent.
        if (skipFadeOut) {
            step4Group.alpha = 0;
        } else {
            while (step4Group.alpha > 0) {
                step4Group.alpha -= Time.unscaledDeltaTime * FADE_LERP_SPEED;

                yield return null;
            }
        }

        while (step4Group.alpha < 1f) {
            step4Group.alpha += Time.unscaledDeltaTime * FADE_LERP_SPEED;

            yield return null;
        }

        step4Group.alpha       = 1f;
        step4Group.interactable = true;
    }

    private void TutorialFinished() {
        EventAggregator.TutorialFinished.Publish();
        AnalyticsController.SendTutorialFinished();
        gameObject.SetActive(false);
    }

    private IEnumerator<WaitForSeconds> SwitchRoutine(System.Action callMethod, float waitTime) {
        ActivateStep(0);

        yield return new WaitForSeconds(waitTime);

        callMethod();
    }

    private void ShowNextStep() {
        stepCount++;
        ActivateStep(stepCount);
    }

    private void GameStarted() {
        raycastBlocker.SetActive(true);
        ShowNextStep();
    }

    private void ActivateStep(int stepCount) {
        // The parameter hides the field of the same name, and any value outside 1 to 3 hides all
        // three steps.
        step1.SetActive(stepCount == 1);
        step2.SetActive(stepCount == 2);

        //Activate detection step 3
        step3.SetActive(stepCount == 3);
    }

    private void OnDestroy() {
        // The subscriptions from Awake are released here so the event channels stop calling this
        // destroyed component.
        foreach (var subscription in subscriptionList) {
            subscription.Unsubscribe();
        }
    }
}
