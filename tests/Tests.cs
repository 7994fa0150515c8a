/*
 * Runs xUnit checks of the game's components on the stub engine, moving time with Engine.Frame and
 * reading results from the objects or from printed console output. Engine objects, the clock, the
 * scene list and Console.Out are static and shared by every test, which is why the assembly
 * attribute turns off parallel runs. NewScene clears unkept root objects between tests, while the
 * clock and anything marked kept carry over. LeaderboardTests builds its manager in a static
 * constructor, so both of its tests see that same instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GoogleMobileAds.Api;
using ObdeVik.Advertisement;
using ObdeVik.Effect;
using ObdeVik.Leaderboard;
using ObdeVik.Scene.Splash;
using ObdeVik.UI.Modal;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using AnalyticsTracking = ObdeVik.AnalyticsTracking.AnalyticsTracking;
using SceneLoader = ObdeVik.Scene.Scene;
using Storage = ObdeVik.Storage.Storage;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineTests
{
    /// <summary>
    /// Console.Out is left pointing at the new writer after the call, so the returned text holds
    /// only what was printed while the action ran.
    /// </summary>
    internal static string Capture(Action action)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        action();
        return output.ToString();
    }

    /// <summary>
    /// Loading index 0 kills every root object not marked kept, but Engine.time and pending
    /// scheduled calls remain; calls aimed at destroyed behaviours are skipped when due.
    /// </summary>
    internal static void NewScene()
    {
        SceneManager.scenes = new List<string> { "Splash", "Main" };
        SceneManager.LoadScene(0);
    }

    [Fact]
    public void TrackEventReachesAnalytics()
    {
        // Without parameters only the event name is printed; each parameter adds a space and
        // key=value, giving "Level number=3".
        Assert.Contains("Analytics event Start", Capture(() => AnalyticsTracking.TrackEvent("Start")));
        Assert.Contains("Analytics event Level number=3", Capture(() => AnalyticsTracking.TrackEvent("Level", new Dictionary<string, object> { ["number"] = 3 })));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void FlashChangesEveryChildRendererForDuration(bool withMaterial)
    {
        // Both cases run: with a blue FlashMaterial, and with none, where the expected color falls
        // back to white.
        NewScene();
        FlashEffect flash = new GameObject("Flash").AddComponent<FlashEffect>();
        flash.FlashMaterial = withMaterial ? new Material { color = new Color(0f, 0f, 1f) } : null;
        // One default and one red material; the restore check later compares these exact
        // instances.
        Material[] before = { new Material(), new Material { color = new Color(1f, 0f, 0f) } };
        foreach (Material material in before)
        {
            GameObject child = new GameObject("Child");
            child.transform.SetParent(flash.transform);
            child.AddComponent<MeshRenderer>().material = material;
        }
        MeshRenderer[] renderers = flash.GetComponentsInChildren<MeshRenderer>();
        // A zero-length frame calls Start on the new behaviours before Flash is used.
        Engine.Frame(0f);

        flash.Flash();
        Assert.All(renderers, r => Assert.Equal(flash.FlashMaterial?.color ?? Color.white, r.material.color));
        Engine.Frame(0.2f);
        // Array equality here compares Material references, so the renderers must hold the same
        // Material objects again, not copies with equal colors.
        Assert.Equal(before, Array.ConvertAll(renderers, r => r.material));
        Assert.Equal(new Color(1f, 0f, 0f), renderers[1].material.color);
    }

    [Fact]
    public void LoadSceneByNameAndIndexReplacesTheScene()
    {
        NewScene();
        // "Main" is index 1 in the list NewScene set, so loading by name must reach build index 1.
        new GameObject("Loader").AddComponent<SceneLoader>().LoadScene("Main");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        new GameObject("Loader").AddComponent<SceneLoader>().LoadScene(0);
        Assert.Equal("Splash", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SplashMovesToNextSceneAfterDelay()
    {
        NewScene();
        new GameObject("Splash").AddComponent<Splash>().Delay = 1f;
        // The clock carries over from earlier tests, so only offsets matter: 0.9 seconds in is
        // short of the 1-second Delay, while 0.9 plus 0.2 is past it.
        Engine.Frame(0.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Frame(0.2f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ModalShowsAndHidesContent()
    {
        NewScene();
        // With no Modal in the scene, Instance logs an error and gives null, and both are checked.
        Assert.Contains("Error: Cannot find any Modal", Capture(() => Assert.Null(Modal.Instance)));
        GameObject modal = new GameObject("Modal");
        Animator animator = modal.AddComponent<Animator>();
        modal.AddComponent<Modal>();
        ModalManager manager = new GameObject("Manager").AddComponent<ModalManager>();
        manager.Content = new GameObject("Content");
        Engine.Frame(0f);

        manager.Show();
        // Show puts the content under the Modal object's transform and sets the animator's Visible
        // flag; Hide undoes both.
        Assert.Equal(1, modal.transform.childCount);
        Assert.True(animator.GetBool("Visible"));
        manager.Hide();
        Assert.Equal(0, modal.transform.childCount);
        Assert.False(animator.GetBool("Visible"));
    }
}

public class ServiceTests
{
    [Fact]
    public void StorageLoadsBackWhatItSavedAndEncryptsIt()
    {
        Storage.Save<string>("name", "plain player name");
        Assert.Equal("plain player name", Storage.Load<string>("name"));
        // A missing key gives the supplied default with this overload and throws with the overload
        // that has none.
        Assert.Equal(7, Storage.Load("missing", 7));
        Assert.Throws<KeyNotFoundException>(() => Storage.Load<int>("missing"));
        // The save file is AES-encrypted, so the saved plain text must not appear in it.
        Assert.DoesNotContain("plain player name", File.ReadAllText("SaveFile.es3"));
    }

    [Fact]
    public void BannerAdShowsAndroidBannerUntilDestroyed()
    {
        EngineTests.NewScene();
        BannerAd ad = new GameObject("Ad").AddComponent<BannerAd>();
        (ad.AppIdAndroid, ad.AdUnitIdAndroid, ad.AppIdIOS, ad.AdUnitIdIOS) = ("android-app", "android-unit", "ios-app", "ios-unit");
        ad.AdPosition = AdPosition.Top;
        // The frame calls Start, which prints the ads initialization and the banner being shown.
        string output = EngineTests.Capture(() => Engine.Frame(0f));
        Assert.Contains("app id android-app", output);
        Assert.Contains("Banner android-unit shown at Top", output);
        ad.enabled = false;
        Assert.Contains("Banner android-unit shown", EngineTests.Capture(() => ad.enabled = true));
        // A BannerAd that has not had Start yet is disabled here; the test fails if that throws.
        new GameObject("Unstarted").AddComponent<BannerAd>().enabled = false;
        // Destroy runs OnDisable at once, which is where the banner is reported destroyed.
        Assert.Contains("Banner android-unit destroyed", EngineTests.Capture(() => UnityEngine.Object.Destroy(ad.gameObject)));
    }
}

public class LeaderboardTests
{
    private static string signIn;

    /// <summary>
    /// Runs once, before the first test of this class, so sign-in output is captured a single time
    /// and kept in signIn.
    /// </summary>
    static LeaderboardTests()
    {
        new GameObject("Leaderboard").AddComponent<LeaderboardManager>();
        signIn = EngineTests.Capture(() => Engine.Frame(0f));
    }

    [Fact]
    public void SubmittedScoresAreListedUnderTheirLeaderboard()
    {
        Assert.Contains("Authenticate successfully", signIn);
        LeaderboardTest test = new GameObject("Test").AddComponent<LeaderboardTest>();
        (test.Score, test.LeaderboardID) = (42, "board-b");
        string output = EngineTests.Capture(() =>
        {
            // One score goes in through the manager directly and one through LeaderboardTest's own
            // fields, each under its own board.
            LeaderboardManager.Instance.SubmitScore(100, "board-a");
            test.TestSubmitScore();
            LeaderboardManager.Instance.ShowLeaderboardUI();
        });
        Assert.Contains("Leaderboard board-a: 100", output);
        Assert.Contains("Leaderboard board-b: 42", output);
    }

    [Fact]
    public void FirstManagerIsTheOnlyOneAndSurvivesSceneLoads()
    {
        LeaderboardManager first = LeaderboardManager.Instance;
        // The implicit bool is false once a GameObject is destroyed, so the second manager's
        // object must already be gone.
        Assert.False(new GameObject("Second").AddComponent<LeaderboardManager>().gameObject);
        EngineTests.NewScene();
        // The first manager's object is kept, so the NewScene load does not destroy it.
        Assert.True(first);
    }
}
