// The player's side of the engine's part: the typed commands show, click, tile and wait.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Host is driven by Program one text line at a time. Run parses the line and hands it to Show,
    /// Click, Tile or Wait. Each of these reads the loaded scene through the Scenes statics, and
    /// the ones that act advance the engine with Engine.Frame.
    /// </summary>
    public static class Host
    {
        /// <summary>Registers the scenes and loads the menu.</summary>
        public static void Start()
        {
            // Registering comes first because a requested scene is built from the registered
            // builders only when a frame ends. The menu therefore exists only after the Frame
            // below.
            Scenes.Register();
            Application.LoadLevel(Scenes.Menu);
            Engine.Frame();
        }

        public static void Run(string line)
        {
            // A null separator array splits on any whitespace, and RemoveEmptyEntries drops the
            // gaps. For example, "  tile  3 4 " becomes ["tile","3","4"], and a blank line gives
            // no words.
            string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            int x, y;
            float seconds;
            // Each command needs an exact word count. A wrong count, a number that does not parse
            // (such as "tile 3 x") or a negative wait falls through to the usage line.
            if (words[0] == "show" && words.Length == 1) Console.Write(Show());
            else if (words[0] == "click" && words.Length == 2) Click(words[1]);
            else if (words[0] == "tile" && words.Length == 3 && int.TryParse(words[1], out x) && int.TryParse(words[2], out y)) Tile(x, y);
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0) Wait(seconds);
            else Console.WriteLine("commands: show | click METHOD | tile X Y | wait SECONDS");
        }

        public static void Wait(float seconds)
        {
            // Seconds become whole frames of Engine.Step: 1 second is 50 frames. Anything under
            // half a step rounds to 0, so no frame runs.
            int frames = (int)Math.Round(seconds / Engine.Step);
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        static bool Visible(GameObject go)
        {
            // A GameObject with no UISprite counts as visible whenever it is active in the
            // hierarchy.
            UISprite sprite = go.GetComponent<UISprite>();
            return go.activeInHierarchy && (sprite == null || sprite.enabled);
        }

        /// <summary>A click on the visible button wired to this method of the scene's script, then one frame.</summary>
        public static bool Click(string method)
        {
            // Buttons are scanned in the order they were registered, and the first visible one
            // wired to the method wins. This matters when several windows carry buttons wired to
            // the same method.
            foreach (KeyValuePair<GameObject, string> button in Scenes.Buttons)
            {
                if (button.Value != method || !Visible(button.Key)) continue;
                // The click is the wired method itself, found by reflection. It must be a public,
                // parameterless instance method of the scene's script.
                Scenes.Script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null).Invoke(Scenes.Script, null);
                // One frame lets the click's effects settle before the next command, including
                // end-of-frame Destroys and a requested scene load.
                Engine.Frame();
                return true;
            }
            Console.WriteLine("no button for " + method + " on screen");
            return false;
        }

        static codeItem[] Tiles()
        {
            // Outside the game scene the cast gives null, so there are no tiles and Tile and Board
            // see an empty board.
            codeOnetPikachu game = Scenes.Script as codeOnetPikachu;
            // listItemprefebb is the board's live holder built in Scenes.BuildGame.
            // GetComponentsInChildren leaves out tiles under inactive objects.
            return game == null || game.listItemprefebb == null ? new codeItem[0] : game.listItemprefebb.GetComponentsInChildren<codeItem>();
        }

        /// <summary>A tap on the visible tile at stX=x, stY=y, then one frame.</summary>
        public static bool Tile(int x, int y)
        {
            foreach (codeItem tile in Tiles())
            {
                // Tiles are matched by their stX and stY grid fields, not by position. A hidden
                // tile at the coordinates is skipped.
                if (tile.stX != x || tile.stY != y || !Visible(tile.gameObject)) continue;
                tile.OnClick();
                Engine.Frame();
                return true;
            }
            Console.WriteLine("no tile to tap at " + x + " " + y);
            return false;
        }

        /// <summary>The screen as text.</summary>
        public static string Show()
        {
            StringBuilder text = new StringBuilder();
            // The game scene's long name is printed as "game"; other scenes print their own names.
            text.Append("scene: ").Append(Engine.Scene == Scenes.Game ? "game" : Engine.Scene).Append('\n');
            List<string> parts = new List<string>();
            foreach (GameObject window in Scenes.Windows)
                if (window.activeInHierarchy) parts.Add(window.name);
            Line(text, "windows", parts);
            parts.Clear();
            foreach (KeyValuePair<GameObject, string> button in Scenes.Buttons)
                if (Visible(button.Key)) parts.Add(button.Key.name == button.Value ? button.Value : button.Key.name + "(" + button.Value + ")");
            Line(text, "buttons", parts);
            parts.Clear();
            // Labels, sliders and audio are collected only under Scenes.Root, so objects built
            // outside it are never listed.
            foreach (UILabel label in Scenes.Root.GetComponentsInChildren<UILabel>())
                if (label.enabled) parts.Add(label.name + "=" + label.text);
            Line(text, "labels", parts);
            parts.Clear();
            foreach (UISlider slider in Scenes.Root.GetComponentsInChildren<UISlider>())
                parts.Add(slider.name + "=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture));
            Line(text, "sliders", parts);
            parts.Clear();
            foreach (AudioSource audio in Scenes.Root.GetComponentsInChildren<AudioSource>())
                parts.Add(audio.name + "=" + audio.volume.ToString(CultureInfo.InvariantCulture));
            Line(text, "audio", parts);
            text.Append(Board());
            return text.ToString();
        }

        static void Line(StringBuilder text, string title, List<string> parts)
        {
            // An empty list prints "none", so every section always has its line.
            text.Append(title).Append(": ").Append(parts.Count == 0 ? "none" : string.Join(" ", parts)).Append('\n');
        }

        /// <summary>
        /// The board as it stands on screen, top row (highest stY) first: each tile's number, "." for
        /// an empty or hidden cell, and "*" where a pulse runs.
        /// </summary>
        public static string Board()
        {
            Dictionary<int, codeItem> cells = new Dictionary<int, codeItem>();
            int rows = 0, cols = 0;
            foreach (codeItem tile in Tiles())
            {
                // The key packs both coordinates into one number: stX 4, stY 7 gives 7004. This
                // stays unique only while stX is below 1000, and a later tile at the same cell
                // replaces an earlier one.
                cells[tile.stY * 1000 + tile.stX] = tile;
                // The grid size is the largest coordinate seen. Rows and columns are printed from
                // 1 up, so a tile at 0 or below never appears.
                rows = Math.Max(rows, tile.stY);
                cols = Math.Max(cols, tile.stX);
            }
            StringBuilder text = new StringBuilder();
            for (int y = rows; y >= 1; y--)
            {
                for (int x = 1; x <= cols; x++)
                {
                    codeItem tile;
                    string cell = ".";
                    bool pulse = false;
                    if (cells.TryGetValue(y * 1000 + x, out tile))
                    {
                        UISprite sprite = tile.GetComponent<UISprite>();
                        // A sprite named "item12" prints as "12". The empty-tile sprite "item-1"
                        // and disabled sprites print ".".
                        if (sprite.enabled && sprite.spriteName != "item-1") cell = sprite.spriteName.Substring("item".Length);
                        // Any one enabled TweenScale in the tile's scalde array marks the cell
                        // with "*".
                        foreach (TweenScale tween in tile.scalde) pulse |= tween.enabled;
                    }
                    // Every cell is four characters wide: the text right-aligned in three, then
                    // "*" or a space.
                    text.Append(cell.PadLeft(3)).Append(pulse ? '*' : ' ');
                }
                text.Append('\n');
            }
            return text.ToString();
        }
    }
}
