/*
 * Drives which top-level menu the canvas shows by reacting to game events published through
 * EventAggregator. Awake subscribes the handlers, and OnDestroy unsubscribes every stored
 * subscription. The handlers give the positions in menusList fixed roles. A gameplay request hides
 * index 0 and shows index 1. Index 1 is swapped with index 2 on death and revive, and with index 3
 * on pause, so the serialized order of the list matters. Start initializes every menu and sub-menu
 * before the first menu is brought to full alpha.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CanvasBehaviour : MonoBehaviour
{
    [SerializeField]
    private List<MenuBehaviour> menusList;
    [SerializeField]
    private List<MenuBehaviour> subMenusList;
    [SerializeField]
    private GiftMenuBehaviour giftMenu;

    /// <summary>
    /// Filled in Awake and walked in OnDestroy, so the handlers stop receiving events once this
    /// object is destroyed.
    /// </summary>
    List<Subscription> subscriptionsList = new List<Subscription>();

    private void Awake()
    {
        subscriptionsList.Add(EventAggregator.GameplayRequested.Subscribe(GameplayRequestHandler));
        subscriptionsList.Add(EventAggregator.PlayerHasDied.Subscribe(HandlePlayerDeath));
        subscriptionsList.Add(EventAggregator.PlayerReviveRequested.Subscribe(HandlePlayerRevive));
        subscriptionsList.Add(EventAggregator.GamePauseRequested.Subscribe(HandlePauseRequest));
    }

    IEnumerator Start()
    {
        // Only toggles GameObjects, so it can run before Initialize has fetched each menu's
        // CanvasGroup.
        SetMenuActive(MenuType.Main);

        for (int i = 0; i < menusList.Count; i++)
        {
            menusList[i].Initialize();
        }

        for (int i = 0; i < subMenusList.Count; i++)
        {
            subMenusList[i].Initialize();
        }

        if (GameController.isTutorial)
        {
            GameObject tutorialCanvasObj = Instantiate(Resources.Load<GameObject>("TutorialCanvas"), transform);
            // Sibling index 2 fixes where the tutorial canvas sits among this canvas's children,
            // which sets its draw order relative to them.
            tutorialCanvasObj.GetComponent<RectTransform>().SetSiblingIndex(2);
        }

        // Five frames pass before the first menu is forced to full alpha.
        yield return null;
        yield return null;
        yield return null;
        yield return null;
        yield return null;

        menusList[0].InstaAppear();
    }

    void ComingSoonRequested()
    {
        menusList[0].Disappear();
        menusList[2].Disappear();
        menusList[1].Disappear();
    }

    private void SetMenuActive(MenuType menuType)
    {
        for (int i = 0; i < menusList.Count; i++)
        {
            menusList[i].SetActive(i == (int)menuType);
        }
    }

    /// <summary>
    /// Unity calls this on both pause and resume. Only resume rechecks the gift, so a gift that
    /// unlocked while the app was in the background can appear.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            giftMenu.CheckAvailability();
        }
    }

    void GameplayRequestHandler()
    {
        menusList[0].Disappear();
        menusList[1].Appear();
    }

    void LevelRestartHandler()
    {
        GameplayRequestHandler();
    }

    void HandlePlayerDeath()
    {
        menusList[1].Disappear();
        menusList[2].Appear();
    }

    void HandlePlayerRevive()
    {
        menusList[2].Disappear();
        menusList[1].Appear();
    }

    /// <summary>
    /// A true value swaps index 1 out for index 3. A false value swaps them back.
    /// </summary>
    void HandlePauseRequest(bool pause)
    {
        if (pause)
        {
            menusList[1].Disappear();
            menusList[3].Appear();
        }
        else
        {
            menusList[1].Appear();
            menusList[3].Disappear();
        }
    }

    private void OnDestroy()
    {
        foreach (var subs in subscriptionsList)
        {
            subs.Unsubscribe();
        }
    }
}
