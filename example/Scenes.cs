using TMPro.Examples;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

/// <summary>
/// Registers the scenes and prefabs that Unity's build would hold.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene("SplashScene", () => Make("splashScreen", null, 0, 0).AddComponent<SplashScreenBehaviour>());
        EngineHost.RegisterScene("MainScene", MainScene.Build);
        EngineHost.RegisterScene("Benchmark03", Benchmark);

        EngineHost.RegisterPrefab("TutorialCanvas", TutorialCanvas);
        // These prefab names are the ones MainScene passes to Resources.Load for the pool.
        EngineHost.RegisterPrefab("Arrow", () =>
        {
            var arrow = Make("Arrow", null, 0, 0, "Arrow");
            Draw(arrow, "arrow", 0.1f, 0.4f);
            Collide(arrow, 0.1f, 0.4f);
            arrow.AddComponent<ArrowBehaviour>();
            return arrow;
        });
        EngineHost.RegisterPrefab("SpeedBooster", () =>
        {
            // The booster carries no behaviour of its own; its tag and collider are all it has.
            var booster = Make("SpeedBooster", null, 0, 0, "SpeedBooster");
            Draw(booster, "speed_booster", 0.5f, 0.5f);
            Collide(booster, 0.5f, 0.5f);
            return booster;
        });
        EngineHost.RegisterPrefab("WaterTrack", () =>
        {
            var track = Make("WaterTrack", null, 0, 0);
            Add<WaterTrackBehaviour>(track, ("mainRenderer", Draw(track, "water_track", 0.3f, 0.1f)));
            return track;
        });
    }

    static void Benchmark()
    {
        Make("Benchmark03 (TextMeshPro)", null, 0, 0).AddComponent<Benchmark03>().SpawnType = 0;
        var textMesh = Make("Benchmark03 (TextMesh)", null, 0, 0).AddComponent<Benchmark03>();
        textMesh.SpawnType = 1;
        // Only the TextMesh object gets a font.
        textMesh.TheFont = new Font("placeholder font");
    }

    /// <summary>
    /// The tutorial's steps over the whole screen; step 3 and step 4 start hidden.
    /// </summary>
    static GameObject TutorialCanvas()
    {
        var canvas = Ui("TutorialCanvas", null, 0, 0, Screen.width, Screen.height);
        // The full-screen blocker is made first, so the step panels and their buttons lie over it.
        var blocker = Image("raycastBlocker", canvas, 0, 0, Screen.width, Screen.height);
        var step1 = Ui("step1", canvas, 0, 0, Screen.width, Screen.height);
        Text("step1Text", step1, 0, 500, "Tap the left side (or turn the wheel left) to turn left");
        var step2 = Ui("step2", canvas, 0, 0, Screen.width, Screen.height);
        Text("step2Text", step2, 0, 500, "Tap the right side (or turn the wheel right) to turn right");
        var step3 = Ui("step3", canvas, 0, 0, Screen.width, Screen.height);
        var step4 = Ui("step4", canvas, 0, 0, Screen.width, Screen.height);
        Text("step4Text", step4, 0, 500, "Mind the tips");
        step3.gameObject.SetActive(false);
        step4.gameObject.SetActive(false);

        // Each button is 500 wide and centred at x = ±270, so it spans 20 to 520 from the centre
        // on its side. This gives each half of the screen its own tap area.
        Add<TutorialCanvasBehaviour>(canvas.gameObject, ("raycastBlocker", blocker.gameObject),
            ("step1", step1.gameObject), ("step1Btn", Button("step1Btn", step1, -270, 0, 500, 600)),
            ("step2", step2.gameObject), ("step2Btn", Button("step2Btn", step2, 270, 0, 500, 600)),
            ("step3", step3.gameObject), ("step3LeftBtn", Button("step3LeftBtn", step3, -270, 0, 500, 600)),
            ("step3RightBtn", Button("step3RightBtn", step3, 270, 0, 500, 600)),
            ("step4", step4.gameObject), ("step4Btn", Button("step4Btn", step4, 0, -300, 500, 180)),
            ("step4Group", step4.gameObject.AddComponent<CanvasGroup>()));
        return canvas.gameObject;
    }
}
