using System;
using System.IO;
using System.Reflection;
using MelroBex.View;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brarevio.Tests
{
    /// <summary>
    /// Starts each test on a fresh engine and data folder, and plays the player's part: clicks and keys.
    /// </summary>
    public abstract class Game : IDisposable
    {
        protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "brarevio-test-" + Guid.NewGuid().ToString("N"));

        protected Game()
        {
            Environment.SetEnvironmentVariable("BRAREVIO_DATA", dataFolder);
            PlayerPrefs.ReloadFromDisk();
            EngineLoop.Reset();
            // A DLC that an earlier test set as installed stays unpaid for this one.
            SteamStandIn.ResetInMemoryState();
            // A scene load that an earlier test left unfinished would make SceneLoadObserver drop every later load.
            typeof(SceneLoadObserver).GetField("isLoading", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        public void Dispose()
        {
            EngineLoop.Reset();
            if (Directory.Exists(dataFolder)) Directory.Delete(dataFolder, true);
        }

        /// <summary>
        /// Creates the first scene's objects through the host: the loading view, then an object with SceneInitializer.
        /// SceneInitializer starts once per process, so its private static flag is cleared first.
        /// </summary>
        protected static NowLoadingView OpenFirstScene()
        {
            typeof(SceneInitializer).GetProperty("IsInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            Host.Program.OpenFirstScene(new string[0]);
            return UnityEngine.Object.FindObjectOfType<NowLoadingView>();
        }

        /// <summary>Starts the game as the host does and runs frames until the title is up.</summary>
        protected static TitleController StartGame()
        {
            OpenFirstScene();
            EngineLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<TitleController>() != null);
            return UnityEngine.Object.FindObjectOfType<TitleController>();
        }

        /// <summary>Moves the pointer over the world point, then presses and releases the left button there, a frame each.</summary>
        protected static void ClickAt(Vector3 world)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(world);
            EngineLoop.RunFrame();
            Input.SetMouseButton(0, true);
            EngineLoop.RunFrame();
            Input.SetMouseButton(0, false);
            EngineLoop.RunFrame();
        }

        /// <summary>Presses and releases the left button on the object, as the EventSystem would report it.</summary>
        protected static void Click(Component target)
        {
            var data = new PointerEventData(EventSystem.current);
            Input.SetMouseButton(0, true);
            ExecuteEvents.Execute(target.gameObject, data, ExecuteEvents.pointerDownHandler);
            EngineLoop.RunFrame();
            Input.SetMouseButton(0, false);
            ExecuteEvents.Execute(target.gameObject, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(target.gameObject, data, ExecuteEvents.pointerClickHandler);
            EngineLoop.RunFrame();
        }
    }
}
