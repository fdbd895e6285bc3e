// The engine's part for the game's scripts: builds each scene's objects in code, as the editor's
// scene files would, and fills every public field that the scripts read. Art and sound are blank
// placeholders: a sprite is only its name, a clip only its name.
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Each scene has a builder registered under its name. Every builder starts with Begin, which
    /// resets the shared statics that Host reads. It then creates the scene's objects and assigns
    /// the script's public fields before the engine calls Start on them.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// These names are the Engine.Register keys, so a level load under any other name finds no
        /// builder.
        /// </summary>
        public const string Menu = "startGame";
        public const string Loading = "loading";
        // The name loading.cs passes to Application.LoadLevel.
        public const string Game = "Game Onet ValmeVo";

        /// <summary>The loaded scene's script, its canvas, its buttons (each wired to a method of the script) and its windows.</summary>
        public static MonoBehaviour Script { get; private set; }
        /// <summary>
        /// Host scans only this canvas's subtree for labels, sliders and audio.
        /// </summary>
        public static GameObject Root { get; private set; }
        /// <summary>
        /// The list is a sequence of pairs rather than a dictionary because several buttons share a
        /// method, such as Replay or BHome. Keeping the order lets Host.Click pick the first
        /// visible one.
        /// </summary>
        public static readonly List<KeyValuePair<GameObject, string>> Buttons = new List<KeyValuePair<GameObject, string>>();
        /// <summary>
        /// Host lists a window only while it is active in the hierarchy.
        /// </summary>
        public static readonly List<GameObject> Windows = new List<GameObject>();

        public static void Register()
        {
            Engine.Register(Menu, BuildMenu);
            Engine.Register(Loading, BuildLoading);
            Engine.Register(Game, BuildGame);
        }

        static T Begin<T>() where T : MonoBehaviour, new()
        {
            // The previous scene's entries are dropped here. Its objects have already been killed
            // by the engine before this builder runs.
            Buttons.Clear();
            Windows.Clear();
            Root = new GameObject("UI Root");
            // The scene's script sits on Root itself, so it starts and updates as long as Root
            // stays active.
            T script = Root.AddComponent<T>();
            Script = script;
            return script;
        }

        static GameObject Make(string name, GameObject parent)
        {
            GameObject go = new GameObject(name);
            // Every new object starts at the origin, so setting the parent keeps both local and
            // world position at zero.
            go.transform.parent = parent.transform;
            return go;
        }

        static T Add<T>(string name, GameObject parent) where T : Component, new()
        {
            return Make(name, parent).AddComponent<T>();
        }

        static UISprite Sprite(string name, GameObject parent)
        {
            UISprite sprite = Add<UISprite>(name, parent);
            // The sprite's name is the only art it has. Board reads it back, so a tile's sprite
            // name carries its printed value.
            sprite.spriteName = name;
            return sprite;
        }

        static UISprite Button(string name, GameObject parent, string method)
        {
            UISprite sprite = Sprite(name, parent);
            // The method name stored here is what Host.Click looks up on Script by reflection.
            Buttons.Add(new KeyValuePair<GameObject, string>(sprite.gameObject, method));
            return sprite;
        }

        static UILabel Label(string name, GameObject parent, string text)
        {
            UILabel label = Add<UILabel>(name, parent);
            label.text = text;
            return label;
        }

        static GameObject Window(string name, GameObject parent)
        {
            GameObject window = Make(name, parent);
            Windows.Add(window);
            return window;
        }

        static void BuildMenu()
        {
            manger menu = Begin<manger>();
            GameObject root = Root;
            Button("startGame", root, "startGame");
            menu.Continiugame = Button("Continiugame", root, "Continiu").gameObject;
            // Continiugame starts inactive, so Show and Click ignore it until something activates
            // it.
            menu.Continiugame.SetActive(false);
            // The sprite onVolumm is wired to offVolum, and offVolumm to onVolum.
            menu.onVolumm = Button("onVolumm", root, "offVolum");
            menu.offVolumm = Button("offVolumm", root, "onVolum");
            Button("bestscore", root, "windowBestscore");
            menu.windowBestcore = Window("windowBestcore", root);
            // The labels and the close button are children of the window, so they are hidden
            // whenever the window is.
            menu.bestscore1 = Label("bestscore1", menu.windowBestcore, "");
            menu.bestscore2 = Label("bestscore2", menu.windowBestcore, "");
            menu.bestscore3 = Label("bestscore3", menu.windowBestcore, "");
            Button("close", menu.windowBestcore, "endWindowbestscore");
            menu.choisePlayer = Make("choisePlayer", root);
            menu.audiobg = Add<AudioSource>("audiobg", root);
            menu.audioClick = Add<AudioSource>("audioClick", root);
            menu.bg = new AudioClip("menu music");
            menu.Click = new AudioClip("click");
        }

        static void BuildLoading()
        {
            loading screen = Begin<loading>();
            screen.totalt = 3;
            screen.audioo = Add<AudioSource>("audioo", Root);
            screen.clip = new AudioClip("loading music");
            screen.load = Add<UISlider>("load", Root);
        }

        static void BuildGame()
        {
            codeOnetPikachu game = Begin<codeOnetPikachu>();
            GameObject root = Root;
            // Prefabs are kept under an inactive holder, so they never start or update.
            GameObject prefabs = new GameObject("prefabs");
            prefabs.SetActive(false);
            game.Xline = Sprite("Xline", prefabs).gameObject;
            game.Line = Sprite("Line", prefabs).gameObject;
            // The two tile prefabs differ only in sprite name. Board prints "item-1" tiles as
            // empty cells.
            game.itemPrefeb1 = Tile("item", prefabs);
            game.itemPrefeb2 = Tile("item-1", prefabs);
            // listItemprefebbb (three b) is an inactive holder among the prefabs. The board's live
            // holder, which Host.Tiles reads, is listItemprefebb (two b), created below.
            game.listItemprefebbb = Make("listItems", prefabs);
            game.showaddScore = Make("showaddScore", prefabs);
            game.showaddScoree = game.showaddScore.AddComponent<UILabel>();
            game.patical = new GameObject[3];
            for (int i = 0; i < game.patical.Length; i++) game.patical[i] = Make("patical" + i, prefabs);

            game.bgItem = Sprite("bgItem", root).gameObject;
            game.listItemprefeb = Make("board", root);
            // Tiles the game places under this holder are what Host.Tiles, Tile and Board see.
            game.listItemprefebb = Make("listItems", game.listItemprefeb);
            game.gold = Label("gold", root, "0");
            game.showLVL = Label("showLVL", root, "");
            game.findd = Label("findd", root, "");
            game.SwapTurn = Label("SwapTurn", root, "");
            game.timeline = Add<UISlider>("timeline", root);
            // Timeline (capital T) is a UISprite on the same object as the timeline slider.
            game.Timeline = game.timeline.gameObject.AddComponent<UISprite>();
            game.Point = Sprite("Point", root);
            game.Pause = Button("Pause", root, "BPause");
            game.Swap = Button("Swap", root, "BSwapMap");
            game.Find = Button("Find", root, "BScale2icon");

            // Windows are created active, like every new GameObject; nothing here hides them.
            game.WindowPause = Window("WindowPause", root);
            Button("continue", game.WindowPause, "BContiniu");
            Button("replay", game.WindowPause, "Replay");
            Button("home", game.WindowPause, "BHome");
            game.WindowGameover = Window("WindowGameover", root);
            // Replay and BHome are wired in more than one window. When several of these windows
            // are visible, Host.Click uses the one registered first.
            Button("replay", game.WindowGameover, "Replay");
            Button("home", game.WindowGameover, "BHome");
            game.WindowGameWin = Window("WindowGameWin", root);
            game.RandomGiveaway = Make("RandomGiveaway", game.WindowGameWin);
            game.addHeartSwap = Make("addHeartSwap", game.WindowGameWin);
            game.adddFind = Label("adddFind", game.addHeartSwap, "");
            game.adddSwap = Label("adddSwap", game.addHeartSwap, "");
            Button("next", game.WindowGameWin, "Nextlvl");
            Button("home", game.WindowGameWin, "BHome");

            game.audioBg = Add<AudioSource>("audioBg", root);
            game.audioClip1 = Add<AudioSource>("audioClip1", root);
            game.audioClip2 = Add<AudioSource>("audioClip2", root);
            game.audioClip3 = Add<AudioSource>("audioClip3", root);
            game.musicall = new AudioClip[17];
            // The clips are named sound0 to sound16 and carry nothing but those names.
            for (int i = 0; i < game.musicall.Length; i++) game.musicall[i] = new AudioClip("sound" + i);
        }

        /// <summary>A tile prefab: its sprite, codeItem, two pulses and a background child.</summary>
        static GameObject Tile(string name, GameObject parent)
        {
            UISprite sprite = Sprite(name, parent);
            GameObject tile = sprite.gameObject;
            codeItem item = tile.AddComponent<codeItem>();
            // Each tile gets two TweenScale components. Both start disabled below, so Board shows
            // no pulse until one is enabled.
            item.scalde = new[] { tile.AddComponent<TweenScale>(), tile.AddComponent<TweenScale>() };
            foreach (TweenScale pulse in item.scalde) pulse.enabled = false;
            item.bg = Sprite("bg", tile);
            // The bg child carries its own sprite named "bg" and a codebgItem.
            item.bg.gameObject.AddComponent<codebgItem>();
            return tile;
        }
    }
}
