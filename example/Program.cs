// Plays the engine's part: builds each scene's objects, plays frames, then presses each button once.
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using ObdeVik.Advertisement;
using ObdeVik.Effect;
using ObdeVik.Leaderboard;
using ObdeVik.Scene.Splash;
using ObdeVik.UI.Modal;
using UnityEngine;
using UnityEngine.SceneManagement;
using AnalyticsTracking = ObdeVik.AnalyticsTracking.AnalyticsTracking;
using SceneLoader = ObdeVik.Scene.Scene;
using Storage = ObdeVik.Storage.Storage;

// Index 0 is Splash and index 1 is Main; loading by name looks the name up in this list.
SceneManager.scenes = new List<string> { "Splash", "Main" };
// Runs after every load, once the previous scene's unkept root objects are gone, so the reload on
// the last line builds the splash objects again too.
SceneManager.sceneLoaded += scene =>
{
    Console.WriteLine("Active scene: " + scene.name);
    // The splash scene gets only the Splash object; every other index gets the full set below.
    if (scene.buildIndex == 0)
    {
        new GameObject("Splash").AddComponent<Splash>();
        return;
    }
    GameObject leaderboard = new GameObject("Leaderboard");
    leaderboard.AddComponent<LeaderboardManager>();
    LeaderboardTest test = leaderboard.AddComponent<LeaderboardTest>();
    (test.Score, test.LeaderboardID) = (1200, "high-scores");
    BannerAd ad = new GameObject("BannerAd").AddComponent<BannerAd>();
    (ad.AppIdAndroid, ad.AdUnitIdAndroid, ad.AdPosition) = ("example-app", "example-banner", AdPosition.Bottom);
    GameObject modal = new GameObject("Modal");
    modal.AddComponent<Animator>();
    modal.AddComponent<Modal>();
    new GameObject("ModalManager").AddComponent<ModalManager>().Content = new GameObject("Content");
    FlashEffect flash = new GameObject("Flash").AddComponent<FlashEffect>();
    foreach (Color color in new[] { new Color(1f, 0f, 0f), new Color(0f, 1f, 0f) })
    {
        GameObject cube = new GameObject("Cube");
        // Parenting the cube under the flash object puts its renderer among the flash's children,
        // where GetComponentsInChildren finds it.
        cube.transform.SetParent(flash.transform);
        // Each cube gets its own material in a different color, so the printed colors show whether
        // the original one came back.
        cube.AddComponent<MeshRenderer>().material = new Material { color = color };
    }
    new GameObject("Scene").AddComponent<SceneLoader>();
};

SceneManager.LoadScene(0);
// Half-second frames run until the splash object's own scheduled switch moves the active scene off
// index 0.
while (SceneManager.GetActiveScene().buildIndex == 0)
    Engine.Frame(0.5f);
// A zero-length frame calls Start on the objects the Main load just built, without moving the
// clock.
Engine.Frame(0f);

// FindObjectOfType returns Object, so the cast goes through object; the result is the first
// matching component in creation order.
T Find<T>() => (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T));
Animator modal = Find<Animator>();
void PrintModal() => Console.WriteLine($"Modal children: {modal.transform.childCount}, Visible: {modal.GetBool("Visible")}");
Find<ModalManager>().Show();
PrintModal();
Find<ModalManager>().Hide();
PrintModal();
FlashEffect flash = Find<FlashEffect>();
MeshRenderer cube = flash.GetComponentsInChildren<MeshRenderer>()[0];
flash.Flash();
Console.WriteLine("Flashed: " + cube.material.color);
// Engine.Frame runs every call whose due time is at most the clock, so a frame of exactly Duration
// seconds reaches calls due at that time.
Engine.Frame(flash.Duration);
Console.WriteLine("Restored: " + cube.material.color);
Find<LeaderboardTest>().TestSubmitScore();
LeaderboardManager.Instance.ShowLeaderboardUI();
Storage.Save<int>("coins", 250);
Console.WriteLine("Loaded coins: " + Storage.Load<int>("coins"));
AnalyticsTracking.TrackEvent("level_complete", new Dictionary<string, object> { ["level"] = 1 });
Find<SceneLoader>().LoadScene("Splash");
